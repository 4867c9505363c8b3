/*
 * Maps the planning document root, with its version attribute, document body and signatures, and
 * moves it to and from XML. LoadFile deserializes a file and then stamps each gainings and
 * expenses position with its attachment type and the header's budget year, since those fields are
 * not stored in XML. Export goes through ExportXmlString, which serializes with a UTF-8
 * declaration; the byte, XElement and file outputs are all built from that string. ExportSchema
 * produces an XSD for the class by reflection, and the remaining classes map print settings and
 * signatures.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged
{
    [Serializable]
    [XmlRoot(ElementName = "DokumentPlanistyczny")]
    public class PlanningDocument : IComparable
    {
        #region Properties

        [XmlAttribute("Wersja")]
        public string Version { get; set; }

        [XmlElement("Dokument")]
        public Document Document { get; set; }

        [XmlElement("Podpisy")]
        public Signatures Signatures { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Throws from File.OpenText if the file is missing and from Deserialize if the XML does
        /// not fit the mapped classes; Initialize runs only after a successful read.
        /// </summary>
        public static PlanningDocument LoadFile(string filePath)
        {
            PlanningDocument file = default(PlanningDocument);

            XmlSerializer reader = new XmlSerializer(typeof(PlanningDocument));

            // File.OpenText reads as UTF-8 and follows a byte order mark if one is present.
            using (StreamReader sr = File.OpenText(filePath))
            {
                file = (PlanningDocument)reader.Deserialize(sr);
            }

            file.Initialize();
            return file;
        }

        /// <summary>
        /// Needs Document.Header and its BudgedYear whenever either attachment has positions, since
        /// each position reads the year from there; without Document or Attachments it does
        /// nothing.
        /// </summary>
        void Initialize()
        {
            if (Document.IsNotNull() && Document.Attachments.IsNotNull())
            {
                // Each attachment is checked on its own, so a document with only expenses still
                // gets its expense positions stamped.
                if (Document.Attachments.Gainings.IsNotNull() && Document.Attachments.Gainings.Positions.IsNotNull())
                {
                    foreach (var item in Document.Attachments.Gainings.Positions)
                    {
                        item.AttachmentType = AttachmentType.Dochody;
                        item.BudgetYear = Document.Header.BudgedYear.IntValue;
                    }
                }
                if (Document.Attachments.Expenses.IsNotNull() && Document.Attachments.Expenses.Positions.IsNotNull())
                {
                    foreach (var item in Document.Attachments.Expenses.Positions)
                    {
                        item.AttachmentType = AttachmentType.Wydatki;
                        item.BudgetYear = Document.Header.BudgedYear.IntValue;
                    }
                }
            }
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes writes no byte order mark, so the bytes start with the XML
        /// declaration.
        /// </summary>
        public byte[] GetXmlData()
        {
            return Encoding.UTF8.GetBytes(ExportXmlString());
        }

        public void SaveToFile(string filePath)
        {
            // The file is written from an XElement parsed from the serialized string, so LINQ to
            // XML re-writes the serializer's output.
            this.ExportXml().Save(filePath);
        }

        public void SaveSchemaToFile(string filePath)
        {
            this.ExportSchema().Save(filePath);
        }

        public XElement ExportXml()
        {
            return XElement.Parse(ExportXmlString());
        }

        /// <summary>
        /// XmlWriter.Create on a TextWriter takes the declared encoding from the writer, not from
        /// the settings, so Utf8StringWriter is what makes the declaration say utf-8 instead of
        /// utf-16.
        /// </summary>
        public string ExportXmlString()
        {
            var serializer = new XmlSerializer(this.GetType());

            #region With utf-8 encoding
            Utf8StringWriter textWriter = new Utf8StringWriter();
            using (var xmlTextWriter = XmlWriter.Create(textWriter, new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 }))
            {
                serializer.Serialize(xmlTextWriter, this);
                return textWriter.ToString();
            }
            #endregion
        }

        /// <summary>
        /// Imports the type mapping of the runtime type, exports it into a schema set and parses
        /// the written schema text into an XElement.
        /// </summary>
        public XElement ExportSchema()
        {
            #region Schema
            XmlSchemas schemas = new XmlSchemas();
            XmlSchemaExporter exporter = new XmlSchemaExporter(schemas);
            XmlReflectionImporter importer1 = new XmlReflectionImporter();

            XmlTypeMapping mapping1 = importer1.ImportTypeMapping(this.GetType());

            exporter.ExportTypeMapping(mapping1);
            #endregion

            using (var sw = new StringWriter())
            {
                foreach (XmlSchema schema in schemas)
                {
                    schema.Write(sw);
                }
                return XElement.Parse(sw.ToString());
            }
        }
        #endregion

        #region IComparable
        /// <summary>
        /// Like the other model classes, orders by hash code rather than content and ranks any
        /// instance after null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// Reports UTF-8 as its encoding so XmlWriter declares utf-8; the text itself is still held as
    /// a .NET string.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override System.Text.Encoding Encoding
        {
            get
            {
                return System.Text.Encoding.UTF8;
            }
        }
    }

    /// <summary>
    /// Plik uchwały budżetowej - parametry wydruków
    /// </summary>
    public class PrinterSettings : IComparable
    {
        /// <summary>
        /// Neither print block is created by default; a null one is left out of the XML when
        /// writing.
        /// </summary>
        [XmlElement("ParametryWPF")]
        public WpfPrinterSettings Wpf { get; set; }

        [XmlElement("ParametryPrzedsiewzieciaWPF")]
        public WpfTaskPrinterSettings WpfTask { get; set; }

        #region Implementacja IComparable
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// Wydruki plane WPF - WPF
    /// </summary>
    public class WpfPrinterSettings : IComparable
    {

        [XmlElement("CzyDrukowac")]
        public BoolElement AllowPrint { get; set; }

        [XmlElement("PokazZmiane")]
        public BoolElement ShowChanges { get; set; }

        [XmlElement("PokazPoprzednieWykonanie")]
        public BoolElement ShowPreviousRealization { get; set; }

        [XmlElement("PokazPrzewidywaneWykonanie")]
        public BoolElement ShowProvideForRealization { get; set; }

        [XmlElement("PokazEOP")]
        public BoolElement ShowEOP { get; set; }


        #region Implementacja IComparable
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// Wydruki planu WPF - Przedsiewziecia
    /// </summary>
    public class WpfTaskPrinterSettings : IComparable
    {

        [XmlElement("CzyDrukowac")]
        public BoolElement AllowPrint { get; set; }

        /// <summary>
        /// Holds the year as text; IntValue turns it into a number.
        /// </summary>
        [XmlElement("OstatniRok")]
        public IntElement LastYear { get; set; }

        [XmlElement("PokazZmiane")]
        public BoolElement ShowChanges { get; set; }

        [XmlElement("UkryjRezygnacje")]
        public BoolElement HideResignation { get; set; }

        [XmlElement("TylkoZmiany")]
        public BoolElement ChangesOnly { get; set; }

        #region Implementacja IComparable
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// Podpisy
    /// </summary>
    public class Signatures : IComparable
    {
        #region Implementacja IComparable
        /// <summary>
        /// Signatures maps no elements, so it writes an empty Podpisy element and skips any child
        /// content when reading.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (__Extensions.IsNull(obj))
                return 1;
            return this.GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }
}
