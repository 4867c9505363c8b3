/*
 * Turns the ventures section of the attachments XML into a VenturesAttachmentModel: an optional
 * description, then one position per Pozycja child with its expenditures, obligation limit and
 * yearly limits. Each position may list ventures, which are parsed into intentions carrying their
 * own yearly limits and a reference back to the owning position. A missing ventures section yields
 * an empty model.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.PositionModel;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    public class PositionProjXmlParser
    {
        public VenturesAttachmentModel GetPositons(XElement attachmentsXml)
        {
            var positionAttachment = new VenturesAttachmentModel();

            var parkxml = attachmentsXml.Element(WPFElementNames.Name_PrzedsiewzieciaWPF);
            if (parkxml == null)
                return positionAttachment;

            // Matching on LocalName finds the description in any namespace, and only the first
            // match is kept.
            var desriptionxml = parkxml.Elements().Where(x => x.Name.LocalName == "Opis").FirstOrDefault();
            if (desriptionxml.IsNotNull())
                positionAttachment.Description = desriptionxml.Value;


            foreach (var positionxm in parkxml.Elements("Pozycja"))
            {
                // Symbol is a required attribute: a position without it throws
                // NullReferenceException when .Value is read.
                var position = new PositionProj
                {
                    Symbol = positionxm.Attribute("Symbol").Value,

                    Expenditures = XmlHelper.GetElementValueIfExist(positionxm, "Naklady"),
                    ObligationLimit = XmlHelper.GetElementValueIfExist(positionxm, "LimitZobowiazan"),


                };
                var limits = positionxm.Elements(WPFElementNames.Name_Limit);
                position.Limits = ParseLImits(limits);

                if (XmlHelper.HasElement(positionxm, "Przedsiewziecia"))
                {
                    foreach (var przedsiewziecie in positionxm.Element("Przedsiewziecia").Elements())
                    {
                        var description = new IntentionWpf();
                        var order = XmlHelper.GetElementValueIntIfExist(przedsiewziecie, "Kolejnosc");
                        // Order is set only for values above zero, so zero or a negative value
                        // leaves the intention's default order.
                        if (order > 0)
                            description.Order = order;

                        description.Name = XmlHelper.GetElementValueIfExist(przedsiewziecie, "NazwaCel");
                        description.ResponsibleUnit = XmlHelper.GetElementValueIfExist(przedsiewziecie, "JednostkaOdpowiedzialna");
                        description.Expenditures = XmlHelper.GetElementValueIfExist(przedsiewziecie, "Naklady");
                        description.ObligationLimit = XmlHelper.GetElementValueIfExist(przedsiewziecie, "LimitZobowiazan");
                        description.YearFrom = XmlHelper.GetElementValueIntIfExist(przedsiewziecie, "RokOd");
                        description.YearTo = XmlHelper.GetElementValueIntIfExist(przedsiewziecie, "RokDo");
                        var limit1 = przedsiewziecie.Elements(WPFElementNames.Name_Limit);
                        description.Limits = ParseLImits(limit1);
                        // Each intention points back to the position that holds it in
                        // WpfIntentions.
                        description.Parent = position;
                        position.WpfIntentions.Add(description);
                    }
                }
                positionAttachment.Positions.Add(position);
            }
            return positionAttachment;
        }

        private static List<Limit> ParseLImits(IEnumerable<XElement> xLimits)
        {
            var limits = new List<Limit>();
            foreach (var lim in xLimits)
            {
                var l = new Limit();
                // Every Limit needs an integer Rok attribute. A missing attribute throws
                // NullReferenceException, and non-numeric text makes int.Parse throw
                // FormatException. The limit's value text is kept unparsed.
                l.Year = int.Parse(lim.Attribute("Rok").Value);
                l.Value = lim.Value;
                limits.Add(l);
            }
            return limits;
        }
    }
}
