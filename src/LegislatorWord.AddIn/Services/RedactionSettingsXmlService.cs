/*
 * Copies redaction settings XML into a RedactionMetricModel. The date, number and type come from
 * root attributes. The justification flag and both body names come from the LegalAct child.
 */
using System.Xml.Linq;
using LegislatorWord.AddIn.Services.RedactionMetric;

namespace LegislatorWord.AddIn.Services
{
    internal class RedactionSettingsXmlService
    {
        public RedactionMetricModel ParseRedactionMetricModel(XElement redactionSettingsXml)
        {
            var model = new RedactionMetricModel();

            // Null input gives a model whose properties are all null.
            if (redactionSettingsXml == null)
                return model;

            // Every attribute, and the LegalAct child, must exist: reading Value from a missing
            // one throws NullReferenceException.
            model.ActDate = redactionSettingsXml.Attribute("ActDate").Value;
            model.ActNumber = redactionSettingsXml.Attribute("ActNumber").Value;
            model.ActType = redactionSettingsXml.Attribute("ActType").Value;
            model.GenerateJustification = redactionSettingsXml.Element("LegalAct").Attribute("GenerateJustification").Value;
            model.LegislativeBodyGenetive = redactionSettingsXml.Element("LegalAct").Attribute("LegislativeBodyGenetive").Value;
            model.LegislativeBodyNominative = redactionSettingsXml.Element("LegalAct").Attribute("LegislativeBodyNominative").Value;

            return model;
        }
    }
}
