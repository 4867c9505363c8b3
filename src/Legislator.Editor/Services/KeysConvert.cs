/*
 * Turns a Keys value into its typed character using the live Shift and Caps Lock state, not any
 * modifier bits carried in the value itself. Letters, top-row digits and numpad digits are found
 * by their offset within contiguous enum ranges. Every other key comes from a fixed switch.
 */
using System.Windows.Forms;

namespace Legislator.Editor.Services
{
    /// <summary>
    /// The text a key types on a plain (US) layout, with Shift and Caps Lock as they stand now.
    /// Keys that type nothing give an empty string. Characters of other layouts come through
    /// KeyPress instead.
    /// </summary>
    public class KeysConvert
    {
        private const string DIGITS = "0123456789";
        private const string SHIFTED_DIGITS = ")!@#$%^&*(";

        public string ToString(Keys key)
        {
            bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            // Strips the modifier bits so the range checks and the switch see the bare key code.
            // Shift comes from the keyboard state read above, so Keys.Shift | Keys.A with Shift
            // not held gives "a".
            key &= Keys.KeyCode;

            if (key >= Keys.A && key <= Keys.Z)
            {
                // XOR makes Caps Lock invert Shift: Shift+A gives "A" with Caps Lock off and "a"
                // with it on.
                bool upper = shift ^ Control.IsKeyLocked(Keys.CapsLock);
                char letter = (char)('a' + (key - Keys.A));
                return (upper ? char.ToUpper(letter) : letter).ToString();
            }
            if (key >= Keys.D0 && key <= Keys.D9)
            {
                // Both strings are indexed by the same offset from D0. For example, D2 is offset
                // 2, giving "2", or "@" with Shift.
                return (shift ? SHIFTED_DIGITS : DIGITS)[key - Keys.D0].ToString();
            }
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            {
                // Numpad digits ignore Shift and always give the plain digit.
                return DIGITS[key - Keys.NumPad0].ToString();
            }

            switch (key)
            {
                case Keys.Space: return " ";
                case Keys.Tab: return "\t";
                case Keys.Multiply: return "*";
                case Keys.Add: return "+";
                case Keys.Subtract: return "-";
                case Keys.Decimal: return ",";
                case Keys.Divide: return "/";
                case Keys.OemMinus: return shift ? "_" : "-";
                case Keys.Oemplus: return shift ? "+" : "=";
                case Keys.Oemcomma: return shift ? "<" : ",";
                case Keys.OemPeriod: return shift ? ">" : ".";
                case Keys.OemQuestion: return shift ? "?" : "/";
                case Keys.OemSemicolon: return shift ? ":" : ";";
                case Keys.OemQuotes: return shift ? "\"" : "'";
                case Keys.OemOpenBrackets: return shift ? "{" : "[";
                case Keys.OemCloseBrackets: return shift ? "}" : "]";
                case Keys.OemPipe: return shift ? "|" : "\\";
                case Keys.Oemtilde: return shift ? "~" : "`";
                default: return string.Empty;
            }
        }
    }
}
