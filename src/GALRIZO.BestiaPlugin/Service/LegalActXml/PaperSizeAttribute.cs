/*
 * Supplies the attribute name "rozmiar-papieru" and writes a PaperKind as its enum member name.
 */
namespace GALRIZO.BestiaPlugin.Service.LegalActXml
    {
    using System.Drawing.Printing;

    public static class PaperSizeAttribute
        {
        public const string Name = "rozmiar-papieru";

        /// <summary>
        /// Uses ToString, not a description, so the value is the PaperKind member name itself.
        /// </summary>
        public static string GetValue(PaperKind valueName)
            {
            return valueName.ToString();
            }
        }
    }
