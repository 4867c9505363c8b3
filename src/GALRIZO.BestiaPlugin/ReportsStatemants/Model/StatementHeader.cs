/*
 * Carries a statement header's fields as read by StatementHeaderParserService; StatementDate keeps
 * DateTime's default value when the XML has no date.
 */
using System;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public class StatementHeader
    {
        public string Version { get; set; }
        public DateTime StatementDate { get; set; }
        public string SymbolOutsideBudged { get; set; } //<Pole name="SymbolPozabudzetowy"/>
        public string GrantTrustee { get; set; } //<Pole name="DysponentDotacji"/>
        public string Chapter { get; set; }
        public string Division { get; set; }
    }
}
