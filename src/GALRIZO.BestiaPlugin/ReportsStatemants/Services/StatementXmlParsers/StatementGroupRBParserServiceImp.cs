/*
 * Turns one statement group element into a StatementGroupRB, reading its header through the header
 * parser and each position through the position parser. LoadHeadersFromXml reads only the group's
 * identity and header, which lets the document parser decide which groups to parse in full.
 * LoadFromXml calls it and then adds the positions.
 */
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public class StatementGroupRBParserServiceImp : StatementGroupRBParserService
    {
        private IStatementHeaderParserService headerParser;
        private IStatementPositionParseService positionParser;
        public StatementGroupRBParserServiceImp(IStatementHeaderParserService headerParsr, IStatementPositionParseService statementPositionParserService)
        {
            headerParser = headerParsr;
            positionParser = statementPositionParserService;
        }

        /// <summary>
        /// Wires in the default header and position parsers; the other constructor accepts
        /// replacements.
        /// </summary>
        public StatementGroupRBParserServiceImp()
        {
            headerParser = new StatementHeaderParserService();
            positionParser = new StatementPositionParseService();
        }

        public StatementGroupRB LoadHeadersFromXml(XElement xml)
        {
            StatementGroupRB statement = new StatementGroupRB();
            statement.Name = xml.Name.LocalName;
            if (XmlHelper.HasAttribute(xml, StatementElement.ID))
            {
                statement.Id = xml.Attribute(StatementElement.ID).Value;
            }            

            // Without a Naglowek child, the group's Header stays null.
            if (XmlHelper.HasElement(xml, StatementElement.Naglowek))
            {

                XElement xmlHeader = xml.Element(StatementElement.Naglowek);
                StatementHeader header = headerParser.LoadFromXml(xmlHeader);
                statement.Header = header;
            }

            return statement;
        }

        /// <summary>
        /// Every direct child except Naglowek is treated as a section, and its Pozycja children
        /// become positions. The section's local name is passed on so that the position parser can
        /// set the parent type.
        /// </summary>
        public StatementGroupRB LoadFromXml(XElement xml)
        {
            StatementGroupRB statement = LoadHeadersFromXml(xml);           

            //pobranie esencji sprawzodania
            foreach (XElement xmlPositionElement in xml.Elements())
            {
                string name = xmlPositionElement.Name.LocalName;

                // w zalezności czy to wiersz czy kolumna
                if (name != StatementElement.Naglowek)
                {

                    // The string converts to an XName with no namespace, so only unqualified
                    // Pozycja elements match; other children of a section are ignored.
                    var xmlPositions = xmlPositionElement.Elements().Where(a => a.Name == StatementElement.Pozycja);

                    foreach (XElement xmlposition in xmlPositions)
                    {
                        StatementPosition position = positionParser.Load(xmlposition, statement,  name);
                        statement.Positions.Add(position);
                    }
                }
            }

            return statement;
        }

    }
}
