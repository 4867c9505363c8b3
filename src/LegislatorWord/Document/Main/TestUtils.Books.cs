/*
 * Builds and registers three structure elements on a DocumentGroup. Each method creates one
 * StructureElement and sets its matching regular expressions, XML mapping, numbering, layout, the
 * ordered list of elements allowed to follow it, and the ranges used to show it in the document
 * and in the tree. It then hands the finished element to docType.AddStructureElement as its last
 * step. The methods share no state beyond the docType passed in. Elements refer to each other only
 * by symbol strings such as "ksiega_tytul" and "ksiega", so those strings must match the symbols
 * that are registered.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.Condition;
using static LegislatorWord.DocTree.Logic.NextElement;
using static LegislatorWord.DocTree.Logic.Paragraph.ParagraphElementType;
using static LegislatorWord.DocTree.Logic.Paragraph.RangeFormat;
using static LegislatorWord.DocTree.Logic.Paragraph.TextType_Indent;
using static LegislatorWord.DocTree.Logic.StructureElement;
using static LegislatorWord.DocTree.Logic.XmlConfig;
using static LegislatorWord.DocTree.Logic.XmlAttribute;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        public static void Ksiega(DocumentGroup docType)
        {
            // The initializer names "zalacznik" as the numbering parent and four lower-level
            // symbols as numbering children; these are plain strings, so a misspelling silently
            // breaks the link.
            StructureElement element = new StructureElement("ksiega", "księga", docType)
            {
                NumberingParentSymbol = "zalacznik",
                NumberingChildsSymbols = new List<string> { "tytul", "dzial", "rozdzial", "oddzial" }
            };
            // Every pattern is anchored with \s*$, so trailing whitespace is allowed but nothing
            // else may follow the matched value. The second pattern carries its own
            // NumberingTypes.CyfraArabska and the third passes true, which sets them apart from
            // the first.
            element.AddRegEx(new RegularExpression(ksiega_value + "\\s*$"));
            element.AddRegEx(new RegularExpression(ksiega_value_arabskie + @"\s*$", NumberingTypes.CyfraArabska));
            element.AddRegEx(new RegularExpression(ksiega_value_blad2 + @"\s*$", true));
            // The XML output is a "ksiega" node whose "nr" attribute comes from the unit value.
            // The element's text goes into a nested "tytul" node with z_numerem="tak", attached
            // through TextOfStructureElem_XmlConfig.
            IXmlConfig xmlKsiega = new XmlConfig("ksiega", ValueTypes.text);
            xmlKsiega.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttributeValueType.unitValue));
            IXmlConfig xmlKsiegaTytul = new XmlConfig("tytul", ValueTypes.text);
            xmlKsiegaTytul.DefaultAttributes.Add(new XmlAttribute("z_numerem", "tak"));
            xmlKsiega.TextOfStructureElem_XmlConfig = xmlKsiegaTytul;
            element.XmlConfigs.Add(xmlKsiega);

            element.SemanticError = true;
            // This sets the default numbering to CyfraRzymska; the arabic-numeral regex above
            // carries its own numbering type instead.
            element.NumberingType = NumberingTypes.CyfraRzymska;
            element.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            // The list includes "ksiega" itself alongside the surrounding higher-level symbols.
            element.ErrorDescription_ParentSymbols = new List<string> { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            element.DisplaySymbol2 = "księga ";

            // These four lower-level units are accepted at Levels.low and restart counting with
            // CountingTypes.newValue.
            element.AddNextElement(new NextElement(NextElementType.newElement, "tytul", Levels.low, CountingTypes.newValue, false, true));
            element.AddNextElement(new NextElement(NextElementType.newElement, "dzial", Levels.low, CountingTypes.newValue, false, true));
            element.AddNextElement(new NextElement(NextElementType.newElement, "rozdzial", Levels.low, CountingTypes.newValue, false, true));
            element.AddNextElement(new NextElement(NextElementType.newElement, "oddzial", Levels.low, CountingTypes.newValue, false, true));

            INextElement nextElement_art = new NextElement(NextElementType.newElement, "art", Levels.low, CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement_art);
            INextElement nextElement_par = new NextElement(NextElementType.newElement, "par", Levels.low, CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement_par);
            // Attachment and justification symbols use the overload whose boolean comes before the
            // counting type; they sit at Levels.zero and count with CountingTypes.plus.
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalacznik", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalacznik_zalacznika", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalaczniki", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalaczniki_zalacznika", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "uzasadnienie", Levels.zero, true, CountingTypes.plus, false));
            // This is a second "par" entry, registered after the unconditional one above, that
            // applies only when ConditionType.isNextParagraphNrOnTree holds.
            NextElement nextElement_par2 = new NextElement(NextElementType.newElement, "par", Levels.low, CountingTypes.newValue, true);
            nextElement_par2.AddCondition(new Condition(ConditionType.isNextParagraphNrOnTree));
            element.AddNextElement(nextElement_par2);
            // "ksiega_tytul" is the symbol registered by KsiegaTytul below, so the two methods
            // must agree on this string.
            element.AddNextElement(new NextElement(NextElementType.newElement, "ksiega_tytul", Levels.low, CountingTypes.newValue, true));
            // A sameElement entry with no symbol lets another ksiega follow at the same level,
            // with its number counted by CountingTypes.plus.
            element.AddNextElement(new NextElement(NextElementType.sameElement, Levels.zero, CountingTypes.plus, false));

            element.SpaceBefore = 12;
            element.SpaceAfter = 12;

            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(element);

            // The document form is the symbol, then a space only if a value exists, then the
            // value, then a space only if text exists. For example, value "II" with text gives
            // "Księga II " before the text, and no value and no text gives just "Księga".
            element.DisplaySymbol = "Księga";
            IParagraphRange rangeDocDisplayValue = new ParagraphRange();
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemDisplaySymbol));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.charactersIfValueExists, " "));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemValue));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.charactersIfTextExists, " "));
            rangeDocDisplayValue.Format = new RangeFormat(false, false);
            element.DocDisplayValue.Add(rangeDocDisplayValue);

            // The tree form uses unconditional spaces, so value "II" gives "Księga II " followed
            // by the first 30 characters of the text.
            rangeDocDisplayValue = new ParagraphRange();
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemDisplaySymbol));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.characters, " "));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemValue));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.characters, " "));
            rangeDocDisplayValue.AddParElem(new ParagraphElement(ParElemType.first30characters));
            element.TreeDisplayValue = rangeDocDisplayValue;

            // An empty range is added, so nothing is inserted after the text.
            rangeDocDisplayValue = new ParagraphRange();
            element.DocDisplayTextAfterText.Add(rangeDocDisplayValue);

            element.LevelLowStructureElemSymbol = "czesc";

            // UpperCaseType.all applies to the element's text, which is why headings of this type
            // are shown in capitals.
            IRangeFormat ksiegaParagraphFormat = new RangeFormat { UpperCase = UpperCaseType.all };
            element.FormatOfText = ksiegaParagraphFormat;

            // Registration comes last so that the DocumentGroup receives the fully configured
            // element.
            docType.AddStructureElement(element);
        }

        /// <summary>
        /// Configures the unnumbered heading line that may follow a ksiega, and registers it under
        /// the symbol "ksiega_tytul".
        /// </summary>
        public static void KsiegaTytul(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("ksiega_tytul", "tytuł księgi", docType)
            {
                SemanticError = false,
                SpaceBefore = 12,
                SpaceAfter = 12
            };
            // This plain "tytul" XML node has no attributes, unlike the "tytul" node nested in
            // ksiega, which carries z_numerem.
            IXmlConfig xmlConfig = new XmlConfig("tytul", ValueTypes.text);
            element.XmlConfigs.Add(xmlConfig);
            element.AddRegEx(new RegularExpression(tytulElementuWyzszegoStopnia));
            element.NumberingType = NumberingTypes.BrakNumerowania;
            element.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);
            // The left indent is inherited from the parent's left indent through
            // TextType.ParentLeftIndent.
            element.Paragraph_LeftIndent = new Paragraph_Indent();
            element.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType.ParentLeftIndent));

            element.AddNextElement(new NextElement(NextElementType.newElement, "tytul", Levels.zero, CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "dzial", Levels.zero, CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "rozdzial", Levels.zero, CountingTypes.newValue, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "oddzial", Levels.zero, CountingTypes.newValue, false));

            // Choosing between art and par depends on the document: "USTAWA" without the "kodeks"
            // attribute allows art, and "USTAWA" with "kodeks" allows par. The conditioned entries
            // are listed before the unconditioned art and par entries that follow.
            INextElement nextElement = new NextElement(NextElementType.newElement, "art", Levels.zero, CountingTypes.newValue, true);
            nextElement.AddCondition(new Condition(ConditionType.isDocumentType, "USTAWA"));
            nextElement.AddCondition(new Condition(ConditionType.isNoDocumentAttribute, "kodeks"));
            element.AddNextElement(nextElement);

            nextElement = new NextElement(NextElementType.newElement, "par", Levels.zero, CountingTypes.newValue, true);
            nextElement.AddCondition(new Condition(ConditionType.isDocumentType, "USTAWA"));
            nextElement.AddCondition(new Condition(ConditionType.isDocumentAttribute, "kodeks"));
            element.AddNextElement(nextElement);

            nextElement = new NextElement(NextElementType.newElement, "par", Levels.zero, CountingTypes.newValue, true);
            element.AddNextElement(nextElement);

            nextElement = new NextElement(NextElementType.newElement, "art", Levels.zero, CountingTypes.newValue, false);
            element.AddNextElement(nextElement);

            nextElement = new NextElement(NextElementType.newElement, "par", Levels.zero, CountingTypes.newValue, false);
            element.AddNextElement(nextElement);

            element.AddNextElement(new NextElement(NextElementType.newElement, "zalacznik", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalacznik_zalacznika", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalaczniki", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "zalaczniki_zalacznika", Levels.zero, true, CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElementType.newElement, "uzasadnienie", Levels.zero, true, CountingTypes.plus, false));

            // A new ksiega is reached at Levels.up with a fresh count, which leaves the heading
            // level.
            element.AddNextElement(new NextElement(NextElementType.newElement, "ksiega", Levels.up, CountingTypes.newValue, false));

            element.DisplaySymbol = "Tytuł księgi";
            IParagraphRange docDisplayValue = new ParagraphRange();
            // FormatOfParagraph uses uppercase for the whole paragraph.
            IRangeFormat docDisplayValueFormat = new RangeFormat(true, false)
            {
                UpperCase = UpperCaseType.all
            };
            element.FormatOfParagraph = docDisplayValueFormat;

            // The tree shows "Tytuł: " followed by the element value.
            docDisplayValue = new ParagraphRange();
            docDisplayValue.AddParElem(new ParagraphElement(ParElemType.characters, "Tytuł: "));
            docDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemValue));
            element.TreeDisplayValue = docDisplayValue;

            docType.AddStructureElement(element);
        }

        /// <summary>
        /// Configures a higher-level element numbered by capital letter, registered as
        /// "wielkaLiteraWyzszegoRzedu".
        /// </summary>
        public static void WielkaLiteraWyzszegoRzedu(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("wielkaLiteraWyzszegoRzedu", "wielka litera", docType)
            {
                NumberingParentSymbol = "zalacznik"
            };
            // NotIgnoreCase is set, so the pattern matches with case sensitivity and distinguishes
            // capital letters.
            RegularExpression regularExpression = new RegularExpression(wielkaLitera_value)
            {
                NotIgnoreCase = true
            };
            element.ConvertListToText = true;
            element.AddRegEx(regularExpression);
            element.ParseIfNodeAfterIsParsed = true;
            element.ErrorDescription_ParentSymbols = new List<string> { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            element.SemanticError = true;
            element.DisplaySymbol2 = "LITERA ";
            // The XML node is "wielka-litera", and its "nr" attribute is taken from the unit
            // value.
            IXmlConfig xmlConfig = new XmlConfig("wielka-litera", ValueTypes.text);
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttributeValueType.unitValue));
            element.XmlConfigs.Add(xmlConfig);
            element.NumberingType = NumberingTypes.WielkaLitera;
            // The left indent and the first-line indent are both taken from the parent's
            // first-line indent; the first-line indent is built with Paragraph_Indent(true).
            element.Paragraph_LeftIndent = new Paragraph_Indent();
            element.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType.ParentFirstLineIndent));
            element.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
            element.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(TextType.ParentFirstLineIndent));

            // Only art and par are listed here as lower-level followers, each restarting its
            // count.
            INextElement nextElement = new NextElement(NextElementType.newElement, "art", Levels.low, CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement);

            nextElement = new NextElement(NextElementType.newElement, "par", Levels.low, CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement);

            // Shared helpers add quotation-end handling, special end characters and quotation
            // indents to this element.
            AddKoniecCytowania(element);
            AddSpecialEndChars(element);
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(element);

            element.SpaceBefore = 9;
            element.SpaceAfter = 9;

            // The document form uses two ranges so that "A." and the following space can carry
            // different RangeFormat settings: the value and dot use (true, false), and the space
            // uses (false, false).
            IParagraphRange rangeTreeDisplayValue = new ParagraphRange();
            rangeTreeDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemValue));
            rangeTreeDisplayValue.AddParElem(new ParagraphElement(ParElemType.characters, "."));
            rangeTreeDisplayValue.Format = new RangeFormat(true, false);
            element.DocDisplayValue.Add(rangeTreeDisplayValue);

            rangeTreeDisplayValue = new ParagraphRange();
            rangeTreeDisplayValue.AddParElem(new ParagraphElement(ParElemType.characters, " "));
            rangeTreeDisplayValue.Format = new RangeFormat(false, false);
            element.DocDisplayValue.Add(rangeTreeDisplayValue);

            // The tree form joins the value, ". " and the first 30 characters, for example "A. "
            // followed by the start of the text.
            rangeTreeDisplayValue = new ParagraphRange();
            rangeTreeDisplayValue.AddParElem(new ParagraphElement(ParElemType.elemValue));
            rangeTreeDisplayValue.AddParElem(new ParagraphElement(ParElemType.characters, ". "));
            rangeTreeDisplayValue.AddParElem(new ParagraphElement(ParElemType.first30characters));
            element.TreeDisplayValue = rangeTreeDisplayValue;

            // Registration happens only after every setting, helper call and display range is in
            // place.
            docType.AddStructureElement(element);
        }
    }
}
