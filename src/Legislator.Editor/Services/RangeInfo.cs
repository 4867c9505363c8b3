/*
 * Plain data holder for a text span's start, length, color and underline, strikeout and deletion
 * flags, with no behavior.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Legislator.Editor.Services
{
    internal class RangeInfo
    {
        public int Start { get; set; }
        public int Length { get; set; }
        public Color? ForeColor { get; set; }
        public bool IsUnderlined { get; set; }
        public bool IsStrikeThrough { get; set; }
        public bool Del { get; set; }


    }
}
