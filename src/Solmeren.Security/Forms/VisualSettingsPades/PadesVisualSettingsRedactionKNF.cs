/*
 * Compact layout with a background logo, used for DU_KNF and SOLMEREN_DEMO. It has stretch 40 by
 * 40, height 40, three text lines at x 42 with y 28, 18 and 8, and offset 430, 633. The logo and
 * the date text come from the parent.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using System.Drawing;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    /// <summary>
    /// Used for DU_KNF and SOLMEREN_DEMO. The logo comes from the inherited AddLogoToPades and
    /// depends on the journal symbol.
    /// </summary>
    public class PadesVisualSettingsRedactionKNF : PadesVisualSettingsRedaction
    {
        /// <summary>
        /// Separate fields with the same values as the parent's; the parent's fields are private,
        /// so the two sets do not clash.
        /// </summary>
        int widgetOffsetX = 430;
        int widgetOffsetY = 633;

        /// <summary>
        /// Shared x of all three text anchors.
        /// </summary>
        int textStartPosition = 42;
        public PadesVisualSettingsRedactionKNF(string journalSymbol)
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

        /// <summary>
        /// 155 + 20 = 175, the only size that differs from the NBP layout.
        /// </summary>
        public override int Widged_Width()
        {
            return base.Widged_Width() + 20;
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
