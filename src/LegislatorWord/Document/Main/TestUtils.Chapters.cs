/*
 * Each method builds one StructureElement for a kind of unit in a legislative text: end of
 * quotation, quotation, chapter and chapter title. It sets how the element is recognised (regular
 * expressions), numbered, shown in the document and in the tree, written to XML, and which
 * elements may follow it, then registers it with the given DocumentGroup through
 * AddStructureElement. Elements refer to each other only by symbol strings such as
 * "rozdzial_tytul", "oddzial" or "art". The patterns and shared sets (koniecCytowania2, cytowanie,
 * rozdzial_value, allStartChars, tytulElementuWyzszegoStopnia) and the Add* helpers come from
 * elsewhere in the partial class TestUtils.
 */
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Configures the end-of-quotation marker from a single pattern. The marker is unnumbered,
        /// raises no semantic error, is left unformatted and is flagged ExistsOnlyWithEndChar. Its
        /// document display is one empty range with RangeFormat(false, false), its tree display
        /// shows only its DisplaySymbol, and its text-after range is empty.
        /// </summary>
        public static void KoniecCytowania(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("koniec_cytowania", "koniec cytowania", docType);
            element.AddRegEx(new RegularExpression(koniecCytowania2, true));
            element.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            element.SemanticError = false;
            element.WithoutFormatting = true;
            element.ExistsOnlyWithEndChar = true;
            element.DisplaySymbol = "koniec_cytowania";
            // dodanePoZwyklymTekscie is reassigned to a fresh ParagraphRange before each use.
            // Because ranges are stored by reference, reusing one instance would make the later
            // AddParElem call also change the range already put into DocDisplayValue.
            IParagraphRange dodanePoZwyklymTekscie = new ParagraphRange();
            dodanePoZwyklymTekscie.Format = new RangeFormat(false, false);
            element.DocDisplayValue.Add(dodanePoZwyklymTekscie);
            dodanePoZwyklymTekscie = new ParagraphRange();
            dodanePoZwyklymTekscie.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            element.TreeDisplayValue = dodanePoZwyklymTekscie;
            dodanePoZwyklymTekscie = new ParagraphRange();
            element.DocDisplayTextAfterText.Add(dodanePoZwyklymTekscie);
            // The special end characters are attached while the element is still being configured,
            // before it is handed to the group.
            AddSpecialEndChars(element);
            docType.AddStructureElement(element);
        }
        /// <summary>
        /// Has the same display and flag setup as KoniecCytowania, but is matched by the cytowanie
        /// pattern and also sets RegularExpressionsStartChars to the shared allStartChars.
        /// </summary>
        public static void Cytowanie(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("cytowanie", "cytowanie", docType);
            element.AddRegEx(new RegularExpression(cytowanie));
            element.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            element.SemanticError = false;
            element.WithoutFormatting = true;
            element.ExistsOnlyWithEndChar = true;
            element.RegularExpressionsStartChars = allStartChars;
            element.DisplaySymbol = "cytowanie";
            IParagraphRange dodanePoZwyklymTekscie = new ParagraphRange();
            dodanePoZwyklymTekscie.Format = new RangeFormat(false, false);
            element.DocDisplayValue.Add(dodanePoZwyklymTekscie);
            dodanePoZwyklymTekscie = new ParagraphRange();
            dodanePoZwyklymTekscie.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            element.TreeDisplayValue = dodanePoZwyklymTekscie;
            dodanePoZwyklymTekscie = new ParagraphRange();
            element.DocDisplayTextAfterText.Add(dodanePoZwyklymTekscie);
            AddSpecialEndChars(element);
            docType.AddStructureElement(element);
        }
        /// <summary>
        /// Configures a chapter element. It is numbered with Arabic numerals by default, uses
        /// "zalacznik" as its numbering parent and "oddzial" as its numbering child, sits below
        /// "dzial" and above "art", and is marked LevelUp.
        /// </summary>
        public static void Rozdzial(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("rozdzial", "rozdział", docType);
            element.NumberingParentSymbol = "zalacznik";
            // Each chapter pattern gets "\\s*$" appended, so only whitespace may follow the
            // matched value up to the end of the text. The second pattern switches numbering to
            // Roman numerals, and the third is registered with the extra true flag.
            element.AddRegEx(new RegularExpression(rozdzial_value + "\\s*$"));
            element.AddRegEx(new RegularExpression(rozdzial_value_rzymskie + "\\s*$", StructureElement.NumberingTypes.CyfraRzymska));
            element.AddRegEx(new RegularExpression(rozdzial_value_blad2 + "\\s*$", true));
            // These symbols are the parents used when an error description is reported for a
            // chapter. The list includes "rozdzial" itself.
            element.ErrorDescription_ParentSymbols = new List<string> { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            element.SemanticError = true;
            element.DisplaySymbol2 = "rozdział ";
            element.LevelUpStructureElemSymbol = "dzial";
            element.NumberingChildsSymbols = new List<string> { "oddzial" };
            // The chapter is written as a "rozdzial" XML element whose "nr" attribute takes the
            // unit's value. The chapter's own text goes into a nested "tytul" element carrying
            // z_numerem="tak".
            IXmlConfig xmlconfig0 = new XmlConfig("rozdzial", XmlConfig.ValueTypes.text);
            xmlconfig0.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            IXmlConfig childXmlConfig = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            childXmlConfig.DefaultAttributes.Add(new XmlAttribute("z_numerem", "tak"));
            xmlconfig0.TextOfStructureElem_XmlConfig = childXmlConfig;

            element.XmlConfigs.Add(xmlconfig0);
            element.NumberingType = StructureElement.NumberingTypes.CyfraArabska;
            element.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

            // The first three successors are low-level children that each start a new count:
            // "oddzial", "art" and "par".
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false, true);
            element.AddNextElement(nextElement);

            // These annexes and the justification ("uzasadnienie") may follow at the same level.
            // They use the overload with a boolean before the counting type and count with plus.
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // A further "par" successor is accepted only when the isNextParagraphNrOnTree
            // condition holds.
            nextElement = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isNextParagraphNrOnTree));
            element.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "rozdzial_tytul", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true);
            element.AddNextElement(nextElement);
            // A following chapter at the same level counts with plus, continuing the sequence
            // rather than starting a new value as the low-level children do.
            element.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            AddKoniecCytowania(element);
            AddSpecialEndChars(element);
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(element);

            // Applies 12 units of space both before and after a chapter paragraph.
            element.SpaceBefore = 12;
            element.SpaceAfter = 12;
            element.DisplaySymbol = "Rozdział";

            // In the document, a chapter renders as DisplaySymbol, a literal space and the value,
            // plus a trailing space only when text exists. For value 3 that gives "Rozdział 3"
            // followed by " " and the text if the chapter has any.
            IParagraphRange value = new ParagraphRange();
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, " "));
            value.Format = new RangeFormat(false, false);
            element.DocDisplayValue.Add(value);
            // In the tree, the spaces around the value appear only when a value exists, followed
            // by the first 30 characters of the text. A chapter valued 3 shows as "Rozdział 3 "
            // and the start of its text.
            value = new ParagraphRange();
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            element.TreeDisplayValue = value;
            value = new ParagraphRange();
            element.DocDisplayTextAfterText.Add(value);
            element.LevelLowStructureElemSymbol = "art";

            // Chapter text keeps its original letter case (UpperCaseType.none).
            IRangeFormat formatOfText = new RangeFormat();
            formatOfText.UpperCase = RangeFormat.UpperCaseType.none;
            element.FormatOfText = formatOfText;
            element.LevelUp = true;

            docType.AddStructureElement(element);
        }
        /// <summary>
        /// Configures the chapter-title element. It is unnumbered, raises no semantic error, is
        /// matched by the shared higher-level title pattern, and is written to XML as a plain
        /// "tytul" element with no attributes.
        /// </summary>
        public static void RozdzialTytul(DocumentGroup docType)
        {
            StructureElement element = new StructureElement("rozdzial_tytul", "tytuł rozdziału", docType);
            element.SemanticError = false;
            element.AddRegEx(new RegularExpression(tytulElementuWyzszegoStopnia));
            element.NumberingType = StructureElement.NumberingTypes.BrakNumerowania;
            element.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.left);

            element.SpaceBefore = 12;
            element.SpaceAfter = 12;
            IXmlConfig xmlConfig = new XmlConfig("tytul", XmlConfig.ValueTypes.text);
            element.XmlConfigs.Add(xmlConfig);

            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "oddzial", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // In a USTAWA document without the "kodeks" attribute, the title is followed by "art".
            // In a USTAWA that has "kodeks", it is followed by "par".
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            nextElement.AddCondition(new Condition(Condition.ConditionType.isNoDocumentAttribute, "kodeks"));
            element.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "USTAWA"));
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "kodeks"));
            element.AddNextElement(nextElement);
            // After the conditional entries, "par" and then "art" and "par" are listed again
            // without conditions, with the last flag set to true and then false.
            nextElement = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true);
            element.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "art", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            element.AddNextElement(nextElement);
            nextElement = new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            element.AddNextElement(nextElement);

            // These annexes and the justification may follow the title at the same level and count
            // with plus.
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // A new chapter after the title moves one level up and starts a new value.
            element.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "rozdzial", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));



            element.DisplaySymbol = "Tytuł rozdziału";
            // The title paragraph is formatted with RangeFormat(true, false) and keeps its
            // original letter case.
            IRangeFormat formatOfParagraph = new RangeFormat(true, false);
            formatOfParagraph.UpperCase = RangeFormat.UpperCaseType.none;
            element.FormatOfParagraph = formatOfParagraph;
            IParagraphRange value = new ParagraphRange();

            // The tree shows "Tytuł: " only when a value exists, followed by the value itself.
            value = new ParagraphRange();
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfValueExists, "Tytuł: "));
            value.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            element.TreeDisplayValue = value;
            // The title's left indent is taken from its parent's left indent rather than a fixed
            // amount.
            element.Paragraph_LeftIndent = new Paragraph_Indent();
            element.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            docType.AddStructureElement(element);

        }
    }
}
