/*
 * Sets the Cells licence first, then opens the workbook at excelFilePath and saves it whole as one
 * PDF at pdfFilePath.
 */
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Export
{
    /// <summary>
    /// Turns an Excel attachment into PDF through Aspose.Cells.
    /// </summary>
    public class LegislatorExcelConverter
    {
        public void ExportToPdf(string excelFilePath, string pdfFilePath, DocumentOptionsData documentOptions, IXmlInfo xmlInfo)
        {
            // Called before the Workbook is made, so that the workbook loads under the licence.
            Controller.SetCellsLicense();
            var workbook = new Aspose.Cells.Workbook(excelFilePath);
            workbook.Save(pdfFilePath, Aspose.Cells.SaveFormat.Pdf);
        }
    }
}
