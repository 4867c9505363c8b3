/*
 * Builds the attachment parts of the legal-act XML. It creates the "zalaczniki" container, a
 * "zalacznik" element with number, optional name and paper size, a "do-aktu" block, and a bold
 * title closed by a page break. PageOrientation is instance state. It is set by the orientation
 * overload of GetAttachmentXML and read later when the page break is built, so it carries over to
 * later calls on the same instance.
 */
using System.Drawing.Printing;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using EnumerationsXML = GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.Model.ZipxXML;

namespace GALRIZO.BestiaPlugin.Service.VelvenexXMLElements
{
    public class VelvenexXmlAttachment
    {
        /// <summary>
        /// The page-break element reads this value. It starts as portrait in both constructors.
        /// </summary>
        public EnumerationsXML.OrientationValues PageOrientation { get; set; }
        /// <summary>
        /// Replaces the default formatter created by the field initializer. It does not create one
        /// of its own.
        /// </summary>
        public VelvenexXmlAttachment(IAttachmentHeaderTextFormater textFormater)
        {
            this.textFormater = textFormater;
            PageOrientation = EnumerationsXML.OrientationValues.Portait;
        }
        /// <summary>
        /// Used only to create the superscript-style index that GetTitle adds when indexNr is above
        /// zero.
        /// </summary>
        XmlGeneratorCommonHelper htmlGenerator = new XmlGeneratorCommonHelper();
        IAttachmentHeaderTextFormater textFormater = new AttachmentHeaderTextFormater();
        public VelvenexXmlAttachment()
        {
            PageOrientation = EnumerationsXML.OrientationValues.Portait;
        }
        public IAttachmentHeaderTextFormater AttachmentTextFormater
        {
            get { return textFormater; }
            set { textFormater = value; }
        }


        public XElement GetRootElement()
        {
            return new XElement(VELVENEXElementGenerator.N("zalaczniki"), new XAttribute("id", string.Empty.GenerateId()));
        }

        /// <summary>
        /// Stores the orientation before the call so the title's page break picks it up. The null
        /// passed on matches the string name parameter, so this path never adds a "nazwa"
        /// attribute.
        /// </summary>
        public XElement GetAttachmentXML(ILegalActMetric metric, string nr, string title, EnumerationsXML.OrientationValues orientation = EnumerationsXML.OrientationValues.Portait, PaperKind paperKind = PaperKind.A4, int indexNr = 0)
        {
            PageOrientation = orientation;
            return GetAttachmentXML(metric, nr, title, null, paperKind, indexNr);
        }

        /// <summary>
        /// Attributes are added in this order: id, nr, the optional nazwa (skipped when null or
        /// empty), and paper size. The do-aktu block then comes before the title. This overload
        /// keeps whatever PageOrientation the instance already holds.
        /// </summary>
        public XElement GetAttachmentXML(ILegalActMetric metric, string nr, string title, string name, PaperKind paperKind = PaperKind.A4, int indexNr = 0)
        {
            XElement element = new XElement(VELVENEXElementGenerator.N("zalacznik"), new XAttribute("id", string.Empty.GenerateId()));
            element.Add(CreateXAttribute.GetNumberAttribute(nr));
            if (!string.IsNullOrEmpty(name))
            {
                element.Add(CreateXAttribute.GetNameAttribute(name));
            }
            element.Add(CreateXAttribute.GetPaperSizeAttribute(paperKind));

            element.Add(GetElementToAct(metric, nr));
            element.Add(GetTitle(title, indexNr));
            return element;
        }

        /// <summary>
        /// Builds only the id, nr and optional nazwa. There is no paper size, do-aktu block or
        /// title, so the caller supplies the content.
        /// </summary>
        public XElement GetAttachmentXMLWitoutToAct(ILegalActMetric metric, string nr, string title, string name)
        {
            XElement element = new XElement(VELVENEXElementGenerator.N("zalacznik"), new XAttribute("id", string.Empty.GenerateId()));
            element.Add(CreateXAttribute.GetNumberAttribute(nr));
            if (!string.IsNullOrEmpty(name))
            {
                element.Add(CreateXAttribute.GetNameAttribute(name));
            }
            return element;
        }
        /// <summary>
        /// Mixed content: each text line is followed by an "nl" element. The author's genitive name
        /// and its line break are added only when an author object exists.
        /// </summary>
        private XElement GetElementToAct(ILegalActMetric metric, string nr)
        {
            XElement element = new XElement(VELVENEXElementGenerator.N("do-aktu"), new XAttribute("id", string.Empty.GenerateId()));

            element.Add(textFormater.GetFormatedAttachmentValue(metric, nr));
            element.Add(GetNewLineElement());

            if (metric.LegalActAutor != null)
            {
                element.Add(metric.LegalActAutor.NameGenetive);
                element.Add(GetNewLineElement());

            }
            element.Add(textFormater.GetDateValue(metric.LegalActDate));
            element.Add(GetNewLineElement());
            return element;
        }
        private XElement GetTitle(string title, int indexNr = 0)
        {
            XElement titleElement = new XElement(VELVENEXElementGenerator.N("tytul"), new XAttribute("id", string.Empty.GenerateId()));
            XElement fragmentElement = GetFragment(title, bold: true);
            // An indexNr of 0 or less adds no index. For example, 2 adds the element
            // CreateIndex(2) inside the bold fragment, after the title text.
            if (indexNr > 0)
            {
                XElement index = htmlGenerator.CreateIndex(indexNr);
                fragmentElement.Add(index);
            }
            titleElement.Add(fragmentElement);
            // The page break closes the title and carries the orientation currently stored in
            // PageOrientation.
            titleElement.Add(GetPageBreakElement());
            return titleElement;
        }

        /// <summary>
        /// Each flag that is true adds one formatting attribute whose value is the description of
        /// BooleanValues.True. Flags that are false add nothing.
        /// </summary>
        private XElement GetFragment(object value, bool bold = false, bool italic = false, bool underline = false, bool sup = false, bool sub = false)
        {
            var fragment = new XElement(VELVENEXElementGenerator.N("fragment"), value);
            if (bold)
            {
                fragment.Add(new XAttribute("wytluszczenie", EnumerationsXML.BooleanValues.True.GetDescription()));
            }
            if (italic)
            {
                fragment.Add(new XAttribute("kursywa", EnumerationsXML.BooleanValues.True.GetDescription()));
            }
            if (underline)
            {
                fragment.Add(new XAttribute("podkreslenie", EnumerationsXML.BooleanValues.True.GetDescription()));
            }
            if (sup)
            {
                fragment.Add(new XAttribute("indeks-gorny", EnumerationsXML.BooleanValues.True.GetDescription()));
            }
            if (sub)
            {
                fragment.Add(new XAttribute("indeks-dolny", EnumerationsXML.BooleanValues.True.GetDescription()));
            }

            return fragment;
        }

        private XElement GetPageBreakElement()
        {
            XElement element = new XElement(VELVENEXElementGenerator.N("podzial-strony"));
            element.Add(CreateXAttribute.GetOrientationAttribute(PageOrientation));

            return element;
        }
        private XElement GetNewLineElement()
        {
            XElement element = new XElement(VELVENEXElementGenerator.N("nl"));
            return element;
        }
    }

}
