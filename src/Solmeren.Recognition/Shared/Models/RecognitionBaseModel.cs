namespace Solmeren.Recognition.Shared.Models
{
    /// <summary>
    /// A piece of recognized text and its place in the searched text. EndIndex is inclusive, so an
    /// element at 5 with 3 characters ends at 7.
    /// </summary>
    public abstract class RecognitionBaseModel
    {
        public string OriginalText { get; set; }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        /// <summary>
        /// The number of characters from StartIndex to EndIndex, both included.
        /// </summary>
        public int Length
        {
            get { return EndIndex - StartIndex + 1; }
        }
    }
}
