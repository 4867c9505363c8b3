/*
 * Holds one recognized case signature: the constructor stores the raw matched text in both
 * OrginalString and OrginalText, and SignaturesRecognition sets the normalized CorrectText and
 * SignatureSymbol afterwards.
 */
using System;

namespace Solmeren.Recognition.LegalBasis.Signatures
{
    public class Signature : ISignature, IDisposable
    {
        public void Dispose()
        {
            
        }

        public string OrginalString { get; set; }

        public string OrginalText { get; set; }

        public string CorrectText { get; set; }

        public string SignatureSymbol { get; set; }

        public Signature(string originalText)
        {
            OrginalText = OrginalString = originalText;
        }
    }
}
