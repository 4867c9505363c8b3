/*
 * Holds the enable switch and the statement creator's per-element options, and round-trips them
 * through a CreatorOptionStatementConfiguration XML element. Load builds the list from the XML
 * itself rather than from the enum. Each child node becomes a CreatorStatementReportPartOption
 * whose element is read from that node, so only saved elements have options.
 */
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model.Config
{
    public class CreatorOptionStatementConfiguration : ICreatorOptionsConfiguration
    {


        public const string ObjectXMlName = "CreatorOptionStatementConfiguration";

        public bool IsConfigurationEnabled { get; set; }
        public List<ICreatorReportPartOption> ListOfOptions { get => listOfOptions; set => listOfOptions = value; }


        List<ICreatorReportPartOption> listOfOptions = new List<ICreatorReportPartOption>();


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
            listOfOptions.Clear();
            if (xml.Name == ObjectXMlName)
            {
                this.IsConfigurationEnabled = bool.Parse(xml.Attribute("IsConfigurationEnabled").Value);

                foreach (var subNode in xml.Elements())
                {
                    // Created with None; Load then gives the option its real element from the
                    // node's ReportElement.
                    var partOption = new CreatorStatementReportPartOption(StatementCreatorReportElement.None);
                    partOption.Load(subNode);

                    listOfOptions.Add(partOption);
                }
            }
        }
        public ICreatorReportPartOption GetOptionForReportElement(string reportElement)
        {
            // Returns null for an element with no saved node; two nodes for the same element make
            // SingleOrDefault throw.
            return this.ListOfOptions.Where(reportel => reportel.ReportElement == reportElement).SingleOrDefault();
        }
    }
}
