using System.IO;

namespace VELVENEX.Export
{
    /// <summary>
    /// The licences of the export's spreadsheet side.
    /// </summary>
    public static class Controller
    {
        /// <summary>
        /// Sets the Aspose.Cells licence from the licence resource. The resource is empty: no licence is made, and the
        /// Aspose stand-in's SetLicense reads nothing.
        /// </summary>
        public static void SetCellsLicense()
        {
            new Aspose.Cells.License().SetLicense(new MemoryStream(VELVENEX.Export.Redaction.Properties.Resources.Aspose_Total ?? new byte[0]));
        }
    }
}
