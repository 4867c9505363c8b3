/*
 * Loads a whole statement package from a file or an XElement. Only the file path overload checks
 * that the root is the package element. Then the period, the organization unit and the statement
 * groups are read in that order. Groups are first read as headers only, and when several share a
 * name only the highest version is parsed in full. Id attributes are added to the passed XML, so
 * callers see their tree changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public class StatementXmlDocumentParserServiceImp : StatementXmlDocumentParserService
    {
        private StatementGroupRBParserService groupParser;
        private IStatementHeaderParserService headerParser;
        private IPeriodParserService periodParser;
        /// <summary>
        /// Takes the three sub-parsers from the caller; the parameterless constructor creates the
        /// default implementations.
        /// </summary>
        public StatementXmlDocumentParserServiceImp(StatementGroupRBParserService groupRBParserService,
            IStatementHeaderParserService statementHeaderParser, IPeriodParserService periodParser)
        {
            groupParser = groupRBParserService;
            this.headerParser = statementHeaderParser;
            this.periodParser = periodParser;
        }

        public StatementXmlDocumentParserServiceImp()
        {
            groupParser = new StatementGroupRBParserServiceImp();
            headerParser = new StatementHeaderParserService();
            periodParser = new PeriodParserService();
        }
        /// <summary>
        /// XElement.Load reads the path, and validation runs before any parsing. A file with
        /// another root therefore throws ArgumentException without building a package.
        /// </summary>
        public StatementPackage LoadStatement(string filePath)
        {
            var xml = XElement.Load(filePath);
            ValidateXmlFile(filePath, xml);

            return LoadStatement(xml);
        }

        private void ValidateXmlFile(string filePath, XElement xml)
        {
            if (xml.Name.LocalName != StatementElement.PaczkaSprawzdan)
            {
                string message = string.Empty;
                // The message is chosen by a substring test on the path; both branches end in the
                // same ArgumentException.
                if (filePath.Contains("/legislator//"))
                {
                    message = "Ten plik zipx zawiera już dokument xml Besti@, który nie jest paczką sprawozdań. Pliku xml nie można zmienić. Stwórz nowy dokument zipx. ";
                }
                else
                {
                    message = "Wskazany plik xml nie zawiera paczki sprawozdań.";
                }

                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Object initializers run in the written order. LoadOrganizationUnit therefore throws
        /// before LoadStatementGroups is reached when no Jednostka exists, which keeps the unit
        /// lookup inside LoadStatementGroups from returning null.
        /// </summary>
        public StatementPackage LoadStatement(XElement xmlstatement)
        {
            StatementPackage package = new StatementPackage()
            {
                Period = LoadPeriod(xmlstatement),
                OrganizationUnit = LoadOrganizationUnit(xmlstatement),
                Statements = LoadStatementGroups(xmlstatement),
            };
            return package;
        }
        private List<StatementGroupRB> LoadStatementGroups(XElement xmlstatement)
        {
            List<StatementGroupRB> statementsRB = new List<StatementGroupRB>();

            var xmlPackageUnit = GetOrganizationUnitXml(xmlstatement);
            // Collects every Sprawozdania descendant of the chosen unit and takes each of their
            // direct children as one statement group.
            var reports = xmlPackageUnit.Descendants(StatementElement.Sprawozdania);
            List<StatementGroupRB> groupHeaders = new List<StatementGroupRB>();
            foreach (XElement statement in reports.Elements())
            {
               // A group without an Id gets one built from its element name and a generated value,
               // written under a literal "Id" that matches StatementElement.ID. The lookup by Id
               // further down depends on every group having one.
               if(statement.Attribute(StatementElement.ID) == null)
                {
                    statement.Add(new XAttribute("Id", statement.Name.LocalName.Remove("-") + "_" + string.Empty.GenerateId().Remove("-")));
                }
                groupHeaders.Add(groupParser.LoadHeadersFromXml(statement));
            }

            /* análiza: składamy pobrane do listy headery i sprawdzamy czy istnieją nowsze elementy tego samego typu.
             * Jeżeli istnieje jakiś element w sprawozdaniu, który ma nie najnowszą wersję to nie wczytujmy go w całości
             * co oznacza znaczną poprawę wydajności na dużych plikach
             */

            using (List<StatementGroupRB>.Enumerator enumerator = groupHeaders.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    StatementGroupRB groupHeader = enumerator.Current;

                    // Groups are compared by exact, case-sensitive Name. For example, three Rb-27s
                    // groups with versions 1, 2 and 2 give a maximum of 2, so version 1 is skipped
                    // and both version 2 groups are loaded.
                    IEnumerable<StatementGroupRB> selectedGroupRbs = groupHeaders.Where(x => x.Name.Equals(groupHeader.Name));
                    if (selectedGroupRbs.Count() > 1)
                    {
                        int maxVersionNumber = selectedGroupRbs.Max(x => x.Header.Version.ToInt());

                        // For the Rb-50D and Rb-50W names, the maximum is recomputed among the
                        // groups with the same GrantTrustee. With trustee A at versions 1 and 3
                        // and trustee B at version 2, only A's version 1 is skipped.
                        if (groupHeader.Name.ContainsInTable(StatementGroupRB.GroupRB_50D, StatementGroupRB.GroupRB_50W))
                        {
                            var temp = selectedGroupRbs.Where(x => x.Header.GrantTrustee.Equals(groupHeader.Header.GrantTrustee));

                            if (temp.Count() > 0)
                            {
                                maxVersionNumber = temp.Max(x => x.Header.Version.ToInt());
                                if (groupHeader.Header.Version.ToInt() < maxVersionNumber)
                                    continue;
                            }
                        }
                        else
                        {
                            if (groupHeader.Header.Version.ToInt() < maxVersionNumber)
                                continue;
                        }
                    }


                    // The full element is found again by Id and parsed with LoadFromXml. If Ids
                    // are duplicated, FirstOrDefault returns the first matching element each time.
                    XElement oldGroupRb = reports.Elements().Where(x =>x.Attribute(StatementElement.ID) != null 
                        && x.Attribute(StatementElement.ID).Value.Equals(groupHeader.Id)).FirstOrDefault();

                    
                    if (oldGroupRb != null)
                    {
                        StatementGroupRB group = groupParser.LoadFromXml(oldGroupRb);
                        statementsRB.Add(group);
                    }
                }
            }

            return statementsRB;
        }

        /// <summary>
        /// Prefers the first Jednostka descendant whose Typ child value passes ContainsInTable
        /// against the listed letters. It falls back to the first Jednostka of any kind and returns
        /// null when there is none.
        /// </summary>
        private XElement GetOrganizationUnitXml(XElement xmlstatement)
        {
            var unitWithValidType = xmlstatement.Descendants(StatementElement.Jednostka).Where(x =>
            x.Element(StatementElement.Typ) != null && x.Element(StatementElement.Typ).Value.ContainsInTable(
                "G", "M", "P", "W", "Z"));
            
            var xmlPackageUnit = unitWithValidType.FirstOrDefault();
            if (xmlPackageUnit == null)
            {
                xmlPackageUnit = xmlstatement.Descendants(StatementElement.Jednostka).FirstOrDefault();
            }

            return xmlPackageUnit;
        }

        /// <summary>
        /// OrganizationUnit.Load fills the unit from the chosen element; when there is no element,
        /// a plain Exception is thrown.
        /// </summary>
        private OrganizationUnit LoadOrganizationUnit(XElement xmlstatement)
        {
            var xmlPackageUnit = GetOrganizationUnitXml(xmlstatement);
            if (xmlPackageUnit == null)
            {
                throw new Exception("We wskazanym sprawozdaniu nie znaleziono danych jednostki!");
            }

            OrganizationUnit unit = new OrganizationUnit();
            unit.Load(xmlPackageUnit);
            return unit;
        }

        /// <summary>
        /// Reads only a direct Okres child of the root, while the unit and the groups are searched
        /// among all descendants.
        /// </summary>
        private Period LoadPeriod(XElement xmlstatement)
        {
            var xmlperiod = xmlstatement.Element(StatementElement.Okres);
            return periodParser.Load(xmlperiod);

        }
    }
}
