using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.AddIn.Services
{
    /// <summary>The act's number and date as its XML holds them.</summary>
    public class DateAndActNumberModel
    {
        public string documentNumber { get; set; }
        public string documentDate { get; set; }
    }

    /// <summary>
    /// Reads the number and date from the metric ("metryka") of an act's XML, where the XML export
    /// writes them as its "numer" and "data" attributes.
    /// </summary>
    public class DateAndActNumberFromXmlService
    {
        public DateAndActNumberModel ReadDateAndNumberFromXml(string xmlFilePath)
        {
            var metric = XElement.Load(xmlFilePath).DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "metryka");
            return new DateAndActNumberModel
            {
                documentNumber = (string)metric?.Attribute("numer"),
                documentDate = (string)metric?.Attribute("data")
            };
        }
    }
}
