/*
 * Checks an integer key element against the places it gets in the key and writes it into them.
 * TestWindow converts the value through a number base read from the MenuLayout table and counts
 * its digits; if they fit, it stores the padded text. UncheckMethod then reads successive slices
 * of that text from CurrentPosition and reformats each one. TestWindow must succeed before
 * UncheckMethod is called, and DisposeAssembly resets the offset for a new pass.
 */
using System.Text;

namespace Solmeren.Licensing
{
    /// <summary>
    /// Managing an Intiger
    /// </summary>
    internal sealed class IntegerCondition : Condition 
    {
        private int value;
        private string text;

        public IntegerCondition(bool useBytes, bool useBase10, int dataElement) : base(useBytes, useBase10)
        {
            value = dataElement;
        }

        /// <summary>
        /// This and getValue forward to the overrides below, so the base validateRequare ends up in
        /// TestWindow.
        /// </summary>
        public override bool isValueCorrect(int i) => TestWindow(i);

        public override string getValue(int i) => UncheckMethod(i);

        public override bool TestWindow(int bitCount)
        {
            try
            {
                int numberBase = MenuLayout.TestWindow(620);
                if (!base.UseBase10)
                {
                    numberBase = MenuLayout.TestWindow(624);
                }
                // The value is written as decimal text and parsed back in the chosen base; any
                // exception in this block goes to the catch.
                int num2 = PaneScope.TestWindow(Image.TestWindow(ref this.value), numberBase);
                double size = VectorService.TestWindow(num2, numberBase);
                if (!base.UseBase10)
                {
                    if (!base.UseBytes)
                    {
                        bitCount /= MenuLayout.TestWindow(628);
                    }
                }
                // Rounding the logarithm up gives the digit count; when the logarithm is whole,
                // rounding leaves it unchanged and a table value is added.
                int num3 = (int)ViewTree.TestWindow(size);
                if (num3 == (int)size)
                {
                    num3 += MenuLayout.TestWindow(632);
                }
                // When the digits exceed the places, no text is stored.
                if (num3 > bitCount)
                {
                    return MenuLayout.TestWindow(636) != 0;
                }
                // The field now holds the converted number, so a second call converts it again.
                this.value = num2;
                this.text = ImageProvider.TestWindow(Image.TestWindow(ref this.value), bitCount, (char)MenuLayout.TestWindow(640));
                return MenuLayout.TestWindow(644) != 0;
            }
            catch
            {
                throw ActivatorSet.TestWindow(GroupList.TestWindow(1660));
            }
        }

        public override string UncheckMethod(int bitCount)
        {
            int length;
            // Takes bitCount characters from the current offset and advances the offset by that
            // count before bitCount is divided below.
            int number = ActionEventArgs.TestWindow(GroupFactory.TestWindow(this.text, base.CurrentPosition, bitCount));
            base.CurrentPosition = base.CurrentPosition + bitCount;
            if (base.UseBase10)
            {
                length = ToolbarList.TestWindow(StoreFactory.TestWindow(ref number, GroupList.TestWindow(1401)));
            }
            else
            {
                length = ToolbarList.TestWindow(StoreFactory.TestWindow(ref number, GroupList.TestWindow(1404)));
                if (!base.UseBytes)
                {
                    bitCount /= MenuLayout.TestWindow(648);
                }
            }
            length = bitCount - length;
            StringBuilder builder = MenuHelper.TestWindow();
            while (length > MenuLayout.TestWindow(656))
            {
                SelectionFactory.TestWindow(builder, GroupList.TestWindow(1407));
                length -= MenuLayout.TestWindow(652);
            }
            if (base.UseBase10)
            {
                SelectionFactory.TestWindow(builder, StoreFactory.TestWindow(ref number, GroupList.TestWindow(1401)));
            }
            else
            {
                SelectionFactory.TestWindow(builder, StoreFactory.TestWindow(ref number, GroupList.TestWindow(1404)));
            }
            return AssemblyProvider.TestWindow(builder);
        }
    }
}
