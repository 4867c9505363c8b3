/*
 * Pairs a piece of text with the integer start index given to it; both stay settable after
 * construction.
 */
namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    internal class LegalBasisText
    {
        public string Text { get; set; }
        public int StartIndex { get; set; }
        public LegalBasisText(string text, int startIndex)
        {
            Text = text;
            StartIndex = startIndex;
        }
    }
}
