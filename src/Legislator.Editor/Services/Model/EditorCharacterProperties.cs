/*
 * Snapshots a range's character formatting into read-only properties, with the range's start and
 * length supplied by the caller. Two constructors copy the same eleven formatting values, one from
 * an editable CharacterProperties and one from a run's ReadOnlyTextProperties. Because the values
 * are copied, the object no longer depends on the document objects it was read from.
 */
using System.Drawing;
using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor.Services.Model
{
    /// <summary>
    /// The character formatting of a range, copied when it is read, so it stays valid after the
    /// document's update has ended.
    /// </summary>
    public class EditorCharacterProperties : IEditorCharacterProperties
    {
        public EditorCharacterProperties(CharacterProperties properties, int start, int length)
        {
            // CharacterProperties over a mixed range gives null for any value that differs within
            // it, so a null here means mixed, not unset.
            AllCaps = properties.AllCaps;
            BackColor = properties.BackColor;
            Bold = properties.Bold;
            FontName = properties.FontName;
            FontSize = properties.FontSize;
            ForeColor = properties.ForeColor;
            Hidden = properties.Hidden;
            Italic = properties.Italic;
            Strikeout = properties.Strikeout;
            Underline = properties.Underline;
            UnderlineColor = properties.UnderlineColor;
            // The position is taken from the caller because the formatting objects carry no range
            // of their own.
            RangeStart = start;
            RangeLen = length;
        }

        /// <summary>
        /// One text run as the document iterator reports it: every value is set.
        /// </summary>
        public EditorCharacterProperties(ReadOnlyTextProperties properties, int start, int length)
        {
            AllCaps = properties.AllCaps;
            BackColor = properties.BackColor;
            Bold = properties.Bold;
            FontName = properties.FontName;
            FontSize = properties.FontSize;
            ForeColor = properties.ForeColor;
            Hidden = properties.Hidden;
            Italic = properties.Italic;
            Strikeout = properties.Strikeout;
            Underline = properties.Underline;
            UnderlineColor = properties.UnderlineColor;
            RangeStart = start;
            RangeLen = length;
        }

        /// <summary>
        /// Getter-only properties are set only in the constructors, so a snapshot never changes
        /// after it is built.
        /// </summary>
        public bool? AllCaps { get; }
        public Color? BackColor { get; }
        public bool? Bold { get; }
        public string FontName { get; }
        public float? FontSize { get; }
        public Color? ForeColor { get; }
        public bool? Hidden { get; }
        public bool? Italic { get; }
        public StrikeoutType? Strikeout { get; }
        public UnderlineType? Underline { get; }
        public Color? UnderlineColor { get; }
        public int RangeStart { get; }
        public int RangeLen { get; }
        /// <summary>
        /// End is exclusive: start 10 with length 5 gives 15, the first position after the range.
        /// </summary>
        public int End => RangeStart + RangeLen;
    }
}
