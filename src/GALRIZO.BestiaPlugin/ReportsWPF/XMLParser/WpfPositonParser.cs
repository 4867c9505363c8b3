/*
 * Converts the WPF section of the attachments XML into a WpfAttachmentModel: an optional
 * description and one position per Pozycja child. Each position holds four wrapped values and a
 * list of yearly forecasts. A missing WPF section returns an empty model.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;
using System.Linq;
using System.Xml.Linq;
using static GALRIZO.BestiaPlugin.ReportsWPF.XMLParser.WPFElementNames;

namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    internal class WpfPositonParser
    {
        public WpfAttachmentModel GetWpfPositions(XElement attachmentsXml)
        {
            var wpf = new WpfAttachmentModel();
            var wpfxml = attachmentsXml.Element("WPF");
            if (wpfxml == null)
                return wpf;


            var desriptionxml = wpfxml.Elements().Where(x => x.Name.LocalName == "Opis").FirstOrDefault();
            if (desriptionxml.IsNotNull())
                wpf.Description = desriptionxml.Value;
            // Positions are matched by local name, so they are found in any namespace, while the
            // forecasts below are matched only by an exact name with no namespace.
            foreach (var positionxm in wpfxml.Elements().Where(x => x.Name.LocalName == "Pozycja"))
            {
                var position = new PositionWPF
                {
                    Symbol = positionxm.Attribute("Symbol").Value,

                    Execution03 = new PositionWpfValue(XmlHelper.GetElementValueIfExist(positionxm, Name_Wykonanie03)),
                    Execution02 = new PositionWpfValue(XmlHelper.GetElementValueIfExist(positionxm, Name_Wykonanie02)),
                    Plan3Quartel01 = new PositionWpfValue(XmlHelper.GetElementValueIfExist(positionxm, Name_Plan3Kwartal01)),
                    ExpectedImplementation01 = new PositionWpfValue(XmlHelper.GetElementValueIfExist(positionxm, Name_PrzewidywaneWykonanie01)),


                };
               
                foreach (var prognoxml in positionxm.Elements(Name_Forecast))
                {
                    // Each forecast needs an integer Rok attribute; otherwise the missing
                    // attribute or int.Parse throws. The forecast's value text is kept as a
                    // string.
                    var prognoza = new Forecast()
                    {
                        Rok = int.Parse(prognoxml.Attribute(AttributeName_ROK).Value),
                        Value = prognoxml.Value
                    };
                    position.Forecasts.Add(prognoza);
                }
                wpf.Positions.Add(position);
            }
            return wpf;
        }
    }
}
