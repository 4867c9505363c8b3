/*
 * Holds the enable switch and the list of per-element budget creator options, and round-trips them
 * through a CreatorOptionConfiguration XML element. Load rebuilds the list from the enum rather
 * than from the XML. After loading there is one option per element value other than the zero value
 * and None. Saved settings are applied wherever a child node has a matching ReportElement.
 * GetOptionForReportElement finds an option by the element's name.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class CreatorOptionConfiguration : ICreatorOptionsConfiguration
    {


        public const string ObjectXMlName = "CreatorOptionConfiguration";

        public bool IsConfigurationEnabled { get; set; }
        public List<CreatorBudgedReportPartOption> ListOfOptions { get => listOfOptions; set => listOfOptions = value; }


        List<CreatorBudgedReportPartOption> listOfOptions = new List<CreatorBudgedReportPartOption>();


        public XElement GetXml()
        {

            var localXel = new XElement(ObjectXMlName);
            localXel.Add(new XAttribute("IsConfigurationEnabled", IsConfigurationEnabled));
            foreach (var option in listOfOptions)
            {
                localXel.Add(option.GetXml());
            }
            return localXel;
        }

        public void Load(XElement xml)
        {
            // The list is cleared even when the element name does not match, which leaves it empty
            // and the enabled flag unchanged.
            listOfOptions.Clear();
            if (xml.Name == ObjectXMlName)
            {
                this.IsConfigurationEnabled = bool.Parse(xml.Attribute("IsConfigurationEnabled").Value);
                foreach (BudgedCreatorReportElement suit in Enum.GetValues(typeof(BudgedCreatorReportElement)))
                {
                    if (suit != default(BudgedCreatorReportElement) && suit!= BudgedCreatorReportElement.None)
                    {
                        var partOption = new CreatorBudgedReportPartOption(suit);
                        // Every child must have a ReportElement child or reading its Value throws;
                        // when several match, the first one is used.
                        XElement subelement = xml.Elements().Where(element => element.Element("ReportElement").Value == suit.ToString()).FirstOrDefault();

                        if (subelement!=null)
                        {
                            partOption.Load(subelement);
                        }
                        listOfOptions.Add(partOption);
                    }

                }
            }
        }

        public ICreatorReportPartOption GetOptionForReportElement(string reportElement)
        {
            // SingleOrDefault returns null when nothing matches and throws if two options share an
            // element name.
            return this.ListOfOptions.Where(reportel=>reportel.ReportElement==reportElement).SingleOrDefault();
        }
    }
}
