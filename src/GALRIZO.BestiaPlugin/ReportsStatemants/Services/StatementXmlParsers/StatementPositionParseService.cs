/*
 * Parses one position element into a StatementPosition and, in a second class, a period element
 * into a Period. Codes are copied as strings and amounts go through CurrencyParser. Each position
 * also keeps a link to its group and a parent type taken from the name of the section that
 * contained it.
 */
using System;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public class StatementPositionParseService : IStatementPositionParseService
    {
        /// <summary>
        /// Each field comes from the child element with the matching StatementElement name.
        /// positonParentElementName is the section's local name, passed in by
        /// StatementGroupRBParserServiceImp.
        /// </summary>
        public StatementPosition Load(XElement xml, StatementGroupRB statementGroupRB, string positonParentElementName)
        {
            StatementPosition position = new StatementPosition();
            position.Division = XmlHelper.GetElementValueIfExist(xml, StatementElement.Dzial);
            position.Chapter = XmlHelper.GetElementValueIfExist(xml, StatementElement.Rozdzial);
            position.Paragraph = XmlHelper.GetElementValueIfExist(xml, StatementElement.Paragraf);
            position.Symbol = XmlHelper.GetElementValueIfExist(xml, StatementElement.Symbol);
            
            // Amount fields are converted from the raw child text by CurrencyParser.GetValueData.
            position.P4 = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.P4));
            position.P = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.P));
            position.PL = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.PL));
            position.NA = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.NA));
            position.NZ = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.NZ));
            position.NZ = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.NZ));
            position.NO = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.NO));
            position.NP = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.NP));
            
            position.DW = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.DW));
            position.DO = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.DO));
            position.DJ = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.DJ));

            position.W = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.W));
            position.WW = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.WW));

            position.Z = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.Z));
            position.DP = CurrencyParser.GetValueData(XmlHelper.GetElementValueIfExist(xml, StatementElement.DP));

            // Links the position to the group being built, so the group's Header and Name can be
            // reached from the position.
            position.StatementGroupRB = statementGroupRB;

            PositionParentType parentType = GetPositinParentType(positonParentElementName);
            position.PositionParentType = parentType;

            return position;
        }

        /// <summary>
        /// Matches the section name to a PositionParentType member, ignoring case. A null name, an
        /// unknown name or any other Enum.Parse failure is swallowed and yields Default. Enum.Parse
        /// also accepts numeric text, so a section named "3" would become the value 3 even without
        /// a matching member.
        /// </summary>
        private static PositionParentType GetPositinParentType(string positonParentElementName)
        {
            PositionParentType parentType = PositionParentType.Default;
            try
            {
                parentType = (PositionParentType)Enum.Parse(typeof(PositionParentType), positonParentElementName, true);
            }
            catch
            {
            }

            return parentType;
        }
    }

    /// <summary>
    /// Reads a period element. Rok becomes Year and Okres becomes PeriodValue through int.Parse,
    /// which throws on non-numeric or out-of-range text; empty values leave the int defaults.
    /// TypOkresu is copied as raw text.
    /// </summary>
    public class PeriodParserService : IPeriodParserService
    {
        public Period Load(XElement xml)
        {
            Period period = new Period();
            if (!string.IsNullOrEmpty(XmlHelper.GetElementValueIfExist(xml, StatementElement.Rok)))
            {
                period.Year = int.Parse(XmlHelper.GetElementValueIfExist(xml, StatementElement.Rok));
            }
            string positionInXml = XmlHelper.GetElementValueIfExist(xml, StatementElement.Okres);
            if (!string.IsNullOrEmpty(positionInXml))
            {
                period.PeriodValue = int.Parse(positionInXml);
            }

            period.PeriodType = XmlHelper.GetElementValueIfExist(xml, StatementElement.TypOkresu);
            return period;
        }
    }
}
