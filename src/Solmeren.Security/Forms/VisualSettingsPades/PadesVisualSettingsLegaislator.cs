/*
 * Layout for an empty journal symbol. The widget sits at offset 450, 780 with height 60, keeps the
 * base width, stretch and text anchors, and writes the signing date through GetDateName with the
 * word "dnia".
 */
using Solmeren.Common.Extensions;
using Solmeren.Security.Forms;
using SBPDF;
using System;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    /// <summary>
    /// Podpisywanie Padesem wizualizacja generyczna dla aktów prawnych
    /// </summary>
    public class PadesVisualSettingsLegaislator:PadesVisualSettingsBaseClass
    {

        int widgetOffsetX = 450;
        int widgetOffsetY = 780;

        public override int WidgetOffsetX()
        {
            return widgetOffsetX;
        }

        public override int WidgetOffsetY()
        {
            return widgetOffsetY;
        }

        public override int Widged_Height()
        {
            return 60;
        }



        /// <summary>
        /// Empty, so this layout draws no logo.
        /// </summary>
        public void AddLogoToPades(TElPDFSignature signature)
        {
           
        }

        public override string GetFormatedSigningDate(DateTime signDate)
        {
            return signDate.GetDateName("dnia");
        }
    }
}
