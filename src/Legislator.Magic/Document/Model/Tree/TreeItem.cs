/*
 * Models one node of a legal-act tree built from WordprocessingML. Each TreeItem wraps a
 * paragraph, table or section element, works out which legal-act unit it is, and is itself the
 * list of its children. The constructor that takes an element runs RecognizeWordml, which records
 * type, w:nr and w:id, resolves the style through the controller's Styles, then reads the text to
 * choose unit, number, quotation kind and any style-mismatch error. SetLegalActUnitXml then builds
 * the output element, handing content conversion to per-type element controllers.
 */
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using CommonShared.Model;
using Legislator.Attributes;
using Legislator.Attributes.Enumerations;
using Solmeren.Common.Attributes;
using Legislator.Common;
using Legislator.Common.Extensions;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Magic.Document.Model.Controllers;
using QuotationKind = Legislator.Magic.Document.Model.Enumerations.QuotationKind;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Tree
{
    public class TreeItem : IList<TreeItem>
    {
        #region [ Properties ]

        #region [ Unit ]

        /// <summary>
        /// Starts as a generated id; SetId replaces it with the element's w:id when that value is
        /// non-empty. It is written out as the id attribute.
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// Set from the unit's number group found in the text, or from the count passed to
        /// GetQuotationElement; it stays null when neither applies.
        /// </summary>
        public String Number { get; set; }

        /// <summary>
        /// Holds every match group the unit's number pattern found in Text. It is null until
        /// SetUnitAndNumber(unit) runs, and each entry becomes an attribute in SetLegalActUnitXml.
        /// </summary>
        public IList<NumberPatternResult> NumberPatternResults { get; private set; }

        public String Prefix { get; private set; }

        public String Postfix { get; private set; }

        #endregion [ Unit ]

        public Int32 ParagraphNo { get; set; }

        /// <summary>
        /// Only paragraphs get Text, through SetText; other element types leave it null.
        /// </summary>
        public String Text { get; private set; }

        public DocumentElementType WordmlType { get; set; }

        public IList<TreeItem> Items { get; private set; }

        public Styles.StyleConfiguration Style { get; set; }

        public LegalActUnit Unit { get; set; }

        /// <summary>
        /// Empty string rather than null when Style is unset; used as the word-style attribute of a
        /// preamble.
        /// </summary>
        public String StyleId { get { return Style.IsNotNull() ? Style.Id : string.Empty; } }

        public DateTime EffectiveDate { get; set; }

        public XElement WordmlElementXml { get; set; }

        public TreeItem Parent { get; set; }

        public QuotationKind QuotationKind { get; set; }

        /// <summary>
        /// Looks this node up in Parent by IndexOf; null when there is no Parent or this is the
        /// first child.
        /// </summary>
        public TreeItem Previous
        {
            get
            {
                if (this.Parent.IsNotNull())
                {
                    var index = this.Parent.IndexOf(this);
                    if (index > 0)
                    {
                        return this.Parent[index - 1];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Null when there is no Parent or this is the last child. Each call does a linear search
        /// through the siblings.
        /// </summary>
        public TreeItem Next
        {
            get
            {
                if (this.Parent.IsNotNull())
                {
                    var index = this.Parent.IndexOf(this);
                    if (index < this.Parent.Count - 1)
                    {
                        return this.Parent[index + 1];
                    }
                }
                return null;
            }
        }

        public Int32 Count
        {
            get
            {
                return this.Items.Count;
            }
        }

        public Boolean IsReadOnly
        {
            get
            {
                return this.Items.IsReadOnly;
            }
        }

        #region [ Error ]

        public String ErrorMessage { get; set; }

        #endregion [ Error ]

        #endregion [ Properties ]

        #region [ Methods ]

        /// <summary>
        /// Turns this node into a quotation container and returns the same instance, not a copy.
        /// Example: quotationCount 2 gives Number "2", Unit Quotation and the first quoted item's
        /// ParagraphNo. QuotationKind becomes Simple only for a quotation nested inside another;
        /// otherwise it keeps its earlier value. firstItemInQuotation must not be null.
        /// </summary>
        public TreeItem GetQuotationElement(Int32 quotationCount, TreeItem firstItemInQuotation, Boolean isInsideAnotherQuotation = false)
        {
            Number = quotationCount.ToString();
            Unit = LegalActUnit.Quotation;
            ParagraphNo = firstItemInQuotation.ParagraphNo;
            WordmlType = DocumentElementType.Paragraph;

            if (isInsideAnotherQuotation)
            {
                QuotationKind = QuotationKind.Simple;
            }

            return this;
        }

        #endregion [ Methods ]

        #region [ Error ]

        /// <summary>
        /// True when ErrorMessage holds non-whitespace text, such as the wrong-style message
        /// SetUnitAndNumber writes.
        /// </summary>
        public Boolean HasError
        {
            get
            {
                return ErrorMessage.IsNotNullOrWhiteSpace();
            }
        }

        #endregion [ Error ]

        #region [ IList<TreeItem> implementation ]

        public TreeItem this[Int32 index]
        {
            get
            {
                return this.Items[index];
            }
            set
            {
                this.Items[index] = value;
            }
        }

        #endregion [ IList<TreeItem> implementation ]

        #region [ Xml ]

        /// <summary>
        /// Output element built by SetLegalActUnitXml. It is null until that runs, and is left
        /// unchanged for a paragraph unit that has no element name.
        /// </summary>
        public XElement Xml { get; private set; }

        #endregion [ Xml ]

        #region [ Controllers ]

        /// <summary>
        /// Supplies the style list for SetStyle and is passed to every element controller in
        /// GetWordmlContentToXml. It is null for nodes made with the parameterless constructor, and
        /// SetStyle needs it for paragraphs.
        /// </summary>
        public BaseWordmlController WordmlController { get; private set; }

        #endregion [ Controllers ]

        #region [ Constructors ]

        /// <summary>
        /// Items starts as an empty List, so the IList members work even on a node with no element.
        /// </summary>
        public TreeItem()
        {
            Id = string.Empty.GenerateId();
            this.Items = new List<TreeItem>();
        }

        public TreeItem(BaseWordmlController wordmlController)
            : this()
        {
            this.WordmlController = wordmlController;
        }

        public TreeItem(XElement wordml, BaseWordmlController wordmlController)
            : this(wordmlController)
        {
            // Recognition runs here, so a node built this way already has its type, style, unit
            // and number.
            RecognizeWordml(wordml);
        }

        #endregion [ Constructors ]

        #region [ Methods ]

        #region [ WORDML related ]

        /// <summary>
        /// Recognize wordml element and sets several properties.
        /// </summary>
        /// <param name="wordml"></param>
        public void RecognizeWordml(XElement wordml)
        {
            // A null element changes nothing, and the node keeps its generated Id.
            if (wordml.IsNotNull())
            {
                // Basic operaitons.
                SetWordml(wordml);
                // Order matters here. Every later step reads WordmlElementXml, and SetParagraphNo,
                // SetStyle and SetUnitAndNumber branch on WordmlType. SetUnitAndNumber also needs
                // the Style that SetStyle resolves.
                SetDocumentElementType();
                SetParagraphNo();
                SetId();

                // Detail operations.
                SetStyle();
                SetUnitAndNumber();
            }
        }

        private void SetText()
        {
            // Works on a clone, so the removals and tab replacement below never alter the element
            // kept in WordmlElementXml, which is converted to output later.
            var clone = this.WordmlElementXml.Clone();
            var se = clone.Elements().Where(x => x.Descendants(W("rStyle")).Count() > 0); // Usunięcie zawartości znacznika , np. "Ⅰ".
            if (se.IsNotNull() && se.Count() > 0)
            {
                // A child is removed when the first rStyle below it has the style id
                // "IGindeksgrny", so that content is left out of Text. An rStyle without w:val
                // makes Value throw.
                se.Where(x => x.Descendants(W("rStyle")).First().Attribute(W("val")).Value == "IGindeksgrny").Remove();
            }

            var xtabs = clone.Descendants(W("tab")).ToArray(); // Podmiana znaków tabulacji, ponieważ w XElement.Value nie są uwzględniane.
            if (xtabs.Length > 0)
            {
                foreach (var xtab in xtabs)
                {
                    // Each tab becomes a tab character, as in Word's text, because XElement.Value ignores w:tab.
                    xtab.ReplaceWith(new XElement(W("t"), new XText("\t")));
                }
            }

            // Uwzględnienie tylko zawartości do pierwszego, włącznie "br", ponieważ w zawartosc paragrafu znajdują się numery grafiki i podobne.
            var text = String.Empty;
            // Concatenates child values in order and stops at the first child that HasElement
            // reports as having a br, but only once some text has been collected. That child's own
            // value is not added. A br while text is still empty does not stop the loop.
            foreach (var item in clone.Elements())
            {
                if (item.HasElement("br") && text.IsNotNullOrEmpty())
                {
                    break;
                }
                text += item.Value;
            }
            // Removes every low double quote mark, wherever it appears, and then trims leading
            // whitespace only. Example: "„ Art. 5." becomes "Art. 5.".
            Text = text.Replace("„", string.Empty).TrimStart();
        }

        /// <summary>
        /// Chooses Unit for the node. For paragraphs it also fills Text, Number, Prefix, Postfix,
        /// QuotationKind and possibly ErrorMessage. Tables and sections get a fixed unit, and any
        /// other WordmlType leaves Unit unchanged.
        /// </summary>
        private void SetUnitAndNumber()
        {
            switch (WordmlType)
            {
                case DocumentElementType.Paragraph:

                    var ok = false;
                    SetText();
                    // With no resolved style the paragraph becomes a plain Paragraph and skips
                    // both quotation detection and the style check.
                    if (Style.IsNull())
                    {
                        Unit = LegalActUnit.Paragraph;
                        break;
                    }

                    var possibleOccurrences = this.Style.GetPossibleOccurrences();
                    // A style allowed for exactly one unit, and that unit having no number
                    // pattern, is accepted without looking at the text.
                    if (possibleOccurrences.Count == 1 && possibleOccurrences.First().GetNumberPattern().Count == 0)
                    {
                        SetUnitAndNumber(possibleOccurrences.First());
                        ok = true;
                    }
                    else if (possibleOccurrences.Count > 0)
                    {
                        // Otherwise the first unit, in the style's list order, whose IsAs accepts
                        // Text wins. Reordering PossibleOccurrences can therefore change the
                        // result.
                        foreach (var item in possibleOccurrences)
                        {
                            if (item.IsAs(Text))
                            {
                                SetUnitAndNumber(item);
                                ok = true;
                                break;
                            }
                        }
                    }

                    // Runs whether or not a unit matched, so an unmatched paragraph can still be
                    // marked as quoted.
                    SetQuotationKind();

                    if (ok == false)
                    {
                        // This one style name falls back to Letter with no error message.
                        if (Style.Name == "Z_LIT/UST(§) – zm. ust. (§) literą")
                        {
                            Unit = LegalActUnit.Letter;
                            break;
                        }

                        // Any other unmatched paragraph becomes Paragraph, and an error is
                        // recorded unless the style lists Paragraph itself. Example: a style whose
                        // units' patterns all reject the text ends with Unit Paragraph and
                        // HasError true. A style with an empty list also ends here with an error.
                        Unit = LegalActUnit.Paragraph;
                        if (possibleOccurrences.Contains(LegalActUnit.Paragraph) == false)
                        {
                            ErrorMessage = "Przypisano niewłaściwy styl '{0}', do tego akapitu!".FormatString(Style.Name);
                        }
                    }
                    break;
                case DocumentElementType.Table:
                    Unit = LegalActUnit.Table;
                    break;
                case DocumentElementType.Section:
                    Unit = LegalActUnit.WordSection;
                    break;
            }
        }

        /// <summary>
        /// Judges quotation kind by the start of the style name: "Z/" or "Z_" gives Simple, "ZZ"
        /// gives Multi, and any other name leaves QuotationKind as it was. A name starting "ZZ"
        /// fails the first test because its second character is neither "/" nor "_".
        /// </summary>
        private void SetQuotationKind()
        {
            if(Style.IsNotNull())
            {

                if ("^(Z\\/|Z_)".IsMatch(Style.Name))
                {
                    QuotationKind = QuotationKind.Simple;
                }
                else if ("^(ZZ)".IsMatch(Style.Name))
                {
                    QuotationKind = QuotationKind.Multi;
                }
            }
        }

        /// <summary>
        /// Number comes only from the result whose group name equals the unit's number group. The
        /// other groups stay in NumberPatternResults and later become attributes. If that group did
        /// not match, Number keeps its earlier value. Prefix and Postfix come from the unit alone,
        /// whether or not the text matched.
        /// </summary>
        private void SetUnitAndNumber(LegalActUnit unit)
        {
            Unit = unit;
            NumberPatternResults = unit.GetNumberPatternResults(this.Text);
            if (NumberPatternResults.Count > 0)
            {
                var number = NumberPatternResults.Where(x => x.GroupName == unit.GetNumberPatternGoupName()).FirstOrDefault();
                if (number.IsNotNull())
                {
                    this.Number = number.Value;
                }
            }
            Prefix = unit.GetNumberPrefix();
            Postfix = unit.GetNumberPostfix();
        }

        /// <summary>
        /// Every element, whatever its type, must carry w:nr. When the attribute is absent,
        /// Attribute returns null and reading Value throws NullReferenceException.
        /// </summary>
        private void SetParagraphNo()
        {
            if (this.WordmlType == DocumentElementType.Paragraph)
            {
                ParagraphNo = WordmlElementXml.Attribute(W(OfficeConsts.ELEMENT_NR)).Value.ToInt();
            }
            else
            {
                ParagraphNo = WordmlElementXml.Attribute(W(OfficeConsts.ELEMENT_NR)).Value.ToInt();
            }
        }

        /// <summary>
        /// w:id must be present too, but an empty value keeps the generated Id.
        /// </summary>
        private void SetId()
        {
            var id = WordmlElementXml.Attribute(W("id")).Value;
            if (id.IsNotNullOrEmpty())
            {
                Id = id;
            }
        }

        private void SetStyle()
        {
            switch (this.WordmlType)
            {
                case DocumentElementType.Paragraph:
                    var pPr = WordmlElementXml.Element(W("pPr"));
                    if (pPr.IsNotNull())
                    {
                        var pStyle = pPr.Element(W("pStyle"));
                        if (pStyle.IsNotNull())
                        {
                            var styleId = pStyle.Attribute(W("val")).Value;
                            if (styleId.IsNotNullOrEmpty())
                            {
                                Style = this.WordmlController.Styles.Where(x => x.Id == styleId).FirstOrDefault();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the word ml element.
        /// </summary>
        /// <param name="element">The element.</param>
        private void SetWordml(XElement element)
        {
            WordmlElementXml = element;
        }

        /// <summary>
        /// Sets the type of the xml document element.
        /// </summary>
        private void SetDocumentElementType()
        {
            // Only the local name is compared, so the element's namespace is not checked. An
            // element matching none of the three keeps its earlier WordmlType, and the later steps
            // act on that value.
            if (WordmlElementXml.Name.LocalName == DocumentElementType.Paragraph.GetElementName())
            {
                WordmlType = DocumentElementType.Paragraph;
            }
            else if (WordmlElementXml.Name.LocalName == DocumentElementType.Table.GetElementName())
            {
                WordmlType = DocumentElementType.Table;
            }
            else if (WordmlElementXml.Name.LocalName == DocumentElementType.Section.GetElementName())
            {
                WordmlType = DocumentElementType.Section;
            }
        }

        private XName W(string localName)
        {
            return OfficeConsts.W(localName);
        }
        #endregion [ WORDML related ]

        #region [ IList<TreeItem> implementation ]

        /// <summary>
        /// All IList members forward to Items. None of them sets or clears a child's Parent, so
        /// whoever builds the tree must set Parent for Previous and Next to work.
        /// </summary>
        public Int32 IndexOf(TreeItem item)
        {
            return this.Items.IndexOf(item);
        }

        public void Insert(Int32 index, TreeItem item)
        {
            this.Items.Insert(index, item);
        }

        public void RemoveAt(Int32 index)
        {
            this.Items.RemoveAt(index);
        }

        public void Add(TreeItem item)
        {
            this.Items.Add(item);
        }

        public void Clear()
        {
            this.Items.Clear();
        }

        public Boolean Contains(TreeItem item)
        {
            return this.Items.Contains(item);
        }

        public void CopyTo(TreeItem[] array, Int32 arrayIndex)
        {
            this.Items.CopyTo(array, arrayIndex);
        }

        public Boolean Remove(TreeItem item)
        {
            return this.Items.Remove(item);
        }

        public IEnumerator<TreeItem> GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        #endregion [ IList<TreeItem> implementation ]

        #region [ Xml ]

        /// <summary>
        /// Call after recognition or GetQuotationElement has set WordmlType, Unit and the number
        /// data; each call replaces Xml.
        /// </summary>
        public void SetLegalActUnitXml()
        {
            // The root of the act (and consolidated text) gets a fixed frame element and no content;
            // the act's header names it later by the kind of act.
            if (WordmlType == DocumentElementType.Root || WordmlType == DocumentElementType.ConsolidationText)
            {
                Xml = new XElement(N(LegalActType.tekst_ujednolicony.GetElementName()),
                    new XAttribute("id", Id),
                    new XAttribute("nie-renderuj-numerow-jednostek", "tak"),
                    new XAttribute("uchylony", "nie"),
                    new XAttribute("status", "projekt"),
                    new XAttribute("widoczny", "tak"));
                return;
            }

            switch (WordmlType)
            {
                case DocumentElementType.Paragraph:
                    var unitXml = Unit.GetElementName();
                    var strKindOfLevel = Unit.GetLevel();

                    // A unit without an element name produces no Xml and leaves the property as it
                    // was.
                    if (unitXml.IsNotNullOrEmpty())
                    {
                        // cytowany is "tak" for both Simple and Multi quotations.
                        Xml = new XElement(N(unitXml),
                            new XAttribute("id", Id),
                            new XAttribute("nr-akapitu", ParagraphNo),
                            new XAttribute("level", strKindOfLevel),
                            new XAttribute("cytowany", QuotationKind != QuotationKind.None ? "tak" : "nie"));
                        if (QuotationKind == QuotationKind.Multi)
                        {
                            // To jest cytowany akapit w cytowaniu.
                            Xml.Add(new XAttribute("cytowany-w-cytowaniu", "tak"));
                        }

                        if (Unit == LegalActUnit.Preamble)
                        {
                            Xml.SetAttributeValue(XName.Get("word-style"), StyleId);
                        }

                        // Each number group becomes an attribute named after the group. A group
                        // name that repeats another group or an attribute already added makes
                        // XElement throw on the duplicate.
                        if (NumberPatternResults.IsNotNull())
                        {
                            foreach (var item in NumberPatternResults)
                            {
                                Xml.Add(new XAttribute(item.GroupName, item.Value));
                            }
                        }

                        // Only plain Paragraph units get an alignment attribute.
                        if (Unit == LegalActUnit.Paragraph)
                        {
                            var align = GetParagraphAlign();
                            Xml.Add(new XAttribute("wyrownanie", align));
                        }

                        // A quotation container gets only its nr attribute, from the count passed
                        // to GetQuotationElement, and no converted content.
                        if (Unit != LegalActUnit.Quotation)
                        {
                            Xml.Add(GetWordmlContentToXml());
                        }
                        else
                        {
                            Xml.Add(new XAttribute("nr", Number));
                        }
                    }
                    break;
                case DocumentElementType.Table:
                    // For tables and sections the output is the first element the controller
                    // returns, with no wrapping unit element.
                    Xml = GetWordmlContentToXml().FirstElement();
                    break;
                case DocumentElementType.Section:
                    Xml = GetWordmlContentToXml().FirstElement();
                    break;
            }
        }

        /// <summary>
        /// Maps w:jc to an alignment word: "center" gives "wysrodkowane", and "both" gives
        /// "wyjustowane". A missing pPr or jc, or any value not listed, also gives "wyjustowane".
        /// </summary>
        private String GetParagraphAlign()
        {
            var pPr = WordmlElementXml.Element(W("pPr"));
            if (pPr.IsNotNull())
            {
                var jc = pPr.Element(W("jc"));
                if (jc.IsNotNull())
                {
                    switch (jc.Attribute(W("val")).Value)
                    {
                        case "start":
                        case "left":
                            return "do-lewej";
                        case "distribute":
                        case "both":
                            return "wyjustowane";
                        case "end":
                        case "right":
                            return "do-prawej";
                        case "center":
                            return "wysrodkowane";
                    }
                }
            }
            return "wyjustowane";
        }

        /// <summary>
        /// A new element controller is created for each call and disposed as soon as GetXml
        /// returns. Element types other than the three listed return null.
        /// </summary>
        private XNode[] GetWordmlContentToXml()
        {
            switch (WordmlType)
            {
                case DocumentElementType.Paragraph:
                    using (var wordmlController = new Controllers.WordmlElementControllers.WordmlParagraphElementController(this.WordmlElementXml, this.WordmlController))
                    {
                        return wordmlController.GetXml();
                    }
                case DocumentElementType.Table:
                    using (var wordmlController = new Controllers.WordmlElementControllers.WordmlTableElementController(this.WordmlElementXml, this.WordmlController))
                    {
                        return wordmlController.GetXml();
                    }
                case DocumentElementType.Section:
                    using (var wordmlController = new Controllers.WordmlElementControllers.WordmlSectionElementController(this.WordmlElementXml, this.WordmlController))
                    {
                        return wordmlController.GetXml();
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Output element names come from EdapConsts.N, while input names go through W.
        /// </summary>
        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
        #endregion [ Xml ]

        #endregion [ Methods ]
    }
}
