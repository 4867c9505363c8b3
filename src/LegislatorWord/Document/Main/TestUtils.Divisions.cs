/*
 * Builds three structure-element definitions for a legal-document tree: the division, the
 * division's heading line and the title. Each one is registered on the DocumentGroup passed in.
 * Each method creates a StructureElement and sets its matching patterns, numbering, XML output,
 * paragraph layout and display templates. It then lists which elements may follow, at which level
 * and with which counting mode, and hands the element to AddStructureElement. The definitions
 * refer to each other only through symbol strings such as "dzial", "dzial_tytul" and "tytul", so
 * those strings must match exactly across the registrations in the group.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        #region Struktura elementów

        /// <summary>
        /// Configures "dzial", a Roman-numbered unit with three matching patterns, written as a
        /// "dzial" XML element, centered and with upper-case heading text. It can be followed by
        /// chapters, sections, articles, paragraphs, attachments, its own heading line or another
        /// division. The element is passed to the group only at the end, after every setting has
        /// been applied.
        /// </summary>
        public static void Dzial(DocTree.Logic.DocumentGroup docType)
        {
            /* Dział */

            DocTree.Logic.StructureElement se_dzial = new DocTree.Logic.StructureElement("dzial", "dział", docType);
            // SemanticError is true for the numbered units here and in Tytul, but false for the
            // unnumbered heading line in DzialTytul.
            se_dzial.SemanticError = true;
            // LevelUp works together with LevelUpStructureElemSymbol "tytul" and
            // LevelLowStructureElemSymbol "rozdzial" below, which place this element in the chain
            // tytul, dzial, rozdzial.
            se_dzial.LevelUp = true;
            // Every pattern is anchored with \s*$, so only trailing whitespace may follow the
            // matched fragment.
            se_dzial.AddRegEx(new DocTree.Logic.RegularExpression(dzial_value + @"\s*$"));
            se_dzial.AddRegEx(new DocTree.Logic.RegularExpression(dzial_value_arabskie + @"\s*$", DocTree.Logic.StructureElement.NumberingTypes.CyfraArabska));
            // The third pattern is built from the dzial_value_blad2 fragment and uses the overload
            // that takes a boolean instead of a numbering type.
            se_dzial.AddRegEx(new DocTree.Logic.RegularExpression(dzial_value_blad2 + @"\s*$", true));
            // This is the symbol list used for error descriptions. It covers every unit from
            // attachments down to oddzial, including dzial itself.
            se_dzial.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            se_dzial.DisplaySymbol2 = "dział ";
            // "zalacznik" is the numbering parent, and "rozdzial" and "oddzial" are listed as the
            // numbering children of this element.
            se_dzial.NumberingParentSymbol = "zalacznik";
            se_dzial.NumberingChildsSymbols = new List<string>() { "rozdzial", "oddzial" };
            se_dzial.NumberingType = DocTree.Logic.StructureElement.NumberingTypes.CyfraRzymska;
            // The division number goes into the "nr" attribute, taken from the unit value. The
            // heading text is written into a nested "tytul" element that carries z_numerem="tak".
            DocTree.Logic.IXmlConfig se_dzial_xmlconf = new DocTree.Logic.XmlConfig("dzial", DocTree.Logic.XmlConfig.ValueTypes.text);
            se_dzial_xmlconf.DefaultAttributes.Add(new DocTree.Logic.XmlAttribute("nr", DocTree.Logic.XmlAttribute.XmlAttributeValueType.unitValue));
            DocTree.Logic.IXmlConfig se_dzialXMLForTytul = new DocTree.Logic.XmlConfig("tytul", DocTree.Logic.XmlConfig.ValueTypes.text);
            se_dzialXMLForTytul.DefaultAttributes.Add(new DocTree.Logic.XmlAttribute("z_numerem", "tak"));
            se_dzial_xmlconf.TextOfStructureElem_XmlConfig = se_dzialXMLForTytul;
            se_dzial.XmlConfigs.Add(se_dzial_xmlconf);
            se_dzial.LevelUpStructureElemSymbol = "tytul";
            se_dzial.Paragraph_Alignment = new DocTree.Logic.Paragraph.Paragraph_Alignment(DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center);
            // Subordinate units follow at Levels.low, so they nest under the division and are
            // counted together with their parent.
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "rozdzial", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true));
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "oddzial", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true));
            // nestElement is reused as a scratch variable. Each instance is added before the
            // variable is reassigned, so "art" and "par" are stored as separate objects.
            DocTree.Logic.INextElement nestElement = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "art", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true);
            se_dzial.AddNextElement(nestElement);
            nestElement = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "par", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true);
            se_dzial.AddNextElement(nestElement);
            // Attachment and justification followers use the overload that puts the boolean before
            // the counting type. They sit at Levels.zero with CountingTypes.plus, unlike the
            // newValue counting of the nested units above.
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalacznik", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalacznik_zalacznika", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalaczniki", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalaczniki_zalacznika", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "uzasadnienie", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            // This is a second "par" rule, registered after the unconditional one. It applies only
            // under the isNextParagraphNrOnTree condition and is built with the five-argument
            // overload.
            nestElement = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "par", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, true);
            nestElement.AddCondition(new DocTree.Logic.Condition(DocTree.Logic.Condition.ConditionType.isNextParagraphNrOnTree));
            se_dzial.AddNextElement(nestElement);
            // The heading line "dzial_tytul", defined in DzialTytul, also follows at Levels.low
            // with a new count value.
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "dzial_tytul", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false));
            // sameElement takes no symbol. It lets another division follow at Levels.zero,
            // counting with plus rather than newValue.
            se_dzial.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.sameElement, DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            // Only the division gets this call; Tytul does not apply it.
            AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania(se_dzial);
            // SpaceBefore and SpaceAfter of 12 match the values set in DzialTytul and Tytul.
            se_dzial.SpaceBefore = 12;
            se_dzial.SpaceAfter = 12;
            se_dzial.DisplaySymbol = "Dział";

            // Document prefix template: display symbol, a fixed space, the unit value, then a
            // space only when heading text exists. With DisplaySymbol "Dział" and value "IV" it
            // renders "Dział IV" alone, or "Dział IV " followed by the text.
            DocTree.Logic.Paragraph.IParagraphRange gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, " "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextExists, " "));
            gatunek.Format = new DocTree.Logic.Paragraph.RangeFormat(false, false);
            se_dzial.DocDisplayValue.Add(gatunek);
            // Tree-view label made of symbol, value and the first 30 characters of the text, with
            // both spaces emitted only when a value exists. For value "II" and text "Przepisy
            // ogólne" it reads "Dział II Przepisy ogólne". Without a value, the symbol runs
            // straight into the text.
            gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
            se_dzial.TreeDisplayValue = gatunek;
            // An empty range is added to DocDisplayTextAfterText, so it contributes no elements
            // after the text.
            gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            se_dzial.DocDisplayTextAfterText.Add(gatunek);
            se_dzial.LevelLowStructureElemSymbol = "rozdzial";
            // FormatOfText renders the heading text fully in upper case, while the prefix range
            // above keeps its own RangeFormat(false, false).
            DocTree.Logic.Paragraph.IRangeFormat rf22 = new DocTree.Logic.Paragraph.RangeFormat();
            rf22.UpperCase = DocTree.Logic.Paragraph.RangeFormat.UpperCaseType.all;
            se_dzial.FormatOfText = rf22;

            docType.AddStructureElement(se_dzial);
        }

        /// <summary>
        /// Configures "dzial_tytul", the unnumbered heading line under a division. It matches
        /// tytulElementuWyzszegoStopnia, takes its left indent from its parent and is written as a
        /// plain "tytul" XML element. It is followed by the division's content or, one level up, by
        /// a new division.
        /// </summary>
        public static void DzialTytul(DocTree.Logic.DocumentGroup docType)
        {
            DocTree.Logic.StructureElement se_dzialTytul = new DocTree.Logic.StructureElement("dzial_tytul", "tytuł działu", docType);
            se_dzialTytul.SemanticError = false;
            se_dzialTytul.SpaceBefore = 12;
            se_dzialTytul.SpaceAfter = 12;
            // Only one untagged pattern is registered, since NumberingType is BrakNumerowania.
            se_dzialTytul.AddRegEx(new DocTree.Logic.RegularExpression(tytulElementuWyzszegoStopnia));
            se_dzialTytul.NumberingType = DocTree.Logic.StructureElement.NumberingTypes.BrakNumerowania;
            se_dzialTytul.Paragraph_Alignment = new DocTree.Logic.Paragraph.Paragraph_Alignment(DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center);
            // The left indent is derived from the parent's left indent, so the heading lines up
            // with the element it nests under.
            se_dzialTytul.Paragraph_LeftIndent = new DocTree.Logic.Paragraph.Paragraph_Indent();
            se_dzialTytul.Paragraph_LeftIndent.AddTextTypeIndent(new DocTree.Logic.Paragraph.TextType_Indent(DocTree.Logic.Paragraph.TextType_Indent.TextType.ParentLeftIndent));

            // Unlike the nested "tytul" config used by Dzial and Tytul, this one adds no z_numerem
            // attribute.
            DocTree.Logic.IXmlConfig se_dzialTytul_xmlconf = new DocTree.Logic.XmlConfig("tytul", DocTree.Logic.XmlConfig.ValueTypes.text);
            se_dzialTytul.XmlConfigs.Add(se_dzialTytul_xmlconf);

            // The heading sits one level below the division, so followers at SameLevel here end up
            // at the same depth as the division's Levels.low followers.
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "rozdzial", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, false));
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "oddzial", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, false));
            // For document type "USTAWA", the first article/paragraph rules depend on the "kodeks"
            // attribute: an "art" follows when the attribute is absent, a "par" when it is
            // present. Both gated rules are listed before the unconditional "par" and "art" rules
            // below.
            DocTree.Logic.INextElement gatunek_10 = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "art", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, true);
            gatunek_10.AddCondition(new DocTree.Logic.Condition(DocTree.Logic.Condition.ConditionType.isDocumentType, "USTAWA"));
            gatunek_10.AddCondition(new DocTree.Logic.Condition(DocTree.Logic.Condition.ConditionType.isNoDocumentAttribute, "kodeks"));
            se_dzialTytul.AddNextElement(gatunek_10);
            gatunek_10 = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "par", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, true);
            gatunek_10.AddCondition(new DocTree.Logic.Condition(DocTree.Logic.Condition.ConditionType.isDocumentType, "USTAWA"));
            gatunek_10.AddCondition(new DocTree.Logic.Condition(DocTree.Logic.Condition.ConditionType.isDocumentAttribute, "kodeks"));
            se_dzialTytul.AddNextElement(gatunek_10);
            // These are the unconditional fallbacks: "par" with the final flag true, then "art"
            // and "par" with it false.
            gatunek_10 = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "par", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, true);
            se_dzialTytul.AddNextElement(gatunek_10);
            gatunek_10 = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "art", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, false);
            se_dzialTytul.AddNextElement(gatunek_10);
            gatunek_10 = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "par", DocTree.Logic.StructureElement.Levels.zero, DocTree.Logic.StructureElement.CountingTypes.newValue, false);
            se_dzialTytul.AddNextElement(gatunek_10);
            // Attachments and justification keep the same Levels.zero and CountingTypes.plus
            // settings as in Dzial.
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalacznik", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalacznik_zalacznika", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalaczniki", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "zalaczniki_zalacznika", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "uzasadnienie", DocTree.Logic.StructureElement.Levels.zero, true, DocTree.Logic.StructureElement.CountingTypes.plus, false));
            // A following "dzial" goes Levels.up, out of the heading's depth back to the
            // division's depth, with a new count value.
            se_dzialTytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "dzial", DocTree.Logic.StructureElement.Levels.up, DocTree.Logic.StructureElement.CountingTypes.newValue, false));

            se_dzialTytul.DisplaySymbol = "Tytuł rozdziału";

            DocTree.Logic.Paragraph.IParagraphRange gatunek = new DocTree.Logic.Paragraph.ParagraphRange();

            // RangeFormat(true, false) with full upper case is applied to the whole paragraph
            // through FormatOfParagraph, rather than through FormatOfText as in Dzial and Tytul.
            DocTree.Logic.Paragraph.IRangeFormat rf7 = new DocTree.Logic.Paragraph.RangeFormat(true, false);
            rf7.UpperCase = DocTree.Logic.Paragraph.RangeFormat.UpperCaseType.all;
            se_dzialTytul.FormatOfParagraph = rf7;

            gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            // The tree label is "Tytuł: " plus the value, and the prefix appears only when a value
            // exists. For value "Przepisy ogólne" the node reads "Tytuł: Przepisy ogólne".
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfValueExists, "Tytuł: "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            se_dzialTytul.TreeDisplayValue = gatunek;

            docType.AddStructureElement(se_dzialTytul);
        }

        /// <summary>
        /// Configures "tytul", the rank above a division. It uses the same Roman numbering,
        /// anchored patterns, display templates and upper-case text as Dzial, but is written as
        /// "tyt" and accepts divisions as children.
        /// </summary>
        public static void Tytul(DocTree.Logic.DocumentGroup docType)
        {
            /* Tytul */

            DocTree.Logic.StructureElement se_tytul = new DocTree.Logic.StructureElement("tytul", "tytuł", docType);
            se_tytul.SemanticError = true;
            // Three anchored patterns follow: the default one, an Arabic-tagged one, and one built
            // from tytul_value_blad2 with the boolean overload.
            se_tytul.AddRegEx(new DocTree.Logic.RegularExpression(tytul_value + @"\s*$"));
            se_tytul.AddRegEx(new DocTree.Logic.RegularExpression(tytul_value_arabskie + @"\s*$", DocTree.Logic.StructureElement.NumberingTypes.CyfraArabska));

            se_tytul.AddRegEx(new DocTree.Logic.RegularExpression(tytul_value_blad2 + @"\s*$", true));
            se_tytul.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika", "czesc", "ksiega", "tytul", "dzial", "rozdzial", "oddzial" };
            se_tytul.DisplaySymbol2 = "tytuł ";
            se_tytul.NumberingParentSymbol = "zalacznik";
            // NumberingChildsSymbols puts "dzial" ahead of the two symbols that Dzial lists.
            se_tytul.NumberingChildsSymbols = new List<string>() { "dzial", "rozdzial", "oddzial" };
            se_tytul.NumberingType = DocTree.Logic.StructureElement.NumberingTypes.CyfraRzymska;
            se_tytul.Paragraph_Alignment = new DocTree.Logic.Paragraph.Paragraph_Alignment(DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.center);
            // The XML element is "tyt", with "nr" taken from the unit value. The heading text goes
            // into a nested "tytul" element with z_numerem="tak", the same shape Dzial uses.
            DocTree.Logic.IXmlConfig se_tytul_xmlconf = new DocTree.Logic.XmlConfig("tyt", DocTree.Logic.XmlConfig.ValueTypes.text);
            se_tytul_xmlconf.DefaultAttributes.Add(new DocTree.Logic.XmlAttribute("nr", DocTree.Logic.XmlAttribute.XmlAttributeValueType.unitValue));
            DocTree.Logic.IXmlConfig se_tytulXMLForTytul = new DocTree.Logic.XmlConfig("tytul", DocTree.Logic.XmlConfig.ValueTypes.text);
            se_tytulXMLForTytul.DefaultAttributes.Add(new DocTree.Logic.XmlAttribute("z_numerem", "tak"));
            se_tytul_xmlconf.TextOfStructureElem_XmlConfig = se_tytulXMLForTytul;
            se_tytul.XmlConfigs.Add(se_tytul_xmlconf);

            // Divisions, chapters, articles and paragraphs all nest under a title at Levels.low.
            // The title's own heading line is "tytul_tytul".
            se_tytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "dzial", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true));
            se_tytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "rozdzial", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true));
            se_tytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "oddzial", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true));
            DocTree.Logic.INextElement nestElement = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "art", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true);
            se_tytul.AddNextElement(nestElement);
            nestElement = new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "par", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false, true);
            se_tytul.AddNextElement(nestElement);
            se_tytul.AddNextElement(new DocTree.Logic.NextElement(DocTree.Logic.NextElement.NextElementType.newElement, "tytul_tytul", DocTree.Logic.StructureElement.Levels.low, DocTree.Logic.StructureElement.CountingTypes.newValue, false));
            // Unlike Dzial, no attachment, justification or sameElement followers are listed, and
            // AddSpecialIndent_ElementyWyzszegoRzedu_Cytowania is not applied.
            se_tytul.SpaceBefore = 12;
            se_tytul.SpaceAfter = 12;
            se_tytul.DisplaySymbol = "Tytuł";

            // Same prefix template as in Dzial, with DisplaySymbol "Tytuł": value "III" renders
            // "Tytuł III", plus a trailing space when text exists.
            DocTree.Logic.Paragraph.IParagraphRange gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, " "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextExists, " "));
            gatunek.Format = new DocTree.Logic.Paragraph.RangeFormat(false, false);
            se_tytul.DocDisplayValue.Add(gatunek);
            gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            // Same tree label as in Dzial: value "I" and text "Przepisy wstępne" give "Tytuł I
            // Przepisy wstępne", cut to the first 30 characters of the text.
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfValueExists, " "));
            gatunek.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
            se_tytul.TreeDisplayValue = gatunek;
            gatunek = new DocTree.Logic.Paragraph.ParagraphRange();
            se_tytul.DocDisplayTextAfterText.Add(gatunek);

            // LevelLowStructureElemSymbol points one rank down to "dzial", continuing the tytul,
            // dzial, rozdzial chain. LevelUp is not set for this element.
            se_tytul.LevelLowStructureElemSymbol = "dzial";

            DocTree.Logic.Paragraph.IRangeFormat rf22 = new DocTree.Logic.Paragraph.RangeFormat();
            rf22.UpperCase = DocTree.Logic.Paragraph.RangeFormat.UpperCaseType.all;
            // The heading text is rendered fully in upper case, as for the division.
            se_tytul.FormatOfText = rf22;

            // Registration comes last, so the group receives the fully configured element.
            docType.AddStructureElement(se_tytul);
        }

        #endregion Struktura elementów
    }
}
