/*
 * Maps the legislator page size onto the editor's page kind and onto the System.Drawing paper
 * kind. A3 maps to A3, and every other value falls back to A4.
 */
using System.Drawing.Printing;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Service
{
    public static class LegislatorPageSizeExtension
    {
        public static DocumentPageKindType GetDocumentPageKind(this LegislatorPageSize pageSize)
        {
            return pageSize == LegislatorPageSize.A3
                ? DocumentPageKindType.A3
                : DocumentPageKindType.A4;
        }

        public static PaperKind GetDrawingPaperKind(this LegislatorPageSize pageSize)
        {
            return pageSize == LegislatorPageSize.A3 
                ? PaperKind.A3
                : PaperKind.A4;
        }
    }
}
