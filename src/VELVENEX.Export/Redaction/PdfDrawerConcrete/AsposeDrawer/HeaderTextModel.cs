/*
 * Holds header text as one or two lines; SecondLine is used only when IsTwoLines is true.
 */
using System;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer
{
    public class HeaderTextModel
    {
        public String FirstLine { get; set; }
        public String SecondLine { get; set; }
        public bool IsTwoLines { get; set; }
    }
}
