/*
 * Reads the header and print settings of a WPF planning document from its XML. GetHeader maps
 * child elements of the header element onto a WpfHeader, using helpers that read each field when
 * present. It returns an empty header when the header element is missing. GetPrinterSettings
 * returns null when there is no print-parameters element; otherwise it reads every flag and the
 * last year as raw element text wrapped in typed element objects.
 */
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    internal class HeaderParser
    {
        public PrinterSettings GetPrinterSettings(XElement xml)
        {
            var pSettingsxml = xml.Element("ParametryWydruku");
            if (pSettingsxml.IsNotNull())
            {
                // Once the print-parameters element exists, both parameter groups and every listed
                // child must be present. A missing one makes Element return null, and the
                // following .Value throws NullReferenceException. WpfXmlParser swallows that
                // exception and leaves PrinterSettings unset.
                var settings = new PrinterSettings
                {
                    Wpf = new WpfPrinterSettings
                    {
                        AllowPrint = new BoolElement { Value = pSettingsxml.Element("ParametryWPF").Element("CzyDrukowac").Value },
                        ShowChanges = new BoolElement { Value = pSettingsxml.Element("ParametryWPF").Element("PokazZmiane").Value },
                        ShowPreviousRealization = new BoolElement { Value = pSettingsxml.Element("ParametryWPF").Element("PokazPoprzednieWykonanie").Value },
                        ShowProvideForRealization = new BoolElement { Value = pSettingsxml.Element("ParametryWPF").Element("PokazPrzewidywaneWykonanie").Value },
                        ShowEOP = new BoolElement { Value = pSettingsxml.Element("ParametryWPF").Element("PokazEOP").Value },
                    },
                    WpfTask = new WpfTaskPrinterSettings
                    {
                        AllowPrint = new BoolElement { Value = pSettingsxml.Element("ParametryPrzedsiewzieciaWPF").Element("CzyDrukowac").Value },
                        LastYear = new IntElement { Value = pSettingsxml.Element("ParametryPrzedsiewzieciaWPF").Element("OstatniRok").Value },
                        ShowChanges = new BoolElement { Value = pSettingsxml.Element("ParametryPrzedsiewzieciaWPF").Element("PokazZmiane").Value },
                        HideResignation = new BoolElement { Value = pSettingsxml.Element("ParametryPrzedsiewzieciaWPF").Element("UkryjRezygnacje").Value },

                        ChangesOnly = new BoolElement { Value = pSettingsxml.Element("ParametryPrzedsiewzieciaWPF").Element("TylkoZmiany").Value },

                    }
                };
                return settings;
            }

            return null;
        }

        public WpfHeader GetHeader(XElement xml)
        {
            var header = new WpfHeader();

            var headerxml = xml.Element("Naglowek");
            // A missing header still yields a non-null header with default fields, so callers need
            // no null check.
            if (headerxml == null)
                return header;

            header = ParserHeader(headerxml);
            return header;


        }
        private static WpfHeader ParserHeader(XElement headerxml)
        {
            var h = new WpfHeader();
            h.Category = XmlHelper.GetElementValueIfExist(headerxml, "Kategoria");
            h.ActNumber = XmlHelper.GetElementValueIfExist(headerxml, "Numer");
            h.Body = XmlHelper.GetElementValueIfExist(headerxml, "OrganPodejmujacy");
            h.BudgedYear = XmlHelper.GetElementValueIntIfExist(headerxml, "RokBudzetowy");
            h.OstRokPrognozyDluguWPF = XmlHelper.GetElementValueIntIfExist(headerxml, "OstRokPrognozyDluguWPF");
            h.OstRokLimituWydatkowWPF = XmlHelper.GetElementValueIntIfExist(headerxml, "OstRokLimituWydatkowWPF");

            h.BudgedYear = XmlHelper.GetElementValueIntIfExist(headerxml, "RokBudzetowy");
            h.ActDate = XmlHelper.GetElementDateExtension(headerxml, "DataPodjecia");
            h.EffectiveDate = XmlHelper.GetElementDateExtension(headerxml, "DataWejscia");

            h.PodstawaPrawnaProcNaprawczejWPF = XmlHelper.GetElementValueIntIfExist(headerxml, "PodstawaPrawnaProcNaprawczejWPF");

            // This flag records whether the element exists at all, separately from the value read
            // above.
            if (headerxml.HasElement("PodstawaPrawnaProcNaprawczejWPF"))
                h.ContainsPodstawaPrawnaProcNaprawczejWPF = true;

            return h;
        }

        private XElement GetMainContainerElement(XElement xml)
        {
            // Accepts both layouts: a root that wraps its content in a Dokument element, and a
            // root that holds the content directly.
            if (xml.HasElement("Dokument"))
                return xml.Element("Dokument");

            return xml;
        }
    }
}
