/*
 * Holds character formatting for a text range. Bold, Italic and SuperScript are ints: the
 * parameterless constructor sets them and Spacing to -1, which differs from the 0 and 1 that the
 * bool constructor and GetEmptyRange use. Clone copies every field into a new instance.
 */
using System;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    [Serializable]
    public class RangeFormat : IRangeFormat
    {
        public enum UpperCaseType : int
        {
            none = 0,
            all = 1,
            firstLetter = 2,
            firstLettersOfWords = 3
        }

        public int Bold { get; set; }
        public int Italic { get; set; }
        public int SuperScript { get; set; }
        public float Spacing { get; set; }
        public UpperCaseType UpperCase { get; set; }

        public RangeFormat(int bold, int italic)
            : this()
        {
            Bold = bold;
            Italic = italic;
        }

        /// <summary>
        /// true becomes 1 and false becomes 0; SuperScript and Spacing keep the -1 from the
        /// parameterless constructor.
        /// </summary>
        public RangeFormat(bool bold, bool italic)
            : this()
        {
            Bold = bold ? 1 : 0;
            Italic = italic ? 1 : 0;
        }

        /// <summary>
        /// Runs the parameterless constructor, then the two-int one, then sets SuperScript; Spacing
        /// stays -1.
        /// </summary>
        public RangeFormat(int bold, int italic, int superscript)
            : this(bold, italic)
        {
            SuperScript = superscript;
        }

        public RangeFormat()
        {
            Bold = -1;
            Italic = -1;
            SuperScript = -1;
            Spacing = -1;
            UpperCase = UpperCaseType.none;
        }

        /// <summary>
        /// All five fields are value types, so the copy shares nothing, and later edits to either
        /// object stay separate.
        /// </summary>
        public IRangeFormat Clone()
        {
            IRangeFormat RangeFormatClone = new RangeFormat();
            RangeFormatClone.Bold = Bold;
            RangeFormatClone.Italic = Italic;
            RangeFormatClone.Spacing = Spacing;
            RangeFormatClone.SuperScript = SuperScript;
            RangeFormatClone.UpperCase = UpperCase;

            return RangeFormatClone;
        }

        /// <summary>
        /// Unlike the parameterless constructor, sets every numeric field to 0 instead of -1.
        /// </summary>
        public static IRangeFormat GetEmptyRange()
        {
            IRangeFormat RangeFormatClone = new RangeFormat();
            RangeFormatClone.Bold = 0;
            RangeFormatClone.Italic = 0;
            RangeFormatClone.SuperScript = 0;
            RangeFormatClone.Spacing = 0;
            RangeFormatClone.UpperCase = UpperCaseType.none;

            return RangeFormatClone;
        }
    }
}
