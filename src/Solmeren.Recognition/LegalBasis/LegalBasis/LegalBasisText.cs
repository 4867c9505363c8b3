/*
 * Pairs a piece of legal-basis text with an integer start index, both settable after construction.
 */
namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
    class LegalBasisText
    {
        public string Text { get; set; }
        public int StartIndex { get; set; }

        public LegalBasisText(string text, int startIndex)
        {
            this.Text = text;
            this.StartIndex = startIndex;
        }
    }
}
