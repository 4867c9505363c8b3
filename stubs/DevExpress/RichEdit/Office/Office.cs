// Stand-in for DevExpress.Office: the measurement units of documents and spreadsheets, and the page sizes the
// rich editor and the spreadsheet use. Written from the callers in this tree.
using System.Drawing;
using System.Drawing.Printing;

namespace DevExpress.Office
{
    public enum DocumentUnit { Document, Millimeter, Centimeter }
}

namespace DevExpress.Office.Utils
{
    /// <summary>Converts between a document unit and typographic points.</summary>
    public static class Units
    {
        public static float PointsPerUnit(DocumentUnit unit)
        {
            switch (unit)
            {
                case DocumentUnit.Millimeter: return 72f / 25.4f;
                case DocumentUnit.Centimeter: return 72f / 2.54f;
                default: return 72f / 300f;
            }
        }
    }

    /// <summary>Paper sizes in points (portrait).</summary>
    public static class PaperSizes
    {
        public static SizeF GetSize(PaperKind kind)
        {
            switch (kind)
            {
                case PaperKind.A4: return new SizeF(595.3f, 841.9f);
                case PaperKind.A3: return new SizeF(841.9f, 1190.6f);
                case PaperKind.A5: return new SizeF(419.5f, 595.3f);
                case PaperKind.Letter: return new SizeF(612f, 792f);
                case PaperKind.Legal: return new SizeF(612f, 1008f);
                default: return SizeF.Empty;
            }
        }
    }
}

namespace DevExpress.Office.Model
{
    /// <summary>Measurement unit with its scale, as the document model keeps it.</summary>
    internal struct UnitScale
    {
        public DocumentUnit Unit;
        public float ToPoints(float value) => value * Utils.Units.PointsPerUnit(Unit);
        public float FromPoints(float value) => value / Utils.Units.PointsPerUnit(Unit);
    }
}
