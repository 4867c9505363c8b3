/*
 * Layout for DU_NBP. It has offset 430, 633, stretch 40 by 40, height 40, text lines at x 42 with
 * y 28, 18 and 8, and the base width of 155. These values match the parent's NBP branch, so the
 * result does not depend on IsNBP. The logo and the date format are inherited.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using SBPDF;
using System.Drawing;
using System.Drawing.Imaging;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public class PadesVisualSettingsRedactionNBP : PadesVisualSettingsRedaction
    {
        const int widgetOffsetX = 430;
        const int widgetOffsetY = 633;

        /// <summary>
        /// Shared x of all three text anchors.
        /// </summary>
        const int textStartPosition = 42;
        public PadesVisualSettingsRedactionNBP(string journalSymbol)
            : base(journalSymbol)
        { }
        public override int WidgetOffsetX()
        {
            return widgetOffsetX;
        }

        public override int WidgetOffsetY()
        {
            return widgetOffsetY;
        }

        public override double StretchX()
        {
            return 40;
        }

        public override double StretchY()
        {
            return 40;
        }

        public override int Widged_Height()
        {
            return 40;
        }

        public override Point pointText1Start()
        {
            return new Point(textStartPosition, 28);
        }
        public override Point pointText2Start()
        {
            return new Point(textStartPosition, 18);
        }
        public override Point pointText3Start()
        {
            return new Point(textStartPosition, 8);
        }
    }
}
