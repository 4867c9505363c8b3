namespace Solmeren.Recognition.AmendingFootnotes.Models
{
    /// <summary>
    /// Najprostsza postać jednostki
    /// </summary>
    public class SimpleUnitValueModel
    {
        /// <summary>
        /// Wartość
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Numer
        /// </summary>
        public int NumberValue { get; set; }

        /// <summary>
        /// Część tekstowa
        /// </summary>
        public string TextValue { get; set; }

        /// <summary>
        /// Wartość wtórna
        /// </summary>
        public string ValuePrim { get; set; }

        /// <summary>
        /// Numer wtórny
        /// </summary>
        public int NumberValuePrim { get; set; }

        /// <summary>
        /// Tekstowa część wtórna
        /// </summary>
        public string TextValuePrim { get; set; }

        /// <summary>
        /// Czy jest zakresem z przepisu
        /// </summary>
        public bool IsRangeFromRegulation { get; set; }

        /// <summary>
        /// Czy jest zakresem do przepisu
        /// </summary>
        public bool IsRangeToRegulation { get; set; }
    }
}
