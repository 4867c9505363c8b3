/*
 * Holds the options for one statement report element and reads and writes them as a
 * CreatorReportPartOption XML element. The element enum is fixed at construction or replaced by
 * Load, and the sort order, the ReportElement text and the description all come from it. GetXml
 * writes three values; GenerateOutputKind is not among them.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Interfaces.Config;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class CreatorStatementReportPartOption : ICreatorReportPartOption
    {
        private StatementCreatorReportElement _reportElement { get; set; }

        public bool GenerateAsParagraph { get; set; }
        public string OptionalTitle { get; set; }

        public int GetSortOrderValue() => _reportElement.GetSortOrderValue();

        public string ReportElement
        {
            get
            {
                return _reportElement.ToString();
            }
        }

        public GenerateOutputKind GenerateOutputKind { get; set; }

        public CreatorStatementReportPartOption(StatementCreatorReportElement elementReport)
        {
            _reportElement = elementReport;
        }

        public XElement GetXml()
        {
            XElement root = new XElement("CreatorReportPartOption");
            root.Add(new XElement(nameof(GenerateAsParagraph), GenerateAsParagraph));
            root.Add(new XElement(nameof(ReportElement), ReportElement));
            root.Add(new XElement(nameof(OptionalTitle), OptionalTitle));


            return root;
        }

        /// <summary>
        /// Throws on a wrong element name. A missing child element makes .Value throw, and
        /// Enum.Parse throws when the text matches no StatementCreatorReportElement member.
        /// </summary>
        public void Load(XElement xml)
        {
            if (xml.Name != "CreatorReportPartOption")
            {
                throw new Exception("Przekazano nieodpowienid element konfiguracji opcji kreatora");
            }

            GenerateAsParagraph = bool.Parse(xml.Element(nameof(GenerateAsParagraph)).Value);
            OptionalTitle = xml.Element(nameof(OptionalTitle)).Value;
            string _reportelement = xml.Element(nameof(ReportElement)).Value;
            // The element must be parsed before the title fallback below, which needs its
            // description.
            this._reportElement = (StatementCreatorReportElement)Enum.Parse(typeof(StatementCreatorReportElement), _reportelement);
            // Example: a null OptionalTitle is written as an empty element and reads back as "",
            // so it is replaced here by the element's description.
            if (string.IsNullOrEmpty(OptionalTitle))
            {
                this.OptionalTitle = this._reportElement.GetDescription();
            }
        }
        public string GetDescription() => this._reportElement.GetDescription();
    }
}
