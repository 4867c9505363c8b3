/*
 * Builds two structure element definitions, "czesc" and "czesc_tytul", and registers each in the
 * given DocumentGroup. Each method creates a StructureElement and sets how it is matched, exported
 * to XML, numbered, displayed and formatted, and which elements may follow it. It then calls
 * AddStructureElement last, so the group receives a fully configured object. The two definitions
 * refer to each other only by symbol: "czesc" lists "czesc_tytul" as a possible next element, and
 * "czesc_tytul" lists "czesc" one level up.
 */
namespace LegislatorWord.Document.Main
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LegislatorWord.DocTree.Logic;
    using LegislatorWord.DocTree.Logic.Paragraph;

    public static partial class TestUtils
    {
        /// <summary>
        /// Defines "czesc" as a numbered, centred heading whose children are numbered under it and
        /// whose numbering parent is "zalacznik"; its title text is upper-cased in the document.
        /// </summary>
        public static void Czesc(DocumentGroup docType)
        {
            StructureElement sElement = new StructureElement("czesc", "część", docType);

            sElement.NumberingParentSymbol = "zalacznik";

            // Each pattern is a shared TestUtils fragment followed by \s*$, so only trailing
            // whitespace may come after the match before the end of the line.
            sElement.AddRegEx(new RegularExpression(TestUtils.czesc_value + @"\s*$"));

            // This variant passes CyfraArabska explicitly, whereas the element's default
            // NumberingType set below is CyfraRzymska.
            sElement.AddRegEx(new RegularExpression(TestUtils.czesc_value_arabskie + @"\s*$", StructureElement.NumberingTypes.CyfraArabska));

            sElement.AddRegEx(new RegularExpression(TestUtils.czesc_value_blad2 + @"\s*$", true));

            // In XML the element is "czesc", with an "nr" attribute filled from the unit value,
            // and its title text goes into a nested "tytul" carrying z_numerem="tak".
            IXmlConfig xmlConfig = new XmlConfig("czesc", XmlConfig.ValueTypes.text);
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            IXmlConfig textOfStrutcX = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            textOfStrutcX.DefaultAttributes.Add(new XmlAttribute("z_numerem", "tak"));
            xmlConfig.TextOfStructureElem_XmlConfig = textOfStrutcX;
            sElement.XmlConfigs.Add(xmlConfig);

            sElement.NumberingChildsSymbols = new List<string>() { "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };

            sElement.SemanticError = true;

            // Symbols listed here differ from NumberingChildsSymbols: this list also includes the
            // "zalacznik" variants and "czesc" itself.
            sElement.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };

            sElement.NumberingType = StructureElement.NumberingTypes.CyfraRzymska;
            sElement.DisplaySymbol2 = "część ";
            sElement.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            // Lower-level headings and "art"/"par" start a new count one level below a part; all
            // seven entries share the same trailing flags.
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true));

            NextElement next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            sElement.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            sElement.AddNextElement(next);

            // Attachments and "uzasadnienie" are added at level zero with the extra true flag and
            // plus counting, unlike the lower-level entries above.
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // A second "par" entry differs from the earlier one in its flags and applies only
            // under the isNextParagraphNrOnTree condition.
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
            sElement.AddNextElement(next);

            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "czesc_tytul", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true));
            // A sameElement entry at level zero with plus counting lets another "czesc" follow as
            // a sibling and continue the count.
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            TestUtils.AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(sElement);

            sElement.SpaceBefore = 12;
            sElement.SpaceAfter = 12;

            sElement.DisplaySymbol = "Część";

            // The document text is the display symbol, then a space only if a value exists, then
            // the value, then a space only if text exists. For value "II" with title text this
            // gives "Część II " followed by the text. With no value and no text it is just
            // "Część".
            IParagraphRange parRange = new ParagraphRange();
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, " "));
            parRange.Format = new RangeFormat(bold: false, italic: false);

            sElement.DocDisplayValue.Add(parRange);

            // The tree label uses unconditional spaces and the first 30 characters of the text, so
            // a numbered part with title "PRZEPISY OGÓLNE" shows as "Część II PRZEPISY OGÓLNE".
            parRange = new ParagraphRange();
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));

            sElement.TreeDisplayValue = parRange;

            // An empty range is added, so DocDisplayTextAfterText has one entry with no elements.
            parRange = new ParagraphRange();

            sElement.DocDisplayTextAfterText.Add(parRange);

            sElement.LevelLowStructureElemSymbol = "tytul";

            // FormatOfText upper-cases the whole text of the element, while the display ranges
            // above keep bold and italic off.
            IRangeFormat toFormat = new RangeFormat();
            toFormat.UpperCase = RangeFormat.UpperCaseType.all;
            sElement.FormatOfText = toFormat;

            docType.AddStructureElement(sElement);
        }

        /// <summary>
        /// Defines "czesc_tytul", the unnumbered, bold, upper-cased title line matched under a
        /// part; unlike "czesc" it is not flagged as a semantic error.
        /// </summary>
        public static void CzescTytul(DocumentGroup docType)
        {
            StructureElement sElement = new StructureElement("czesc_tytul", "tytuł części", docType);

            sElement.SemanticError = false;

            sElement.SpaceBefore = 12;
            sElement.SpaceAfter = 12;

            // A single shared pattern is used, with no numbering-type variant, because the element
            // has no number.
            sElement.AddRegEx(new RegularExpression(TestUtils.tytulElementuWyzszegoStopnia));

            // Exported as a plain "tytul" element with no default attributes, unlike the numbered
            // "czesc".
            IXmlConfig xmlConfig = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            sElement.XmlConfigs.Add(xmlConfig);

            sElement.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            sElement.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            // Headings after a title stay at level zero and start a new count, so a "ksiega"
            // following the title sits where the title's parent expects children.
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ksiega", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "dzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            // Conditional entries come first. In a "USTAWA" document without the "kodeks"
            // attribute the next unit is "art"; when the attribute is set it is "par". The
            // unconditional "par"/"art"/"par" entries that follow carry different final flags.
            NextElement next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            next.AddCondition(new Condition(Condition.ConditionType.isNoDocumentAttribute, "kodeks"));
            sElement.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            next.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "kodeks"));
            sElement.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            sElement.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            sElement.AddNextElement(next);
            next = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            sElement.AddNextElement(next);

            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // A new "czesc" is taken one level up with a new value, leaving the title's scope
            // instead of nesting under it.
            sElement.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "czesc", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            sElement.DisplaySymbol = "Tytuł części";

            IParagraphRange parRange = new ParagraphRange();

            // Unlike "czesc", which sets FormatOfText, this sets FormatOfParagraph to bold and
            // fully upper-case.
            IRangeFormat format = new RangeFormat(bold: true, italic: false);
            format.UpperCase = RangeFormat.UpperCaseType.all;
            sElement.FormatOfParagraph = format;


            parRange = new ParagraphRange();
            // The tree label is the literal "Tytuł: " followed by the value, so a title "PRZEPISY
            // OGÓLNE" shows as "Tytuł: PRZEPISY OGÓLNE".
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "Tytuł: "));
            parRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            sElement.TreeDisplayValue = parRange;
            // The left indent is taken from the parent's left indent rather than being a fixed
            // amount.
            sElement.Paragraph_LeftIndent = new Paragraph_Indent();
            sElement.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            docType.AddStructureElement(sElement);
        }
    }
}
