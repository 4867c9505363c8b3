/*
 * Declares layout values for a PAdES signature's visible widget (offsets, size, stretch factors
 * and three text start points), plus hooks to add a logo to a signature and to format the signing
 * date.
 */
using System;
using System.Drawing;
using SBPDF;

namespace Solmeren.Security.Forms.VisualSettingsPades {
    public interface IPadesVisualSetting {
        int WidgetOffsetX();
        int WidgetOffsetY();

        int Widged_Height();
        int Widged_Width();

        double StretchX();
        double StretchY();

        Point pointText1Start();
        Point pointText2Start();
        Point pointText3Start();

        void AddLogoToPades(TElPDFSignature signature);

        string GetFormatedSigningDate(DateTime signDate);
    }
}
