/*
 * Layout for a named journal symbol, placed at offset 430, 633. Its sizes and text anchors switch
 * between two sets depending on whether the symbol is exactly "DU_NBP". AddLogoToPades looks up
 * the journal's image and embeds it as a JPEG widget background. The date is written as "Data: "
 * followed by the date's default string.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using Solmeren.Security.Forms;
using SBPDF;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public class PadesVisualSettingsRedaction : PadesVisualSettingsBaseClass
    {
        protected string journalSymbol;

        public PadesVisualSettingsRedaction(string journalSymbol)
        {
            this.journalSymbol = journalSymbol;
        }

        int widgetOffsetX = 430;
        int widgetOffsetY = 633;

        public override int WidgetOffsetX()
        {
            return widgetOffsetX;
        }

        public override int WidgetOffsetY()
        {
            return widgetOffsetY;
        }

        /// <summary>
        /// Exact, case-sensitive comparison; a null symbol gives false.
        /// </summary>
        public bool IsNBP()
        {
            if (journalSymbol == "DU_NBP")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// NBP branch: stretch 40 by 40, height 40, and text anchors at x 42 with y 28, 18 and 8.
        /// Otherwise: stretch 60 by 20, height 60, and anchors (2,40), (4,30), (4,20).
        /// </summary>
        public override double StretchX()
        {
            if (IsNBP()) { return 40; } else { return 60; }
        }

        public override double StretchY()
        {
            if (IsNBP()) { return 40; } else { return 20; }
        }

        public override int Widged_Height()
        {
            if (IsNBP()) { return 40; } else { return 60; }
        }

        public override Point pointText1Start()
        {
            if (IsNBP()) { return new Point(42, 28); } else { return new Point(2, 40); }
        }
        public override Point pointText2Start()
        {
            if (IsNBP()) { return new Point(42, 18); } else { return new Point(4, 30); }
        }
        public override Point pointText3Start()
        {
            if (IsNBP()) { return new Point(42, 8); } else { return new Point(4, 20); }
        }

        public override void AddLogoToPades(TElPDFSignature signature)
        {
            // A null or empty symbol leaves the widget without a background.
            if (this.journalSymbol.IsNotNullOrEmpty())
            {
                // The symbol is mapped to an OfficialJournal value, so it has to match one of that
                // enum's symbols.
                Solmeren.Common.Enumerations.OfficialJournal journal = this.journalSymbol.GetEnumBySymbol<Solmeren.Common.Enumerations.OfficialJournal>();

                Bitmap image = SignPadesController.GetImageForJournalOffice(journal);
                // When no image is found, no background is set and no error is raised.
                if (image.IsNotNull())
                {
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        // Encoded as JPEG to match the itJPEG type set below; width and height
                        // come from the bitmap's pixel size.
                        image.Save(ms, ImageFormat.Jpeg);
                        signature.WidgetProps.BackgroundStyle = SBPDF.TSBPDFWidgetBackgroundStyle.wbsImage;
                        signature.WidgetProps.Background.Data = ms.ToArray();
                        signature.WidgetProps.Background.Width = image.Width;
                        signature.WidgetProps.Background.Height = image.Height;
                        signature.WidgetProps.Background.ImageType = SBPDF.TSBPDFImageType.itJPEG;
                    }
                }
            }
        }

        public override string GetFormatedSigningDate(DateTime signDate)
        {
            // Uses the current culture's default date format, and the text ends with a space.
            return $"Data: {signDate.ToString()} ";
        }
    }

}
