using System;
using Solmeren.Common.DocumentsRepository.Recognition.Interfaces;

namespace Solmeren.Common.DocumentsRepository.Recognition.Signatures
{
    /// <summary>
    /// The matched text of one court signature, with a cleaned form in CorrectText and
    /// SignatureSymbol.
    /// </summary>
    public class Signature : ISignature, IDisposable
    {
        #region Implementation of ISignature

        /// <summary>
        /// ciąg znaków przekazany do rozpoznania
        /// </summary>
        public string OrginalString { get; set; }

        /// <summary>
        /// ciąg znaków z którego zidentyfikowana została sygnatura
        /// </summary>
        public string OrginalText { get; set; }

        /// <summary>
        /// prawidłowo rozpoznany i przetworzony cią znaków
        /// </summary>
        public string CorrectText { get; set; }

        #endregion

        /// <summary>
        /// Konstruktor instancji sygnatury
        /// </summary>
        /// <param name="originalText"></param>
        public Signature(string originalText)
        {
            // Both strings start as the same matched text; the recognizer overwrites neither.
            OrginalText = OrginalString = originalText;
        }

        public string SignatureSymbol { get; set; }

        public void Dispose()
        {
        }
    }

}
