/*
 * Reads a budget classification dictionary embedded in the assembly from XML into these classes,
 * checks it, links it in memory, and can write it back out as XML or as an XSD schema. The usual
 * order is LoadFile, then Validate, then InitializeData: only that last step fills open end dates,
 * sets each paragraph group's Parent and builds its Paragraphs list from the link rows. Every
 * value is held as raw element text in a StringElement subclass and parsed again on each read
 * through DateValue, IntValue and the like. The section classes keep their items in an untyped
 * object array for the serializer and expose typed arrays filtered from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage
{
    /// <summary>
    /// Root of the deserialized dictionary. Each section property maps one child element, and the
    /// item arrays inside the sections are read through typed filter properties such as
    /// DivisionItems.
    /// </summary>
    [System.Serializable()]
    [XmlRoot(ElementName = "PaczkaSlownikowKlasyfikacjiBudzetowej")]
    public class Package : IComparable
    {
        /// <summary>
        /// Taken from the root's Wersja attribute; nothing in this class reads or compares it.
        /// </summary>
        [XmlAttribute("Wersja")]
        public string Version { get; set; }

        [XmlElement("Dzialy")]
        public Divisions Divisions { get; set; }

        [XmlElement("Rozdzialy")]
        public Chapters Chapters { get; set; }

        [XmlElement("Paragrafy")]
        public Paragraphs Paragraphs { get; set; }

        [XmlElement("FinansowaniaParagrafow")]
        public ParagraphsFinancing ParagraphsFinancing { get; set; }

        [XmlElement("GrupyParagrafow")]
        public ParagraphsGroups ParagraphsGroups { get; set; }

        [XmlElement("ParagrafyWGrupach")]
        public ParagraphsInGroups ParagraphsInGroups { get; set; }

        /// <summary>
        /// The only section Validate looks at.
        /// </summary>
        [XmlElement("Rozporzadzenia")]
        public Regulations Regulations { get; set; }

        /// <summary>
        /// Builds a new XmlSerializer on every call and reads the embedded resource, never a path
        /// on disk. Any exception, from malformed XML or XML that doesn't fit these classes, is
        /// caught: the method then returns null and puts the message in error. Callers must test
        /// for null rather than catch, and on success error is empty.
        /// </summary>
        public static Package LoadFile(out string error)
        {
            error = string.Empty;
            Package package = null;
            try
            {
                var xml = new XmlSerializer(typeof(Package));
                // The stream wraps the resource bytes and is disposed by the using once
                // deserialization ends.
                using (var ms = new System.IO.MemoryStream(GetCurrentDictionary()))
                    package = (Package)xml.Deserialize(ms);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return package;
        }

        /// <summary>
        /// Returns the bytes of one resource compiled into the assembly, and LoadFile reads only
        /// this, so loading a different dictionary means changing this resource.
        /// </summary>
        public static byte[] GetCurrentDictionary()
        {
            return Properties.Resources.Paczka_Slownikow_Klasyfikacji_Budzetowej_01_09_2021;
        }

        /// <summary>
        /// Never throws for a missing regulation: it returns false and leaves a display-ready
        /// Polish message, with \r\n line breaks, in error.
        /// </summary>
        public bool Validate(out string error)
        {
            error = string.Empty;
            // Passes only if at least one regulation has exactly this publication number; the
            // comparison is ordinal and case-sensitive. An empty regulation list fails it; it
            // throws if Regulations or any PublicationNumber is null.
            var count = (Regulations.RegulationItems ?? new Regulation[0]).Where(x => x.PublicationNumber.Equals("Dz.U.2015.931")).Count();
            if (count <= 0)
            {
                error = "Plik klasyfikacji budżetowej nie zawiera Rozporządzenia Ministra Finansów \r\n" +
                    "zmieniającego rozporządzenie w sprawie szczegółowej klasyfikacji dochodów, \r\n" +
                    "wydatków, przychodów i rozchodów oraz środków pochodzących ze źródeł zagranicznych.\r\n" +
                    "(Dz.U. z 2015 r. poz. 931)\r\n" +
                    "Zaktualizuj plik klasyfikacji!";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Must run after loading and only once: it appends to each group's Paragraphs list, so a
        /// second call adds every Paragraph4 again. Each section needs its items, because the typed
        /// item getters return null when Items is null and the foreach then throws
        /// NullReferenceException.
        /// </summary>
        public void InitializeData()
        {
            foreach (Division item in Divisions.DivisionItems)
            {
                // Only a null DateTo is replaced; an element that is present but empty is kept.
                // The new value is today's date as a short date string in the current culture, so
                // an open-ended entry counts as valid up to the day of loading when its DateValue
                // is read later.
                if (item.DateTo.IsNull())
                    item.DateTo = new DateTimeElement()
                    {
                        Value = DateTime.Now.ToShortDateString()
                    };
            }
            foreach (Chapter item in Chapters.ChapterItems)
            {
                if (item.DateTo.IsNull())
                    item.DateTo = new DateTimeElement()
                    {
                        Value = DateTime.Now.ToShortDateString()
                    };
            }
            // The same fill as for divisions, so Paragraph.GetClassificationUnitItem can read
            // DateTo.DateValue without a null check.
            foreach (Paragraph item in Paragraphs.ParagraphItems)
            {
                if (item.DateTo.IsNull())
                    item.DateTo = new DateTimeElement()
                    {
                        Value = DateTime.Now.ToShortDateString()
                    };
            }
            // Groups get the same fill before the linking loop below reads their dates.
            foreach (ParagraphGroup item in ParagraphsGroups.ParagraphGroupItems)
            {
                if (item.DateTo.IsNull())
                    item.DateTo = new DateTimeElement()
                    {
                        Value = DateTime.Now.ToShortDateString()
                    };
            }
            // Second pass, after all group dates are set: links each group to its parent and
            // gathers the paragraphs assigned to it.
            foreach (ParagraphGroup group in ParagraphsGroups.ParagraphGroupItems)
            {
                if (group.ParentId.IsNotNull())
                    group.Parent = ParagraphsGroups.ParagraphGroupItems.Where(x => x.Id.Equals(group.ParentId)).FirstOrDefault();
                var groupDateRange = new DateRange(group.DateFrom, group.DateTo);
                // Each ParagraphInGroup row whose GroupId text equals this group's Id names one
                // paragraph. A row pointing to a paragraph ID that doesn't exist adds nothing.
                foreach (var item in ParagraphsInGroups.ParagraphInGroupItems.Where(x => x.GroupId.Equals(group.Id)))
                {
                    // A paragraph joins only when its ElementType equals the group's, so a group
                    // resolving to ElementType.None takes only paragraphs that also resolve to
                    // None. Each match is paired with the digit list decoded from the row's
                    // Attribute4P.
                    foreach (var p in Paragraphs.ParagraphItems.Where(x => x.Id.Equals(item.ParagraphId) && x.ElementType == group.ElementType))
                    {
                        group.Paragraphs.Add(new Paragraph4(p, item.GetParagraph4()));
                    }
                }
            }
        }
        public byte[] GetXmlData()
        {
            // Encoding.GetBytes writes no byte order mark, so the bytes start with the XML
            // declaration.
            return System.Text.Encoding.UTF8.GetBytes(ExportXmlString());
        }
        public void SaveToFile(string filePath)
        {
            // Goes through ExportXml, so the file holds the reparsed element, and XElement.Save
            // writes a declaration of its own.
            ExportXml().Save(filePath);
        }
        public void SaveSchemaToFile(string filePath)
        {
            ExportSchema().Save(filePath);
        }
        public XElement ExportXml()
        {
            // Parsing into an XElement drops the declaration that ExportXmlString wrote.
            return XElement.Parse(ExportXmlString());
        }
        public string ExportXmlString()
        {
            // GetType() makes the serializer use the runtime type of this instance.
            XmlSerializer xml = new XmlSerializer(GetType());

            // When an XmlWriter writes to a TextWriter, the declaration takes its encoding from
            // that writer and the Encoding in XmlWriterSettings is ignored. Utf8StringWriter
            // therefore makes the declaration read utf-8, where a plain StringWriter would declare
            // utf-16.
            using (var writer = new Utf8StringWriter())
            using (var xmlWriter = System.Xml.XmlWriter.Create(writer, new System.Xml.XmlWriterSettings() { Encoding = System.Text.Encoding.UTF8 }))
            {
                xml.Serialize(xmlWriter, this);
                return writer.ToString();
            }
        }
        /// <summary>
        /// Builds the XSD from the same reflection mapping that XmlSerializer uses, so the schema
        /// follows the XmlRoot, XmlElement, XmlAttribute and XmlIgnore attributes on these classes.
        /// The written schema text is then parsed into an XElement.
        /// </summary>
        public XElement ExportSchema()
        {
            var schemas = new XmlSchemas();
            var exporter = new XmlSchemaExporter(schemas);
            var map = new XmlReflectionImporter().ImportTypeMapping(GetType());
            exporter.ExportTypeMapping(map);
            using (var writer = new System.IO.StringWriter())
            {
                foreach (System.Xml.Schema.XmlSchema schema in schemas)
                {
                    schema.Write(writer);
                }
                return XElement.Parse(writer.ToString());
            }
        }

        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            // A null argument sorts before this instance. Anything else is ordered by hash code;
            // Package keeps the default object hash, so the order comes from object identity and
            // not from content.
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// Holds a date as raw element text, and DateValue parses it on each read through ToDateTime,
    /// so it reads whatever format Value holds, such as the short date written by InitializeData.
    /// </summary>
    public class DateTimeElement : StringElement
    {
        [XmlIgnore]
        public DateTime DateValue => Value.ToDateTime();

        public DateTime GetDate(DateTime defaultValue)
        {
            // Only a DateValue of exactly DateTime.MinValue falls back: an element with that
            // DateValue passed to GetDate(DateTime.Today) yields today's date.
            if (DateValue > DateTime.MinValue)
                return DateValue;
            return defaultValue;
        }
    }
    /// <summary>
    /// An integer kept as element text; IntValue parses it again on every read.
    /// </summary>
    public class IntElement : StringElement
    {
        [XmlIgnore]
        public int IntValue => Value.ToInt();

        public static IntElement operator +(IntElement x, IntElement y) 
        {
            // Adds the parsed values and stores the sum back as text in a new element: Value "3"
            // plus Value "4" gives Value "7". Neither operand may be null.
            return new IntElement() { Value = (x.IntValue + y.IntValue).ToString() };
        }
        public bool Equals(IntElement value)
        {
            // Compares parsed numbers, not text, so "07" and "7" are equal when ToInt reads both
            // as 7. A null argument throws.
            return IntValue == value.IntValue;
        }
    }
    public class BoolElement : StringElement
    {
        [XmlIgnore]
        public bool BoolValue => Value.ToBool();
    }
    public class DecimalElement : StringElement
    {
        [XmlIgnore]
        public decimal DecimalValue => Value.ToDecimal();
    }
    /// <summary>
    /// CurrencyValue uses the "C" format of the current culture, so its symbol, separators and
    /// decimal places follow the thread culture.
    /// </summary>
    public class CurrencyElement : DecimalElement
    {
        [XmlIgnore]
        public string CurrencyValue => string.Format("{0:C}", DecimalValue);

        public static CurrencyElement operator +(CurrencyElement x, CurrencyElement y)
        {
            // The sum is written with decimal.ToString() in the current culture: 1.50 plus 2.25 is
            // stored as "3.75", or as "3,75" where the culture's decimal separator is a comma.
            return new CurrencyElement() { Value = (x.DecimalValue + y.DecimalValue).ToString() };
        }
        public bool Equals(CurrencyElement obj)
        {
            // A null argument gives false instead of throwing.
            return obj.IsNotNull() ? DecimalValue == obj.DecimalValue : false;
        }
        public CurrencyElement()
        {
        }
        public CurrencyElement(decimal value) 
            : this()
        {
            // Stores the number as text formatted by the current culture, the same way operator +
            // does.
            Value = value.ToString();
        }
    }
    /// <summary>
    /// Base for every element wrapper. Value takes the element's inner text through XmlText and
    /// starts as an empty string, so a new element has HasValue false until text is assigned.
    /// </summary>
    public class StringElement : IComparable
    {
        /// <summary>
        /// Właściwość przechowuje tekst między znacznikami elementu.
        /// </summary>
        [XmlText]
        public string Value { get; set; } = string.Empty;

        [XmlIgnore]
        public bool HasValue => Value.IsNotNullOrEmpty();

        public override string ToString()
        {
            return Value;
        }
        public bool Equals(StringElement value)
        {
            // An ordinal, case-sensitive comparison of the two Value strings, and null gives
            // false. This overload is picked whenever the argument's static type is a
            // StringElement, as in InitializeData's ID matching.
            return value != null ? Value.Equals(value.Value) : false;
        }
        public override bool Equals(object obj)
        {
            // A string argument is compared with Value. Any other object, including a
            // StringElement passed as object, falls back to reference equality, so a.Equals(b) and
            // a.Equals((object)b) can differ.
            if (obj is string s)
                return Value.Equals(obj.ToString());
            return base.Equals(obj);
        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            // Same hash-code ordering as Package.CompareTo: null sorts first, and elements with
            // equal text may still compare as non-zero.
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        public override int GetHashCode()
        {
            // Returns the default identity hash, so two elements with the same Value get different
            // hashes, and a hash-based collection keeps both.
            return base.GetHashCode();
        }
        #endregion
    }
    public class Utf8StringWriter : System.IO.StringWriter
    {
        /// <summary>
        /// Only the reported Encoding changes; this is what ExportXmlString relies on to get utf-8
        /// in the XML declaration.
        /// </summary>
        public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
    }
    /// <summary>
    /// A closed interval: every Includes check counts both ends as inside.
    /// </summary>
    public class DateRange : IRange<DateTime>
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public DateRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }
        /// <summary>
        /// A missing or empty start becomes DateTime.MinValue, leaving the range open toward the
        /// past. A missing or empty end becomes DateTime.Now at construction time, so the end does
        /// not move forward afterwards.
        /// </summary>
        public DateRange(DateTimeElement start, DateTimeElement end)
        {
            if (start.IsNotNull() && start.HasValue)
                Start = start.DateValue;
            else
                Start = DateTime.MinValue;

            if (end.IsNotNull() && end.HasValue)
                End = end.DateValue;
            else
                End = DateTime.Now;
        }
        public bool Includes(int value)
        {
            // Compares calendar years only: for 2019-03-01 to 2021-08-31, Includes(2019) and
            // Includes(2021) are true and Includes(2022) is false, whatever the days.
            return Start.Year <= value && value <= End.Year;
        }
        public bool Includes(DateTime value)
        {
            return Start <= value && value <= End;
        }
        public bool Includes(IRange<DateTime> range)
        {
            // True only when the other range lies wholly inside this one, and equal ranges count
            // as included.
            return Start <= range.Start && range.End <= End;
        }
    }
    /// <summary>
    /// One chapter entry. DivisionSymbol ties it to a division by symbol text, but nothing here
    /// resolves that link.
    /// </summary>
    public class Chapter : IComparable
    {
        [XmlElement("ID")]
        public StringElement Id { get; set; }

        [XmlElement("ConstID")]
        public StringElement ConstId { get; set; }

        [XmlElement("Symbol")]
        public StringElement Symbol { get; set; }

        [XmlElement("Tekst")]
        public StringElement Text { get; set; }

        [XmlElement("Uwagi")]
        public StringElement Annotations { get; set; }

        [XmlElement("Wersja")]
        public IntElement Version { get; set; }

        [XmlElement("DataOd")]
        public DateTimeElement DateFrom { get; set; }

        [XmlElement("DataDo")]
        public DateTimeElement DateTo { get; set; }

        [XmlElement("SymbolDzialu")]
        public StringElement DivisionSymbol { get; set; }

        [XmlElement("RozporzadzenieID")]
        public StringElement RegulationId { get; set; }

        [XmlElement("Atrybut")]
        public IntElement Attribute { get; set; }

        [XmlElement("AtrybutWystepujeWTypieJednostki")]
        public IntElement AttributeInUnitType { get; set; }


        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
        public ClassificationUnitItem GetClassificationUnitItem()
        {
            // Reads DateFrom, DateTo, Symbol, Text, Version and Id without null checks, so each
            // element must be present. InitializeData supplies only a missing DateTo; DateFrom
            // must come from the XML. Chapters always get ElementType.None and an empty TypeId.
            return new ClassificationUnitItem()
            {
                BudgedUnitName = Enums.BudgedUnitName.Chapter,
                DateFrom = DateFrom.DateValue,
                DateTo = DateTo.DateValue,
                ElementType = ElementType.None,
                Symbol = Symbol.Value,
                Text = Text.Value,
                TypeId = string.Empty,
                Version = Version.IntValue,
                Id = Id.Value
            };
        }
    }

    public class Chapters : IComparable
    {
        /// <summary>
        /// The typeof argument makes the serializer put only Chapter objects here; anything else
        /// reaches this array only when code assigns it.
        /// </summary>
        [XmlElement("Rozdzial", typeof(Chapter))]
        public object[] Items
        {
            get; set;
        }
        [XmlIgnore]
        public Chapter[] ChapterItems
        {
            get
            {
                if (Items.IsNotNull())
                {
                    // Filters by simple type name and builds a new array on every call. The
                    // elements are the same objects as in Items, so changes made through them,
                    // such as InitializeData's DateTo fill, persist. Returns null when Items is
                    // null.
                    return Items.Where(x => x.GetType().Name.Equals(typeof(Chapter).Name)).Cast<Chapter>().ToArray();
                }
                return null;
            }
        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }
    /// <summary>
    /// A top-level division entry, with the same fields as Chapter apart from DivisionSymbol.
    /// </summary>
    public class Division : IComparable
    {
        [XmlElement("ID")]
        public StringElement Id { get; set; }

        [XmlElement("ConstID")]
        public StringElement ConstId { get; set; }

        [XmlElement("Symbol")]
        public StringElement Symbol { get; set; }

        [XmlElement("Tekst")]
        public StringElement Text { get; set; }

        [XmlElement("Uwagi")]
        public StringElement Annotations { get; set; }

        [XmlElement("Wersja")]
        public IntElement Version { get; set; }

        [XmlElement("DataOd")]
        public DateTimeElement DateFrom { get; set; }

        [XmlElement("DataDo")]
        public DateTimeElement DateTo { get; set; }

        [XmlElement("RozporzadzenieID")]
        public StringElement RegulationId { get; set; }

        [XmlElement("Atrybut")]
        public IntElement Attribute { get; set; }

        [XmlElement("AtrybutWystepujeWTypieJednostki")]
        public IntElement AttributeInUnitType { get; set; }

        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
        public ClassificationUnitItem GetClassificationUnitItem()
        {
            // The same mapping as Chapter's, labelled BudgedUnitName.Div, with the same need for
            // non-null elements.
            return new ClassificationUnitItem()
            {
                BudgedUnitName = Enums.BudgedUnitName.Div,
                DateFrom = DateFrom.DateValue,
                DateTo = DateTo.DateValue,
                ElementType = ElementType.None,
                Symbol = Symbol.Value,
                Text = Text.Value,
                TypeId = string.Empty,
                Version = Version.IntValue,
                Id = Id.Value
            };
        }
    }

    public class Divisions : IComparable
    {
        /// <summary>
        /// The element name contains a non-ASCII letter, and the XML must spell it exactly, because
        /// XmlSerializer matches element names ordinally.
        /// </summary>
        [XmlElement("Dział", typeof(Division))]
        public object[] Items
        {
            get; set;
        }
        [XmlIgnore]
        public Division[] DivisionItems
        {
            get
            {
                if (Items.IsNotNull())
                {
                    return Items.Where(x => x.GetType().Name.Equals(typeof(Division).Name)).Cast<Division>().ToArray();
                }
                return null;
            }
        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }
    public class Paragraph : IComparable
    {
        [XmlElement("ID")]
        public StringElement Id { get; set; }

        [XmlElement("ConstID")]
        public StringElement ConstId { get; set; }

        [XmlElement("Symbol")]
        public StringElement Symbol { get; set; }

        [XmlElement("Tekst")]
        public StringElement Text { get; set; }

        [XmlElement("Uwagi")]
        public StringElement Annotations { get; set; }

        [XmlElement("Wersja")]
        public IntElement Version { get; set; }

        [XmlElement("DataOd")]
        public DateTimeElement DateFrom { get; set; }

        [XmlElement("DataDo")]
        public DateTimeElement DateTo { get; set; }

        [XmlElement("RozporzadzenieID")]
        public StringElement RegulationId { get; set; }

        [XmlElement("Atrybut")]
        public IntElement Attribute { get; set; }

        [XmlElement("AtrybutWystepujeWTypieJednostki")]
        public IntElement AttributeInUnitType { get; set; }

        [XmlElement("TypID")]
        public StringElement TypeId { get; set; }

        [XmlElement("AtrybutKategoria")]
        public IntElement AttributeCategory { get; set; }

        [XmlIgnore]
        public ElementType ElementType => TypeId.IsNotNull() && TypeId.HasValue ? TypeId.Value.GetEnumByCategory<ElementType>() : ElementType.None;


        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion

        public ClassificationUnitItem GetClassificationUnitItem()
        {
            // Unlike Chapter and Division, this carries the paragraph's ElementType and TypeId
            // text. TypeId must be non-null here even though the ElementType property tolerates
            // null.
            return new ClassificationUnitItem()
            {
                BudgedUnitName = Enums.BudgedUnitName.Paragraph,
                DateFrom = DateFrom.DateValue,
                DateTo = DateTo.DateValue,
                ElementType = ElementType,
                Symbol = Symbol.Value,
                Text = Text.Value,
                TypeId = TypeId.Value,
                Version = Version.IntValue,
                Id = Id.Value
            };
        }
    }

    /// <summary>
    /// Here Version is a plain StringElement, not an IntElement, so it has no IntValue; these items
    /// are reachable only through ParagraphFinancingItems.
    /// </summary>
    public class ParagraphFinancing : IComparable
    {
        [XmlElement("ID")]
        public StringElement Id { get; set; }

        [XmlElement("Symbol")]
        public StringElement Symbol { get; set; }

        [XmlElement("Tekst")]
        public StringElement Text { get; set; }

        [XmlElement("Uwagi")]
        public StringElement Annotations { get; set; }

        [XmlElement("Wersja")]
        public StringElement Version { get; set; }

        [XmlElement("DataOd")]
        public DateTimeElement DateFrom { get; set; }

        [XmlElement("DataDo")]
        public DateTimeElement DateTo { get; set; }

        [XmlElement("RozporzadzenieID")]
        public StringElement RegulationId { get; set; }

        [XmlElement("Atrybut")]
        public IntElement Attribute { get; set; }

        [XmlElement("AtrybutWystepujeWTypieJednostki")]
        public IntElement AttributeInUnitType { get; set; }

        [XmlElement("TypID")]
        public StringElement TypeId { get; set; }

        [XmlElement("WartoscBitowa")]
        public IntElement BinaryValue { get; set; }

        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// A paragraph group. Parent and Paragraphs are marked XmlIgnore, filled only by
    /// Package.InitializeData, and left out by the export methods.
    /// </summary>
    public class ParagraphGroup : IComparable
    {
        [XmlElement("ID")]
        public StringElement Id { get; set; }

        [XmlElement("ConstID")]
        public StringElement ConstId { get; set; }

        [XmlElement("Symbol")]
        public StringElement Symbol { get; set; }

        [XmlElement("Tekst")]
        public StringElement Text { get; set; }

        [XmlElement("Uwagi")]
        public StringElement Annotations { get; set; }

        [XmlElement("Wersja")]
        public IntElement Version { get; set; }

        [XmlElement("DataOd")]
        public DateTimeElement DateFrom { get; set; }

        [XmlElement("DataDo")]
        public DateTimeElement DateTo { get; set; }

        [XmlElement("RozporzadzenieID")]
        public StringElement RegulationId { get; set; }

        [XmlElement("Atrybut")]
        public IntElement Attribute { get; set; }

        [XmlElement("AtrybutWystepujeWTypieJednostki")]
        public IntElement AttributeInUnitType { get; set; }

        [XmlElement("RodzajID")]
        public StringElement KindId { get; set; }

        [XmlElement("TypID")]
        public StringElement TypeId { get; set; }

        /// <summary>
        /// Holds the ID text of another group; InitializeData resolves it into Parent.
        /// </summary>
        [XmlElement("NadrzednaID")]
        public StringElement ParentId { get; set; }

        [XmlIgnore]
        public ParagraphGroup Parent { get; set; }
        [XmlIgnore]
        public List<Paragraph4> Paragraphs { get; }

        [XmlIgnore]
        public ElementType ElementType => TypeId.IsNotNull() && TypeId.HasValue ? TypeId.Value.GetEnumByCategory<ElementType>() : ElementType.None;

        public ParagraphGroup()
        {
            Paragraphs = new List<Paragraph4>();
        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
        public ClassificationUnitItem GetClassificationUnitItem()
        {
            // Labels the group with BudgedUnitName.Paragraph, the same value Paragraph uses, and
            // needs the same non-null elements.
            return new ClassificationUnitItem()
            {
                BudgedUnitName = Enums.BudgedUnitName.Paragraph,
                DateFrom = DateFrom.DateValue,
                DateTo = DateTo.DateValue,
                ElementType = ElementType,
                Symbol = Symbol.Value,
                Text = Text.Value,
                TypeId = TypeId.Value,
                Version = Version.IntValue,
                Id = Id.Value
            };
        }
    }

    /// <summary>
    /// Pairs a paragraph with the digit list decoded from the group link row that placed it;
    /// InitializeData builds these.
    /// </summary>
    public class Paragraph4 : IComparable
    {
        public Paragraph Paragraph { get; }
        public List<int> Attribute4P { get; }

        public Paragraph4(Paragraph p, List<int> a)
        {
            Paragraph = p;
            Attribute4P = a;
        }

        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    /// <summary>
    /// A link row joining a paragraph ID to a group ID, with the Attribute4P bit mask that
    /// GetParagraph4 decodes.
    /// </summary>
    public class ParagraphInGroup : IComparable
    {
        [XmlElement("ID")]
        public StringElement Id { get; set; }

        [XmlElement("ParagrafID")]
        public StringElement ParagraphId { get; set; }

        [XmlElement("GrupaID")]
        public StringElement GroupId { get; set; }

        [XmlElement("Atrybut4P")]
        public IntElement Attribute4P { get; set; }

        /// <summary>
        /// 4P=0x3FF Paragraf 0-9  - Jest w Budżecie Paragraf (ParPar)
        /// </summary>
        public List<int> GetParagraph4()
        {
            List<int> list = new List<int>();
            if (Attribute4P.IsNotNull() && Attribute4P.HasValue)
            {
                // For values below 1024, the mask is written in binary, padded to ten characters,
                // and read left to right against the digits 9 down to 0. For example, 5 gives
                // "101", padded to "0000000101"; the ones at positions 7 and 9 match '2' and '0',
                // giving [2, 0]. 0x3FF gives all ten digits, and a missing or empty mask gives an
                // empty list.
                string arg10mask = Convert.ToString(Attribute4P.IntValue, 2);
                if (arg10mask.Length < "9876543210".Length)
                {
                    // Padding only adds leading zeros so that position 0 lines up with digit 9; a
                    // longer string is not shortened.
                    arg10mask = arg10mask.PadLeft("9876543210".Length, '0');
                }
                int num = 0;
                foreach (char c in "9876543210")
                {
                    if (arg10mask[num] == '1')
                    {
                        // The matched digit character itself becomes the number, so the list
                        // always comes out in descending order.
                        list.Add(c.ToString().ToInt());
                    }
                    num++;
                }
            }
            return list;
        }

        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    public class Paragraphs : IComparable
    {
        [XmlElement("Paragraf", typeof(Paragraph))]
        public object[] Items
        {
            get; set;
        }
        [XmlIgnore]
        public Paragraph[] ParagraphItems
        {
            get
            {
                // Like ChapterItems: a new array of the same Paragraph objects on each call, or
                // null when Items is null.
                if (Items.IsNotNull())
                {
                    return Items.Where(x => x.GetType().Name.Equals(typeof(Paragraph).Name)).Cast<Paragraph>().ToArray();
                }
                return null;
            }
        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    public class ParagraphsFinancing : IComparable
    {
        [XmlElement("FinansowanieParagrafu", typeof(ParagraphFinancing))]
        public object[] Items
        {
            get; set;
        }
        [XmlIgnore]
        public ParagraphFinancing[] ParagraphFinancingItems
        {
            get
            {
                if (Items.IsNotNull())
                {
                    return Items.Where(x => x.GetType().Name.Equals(typeof(ParagraphFinancing).Name)).Cast<ParagraphFinancing>().ToArray();
                }
                return null;
            }
        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }

    public class ParagraphsGroups : IComparable
    {
        [XmlElement("GrupaParagrafu", typeof(ParagraphGroup))]
        public object[] Items
        {
            get; set;
        }
        [XmlIgnore]
        public ParagraphGroup[] ParagraphGroupItems
        {
            get
            {
                if (Items.IsNotNull())
                {
                    // InitializeData calls this repeatedly, and each call builds a new array
                    // holding the same group objects.
                    return Items.Where(x => x.GetType().Name.Equals(typeof(ParagraphGroup).Name)).Cast<ParagraphGroup>().ToArray();
                }
                return null;
            }

        }
        #region IComparable
        /// <summary>IComparable<T>, IComparable</summary>
        public int CompareTo(Object obj)
        {
            if (obj.IsNull())
                return 1;

            return GetHashCode().CompareTo(obj.GetHashCode());
        }
        #endregion
    }
}
