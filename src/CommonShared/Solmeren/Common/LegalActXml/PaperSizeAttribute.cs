/*
 * Names the "rozmiar-papieru" attribute and writes a PaperKind as its enum member name, for
 * example "A4".
 */
using System.Drawing.Printing;

namespace Solmeren.Common.LegalActXml {
    public static class PaperSizeAttribute {
        public const string Name = "rozmiar-papieru";

        public static string GetValue(PaperKind valueName) {
            return valueName.ToString();
        }
    }
}
