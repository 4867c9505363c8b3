using System;
using System.Xml.Linq;
using Solmeren.Zipx.Common;
namespace VELVENEX.Export.Redaction.XML
{
    /// <summary>
    /// Klasa posiadająca informację o typie pojedynczej części dolumetnu Xml, zależnie od typu jest odpowiedni Generator przygotowany do generowania
    /// </summary>
    public class XmlDocumentPartInfo
    {

        ///<summary>
        ///Używane do usunięcia zależności od danych w xml o załącznikach. 
        ///Aktualnie używana do odtworzenia kolejności wystepowania załączników w Xml
        /// </summary>
        public int ElementOrder { get; set; }

        public XElement XML { get; set; }

        public string ElementNr
        {
            get
            {
                return elementnr;
            }

            set
            {
                elementnr = value;
            }
        }

        public PartElementType XmlElementType { get; set; }

        private string elementnr = string.Empty;

        public XmlDocumentPartInfo()
        {
        }

        /// <summary>
        /// The "nr" attribute wins. Otherwise a number is derived from the file name, and that only
        /// happens for binary attachments.
        /// </summary>
        public XmlDocumentPartInfo(XElement xml, PartElementType XmlElementType)
        {
            XML = xml;
            this.XmlElementType = XmlElementType;

            if (xml.HasAttribute("nr"))
            {
                elementnr = xml.Attribute("nr").Value;
            }
            else
            {
                elementnr = TrtParseAttachmentNumber();
            }
        }

        /// <summary>
        /// Takes the text between the last "_" and the last "." of the "nazwa" file name. For
        /// example "zal_12.pdf" gives "12". Without an underscore or a dot, the result is empty.
        /// </summary>
        public string TrtParseAttachmentNumber()
        {
            //wymyślone numery mogą bć bardzo niepoprawne
            //szukajmy od ostatniego podkreślenia
            if (this.XmlElementType == PartElementType.AttachmentBiary)
            {
                // Attribute("nazwa") is null when the attribute is missing, so reading Value
                // throws.
                string fn = this.XML.Attribute("nazwa").Value;
                string result = string.Empty;
                if (!string.IsNullOrEmpty(fn))
                {
                    result = string.Empty;
                    int podkreslenie = fn.LastIndexOf("_");
                    podkreslenie++;
                    int kropka = fn.LastIndexOf(".");
                    if (podkreslenie > 0 && kropka > 0)
                    {
                        string ss = fn.Substring(podkreslenie);
                        // The dot is searched for again within the substring. A dot that comes
                        // before the last underscore is not found there, so the index is -1 and
                        // the result stays empty.
                        kropka = ss.LastIndexOf(".");
                        if (kropka >= 0)
                        {
                            result = ss.Substring(0, kropka);
                        }
                    }
                }
                return result;
            }
            return string.Empty;
        }

    }
}
