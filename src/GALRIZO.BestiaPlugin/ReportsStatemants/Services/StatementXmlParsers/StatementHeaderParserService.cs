/*
 * Reads a statement header element into a StatementHeader, taking the division, chapter, grant
 * trustee, non-budget symbol, date and version from child elements named in StatementElement.
 */
using System;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{    
    public class StatementHeaderParserService : IStatementHeaderParserService
    {
        public StatementHeader LoadFromXml(XElement xml)
        {
            StatementHeader header = new StatementHeader();
            header.Division = XmlHelper.GetElementValueIfExist(xml, StatementElement.Dzial);
            header.Chapter  =  XmlHelper.GetElementValueIfExist(xml, StatementElement.Rozdzial);
            header.GrantTrustee  = XmlHelper.GetElementValueIfExist(xml, StatementElement.DysponentDotacji);
            header.SymbolOutsideBudged = XmlHelper.GetElementValueIfExist(xml, StatementElement.SymbolPozabudzetowy);

            var dateString = XmlHelper.GetElementValueIfExist(xml, StatementElement.DataSprawozdania);
            // An empty or absent date leaves StatementDate at its default. Otherwise
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read.
            if (!string.IsNullOrEmpty(dateString))
            {
                header.StatementDate =DateTime.Parse(dateString);
            }

            header.Version = XmlHelper.GetElementValueIfExist(xml, StatementElement.Wersja);
            return header;
        }
    }
}
