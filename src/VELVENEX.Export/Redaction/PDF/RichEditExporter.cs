/*
 * Converts a docx file to PDF with a DevExpress RichEditControl. Before exporting, it sets each
 * section's paper size and its top and bottom margins from the given page setup, and leaves left
 * and right margins as loaded.
 */
namespace VELVENEX.Export.Redaction.PDF
{
    using Solmeren.CommonClasses.Extensions;
    using Solmeren.Zipx.Package.Properties.Formatting;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;
    using System.Drawing.Printing;
    using System.IO;

    class RichEditExporter
    {

        public void ConvertDocxToPdfByRichEdit(string sourceFilePath, FileInfo output, PageSetupOptions pageSetupOptions)
        {
            using (RichEditControl reControl = new RichEditControl() { AllowDrop = false })
            {

                reControl.LoadDocument(sourceFilePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);

                foreach (Section item in reControl.Document.Sections)
                {
                    // Letter or any other named size becomes A4; A4, A3 and Custom keep their
                    // size.
                    if (IsOtherPageSizeThenA4OrA3OrCustom(item))
                    {
                        item.Page.PaperKind = PaperKind.A4;
                    }

                    int upperMargin = 40;
                    // With margins of 2.5 top and 2.0 bottom, the section gets 250 + 40 = 290 and
                    // 200 as its margin values.
                    item.Margins.Top = (float)CovertCentimeterToMilimeters(pageSetupOptions.Margins.Top) + upperMargin ;
                    item.Margins.Bottom = (float)CovertCentimeterToMilimeters(pageSetupOptions.Margins.Bottom);
                }

                reControl.ExportToPdf(output.FullName);

            }
        }

        private static bool IsOtherPageSizeThenA4OrA3OrCustom(Section item)
        {
            return item.Page.PaperKind != PaperKind.A4 && item.Page.PaperKind != PaperKind.A3 && item.Page.PaperKind != PaperKind.Custom;
        }

        private double CovertCentimeterToMilimeters(double value)
        {
            // Multiplies by 100: 1.5 becomes 150.
            var mm = 100;
            return value * mm;
        }
    }

}
