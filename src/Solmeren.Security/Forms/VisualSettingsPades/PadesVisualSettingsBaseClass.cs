/*
 * Supplies the default geometry of a PAdES signature widget: width 155, stretch 60 by 20, and
 * three text anchors whose y falls by 10 from 40 to 20. Subclasses must supply the widget offset,
 * the height and the date text, and may add a logo; the default AddLogoToPades does nothing.
 */
using Solmeren.Common.Extensions;
using SBPDF;
using System;
using System.Drawing;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public abstract class PadesVisualSettingsBaseClass : IPadesVisualSetting
    {
        public abstract int WidgetOffsetX();
        public abstract int WidgetOffsetY();

        public virtual double StretchX()
        {
            return 60;
        }

        public virtual double StretchY()
        {
            return 20;
        }

        public abstract int Widged_Height();

        public virtual int Widged_Width()
        {
            return 155;
        }

        public virtual Point pointText1Start()
        {
            return new Point(2, 40);
        }
        public virtual Point pointText2Start()
        {

            return new Point(4, 30);
        }
        public virtual Point pointText3Start()
        {
            return new Point(4, 20);
        }

        public virtual void AddLogoToPades(TElPDFSignature signature) { }

        public abstract string GetFormatedSigningDate(DateTime signDate);
    }
}
