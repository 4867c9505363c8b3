/*
 * Stores the saved per-element settings of the budget report creator and writes them to and reads
 * them from a CreatorReportPartOption XML element. The element is fixed at construction and is
 * never read back from XML. Load fills only the paragraph flag, output kind and title.
 * CreatorOptionConfiguration therefore creates the option for an element first and then loads the
 * matching XML node into it.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class CreatorBudgedReportPartOption : ICreatorReportPartOption
    {
        BudgedCreatorReportElement _reportElement { get; set; }
        /// <summary>
        /// Czy sekcja ma być generowana w postaci paragrafu w dokumencie
        /// </summary>
        public bool GenerateAsParagraph { get; set; }
        
        /// <summary>
        /// Tytuł dla sekcji raportu
        /// </summary>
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

        

        public CreatorBudgedReportPartOption( BudgedCreatorReportElement elementReport)
        {
            this._reportElement = elementReport;
            // The element's description is the default title and stays in place when the loaded
            // title is empty.
            this.OptionalTitle = elementReport.GetDescription();
        }
        
        public XElement GetXml()
        {
            var xml = new XElement("CreatorReportPartOption");

            xml.Add(new XElement("GenerateAsParagraph", this.GenerateAsParagraph));
            xml.Add(new XElement("ReportElement", this.ReportElement));
            xml.Add(new XElement("OptionalTitle", this.OptionalTitle));
            xml.Add(new XElement("GenerateOutputKind", this.GenerateOutputKind));

            return xml;
        }

        public void Load(XElement xml)
        {
            if (xml.Name == "CreatorReportPartOption")
            {
                // Reading Value throws when the node is missing, and bool.Parse throws on any text
                // other than true or false.
                this.GenerateAsParagraph = bool.Parse(xml.Element("GenerateAsParagraph").Value);
                // Without a GenerateOutputKind node the kind follows the paragraph flag, true
                // giving Paragraph and false giving Attachment; a node that is present overrides
                // it, and a name not in the enum makes Enum.Parse throw.
                GenerateOutputKind = this.GenerateAsParagraph ? GenerateOutputKind.Paragraph : GenerateOutputKind.Attachment;
                if (xml.Element("GenerateOutputKind") != null)
                {
                    GenerateOutputKind= (GenerateOutputKind)Enum.Parse(typeof(GenerateOutputKind), xml.Element("GenerateOutputKind").Value);
                }
                string optionalTitle = xml.Element("OptionalTitle").Value;

                if (!string.IsNullOrEmpty(optionalTitle))
                {
                    this.OptionalTitle = optionalTitle;
                }
            }
            else
            {
                throw new Exception("Przekazano nieodpowienid element konfiguracji opcji kreatora");
            }
        }

        public string GetDescription()
        {
            return _reportElement.GetDescription();
        }
    }
}
