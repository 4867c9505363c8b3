/*
 * Builds four paragraph-level StructureElement definitions and registers each one on the given
 * DocumentGroup. Each method follows the same order: it creates the element with a symbol, display
 * name and group, adds regex patterns built from a shared static prefix, sets numbering and ending
 * rules, lists the allowed follow-on elements, applies the shared Add… helpers, and then calls
 * AddStructureElement. The elements refer to each other only by symbol strings, such as
 * par_pierwszy_dwukropek pointing its enter behaviour at par_wstep_do_wylicz, or the two pierwszy
 * variants listing each other. Renaming any constructor symbol must therefore be matched in every
 * list and property that quotes it.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LegislatorWord.Document.Main
{
	public static partial class TestUtils
	{
        #region Paragraf - wstep_do_wylicz

        /// <summary>
        /// Defines the par_wstep_do_wylicz element, which uses the par_value prefix and a required
        /// trailing colon. It is kept apart from the colon variant at 177, which uses the
        /// paragraf_pierwszy_value prefix instead.
        /// </summary>
        public static void ParagrafWstepDoWyliczenia(DocumentGroup docType)
        {
            var str = new StructureElement("par_wstep_do_wylicz", "paragraf", docType);
            str.BaseElementSymbol = "par";
            str.EndChar = ":";

            // TEXT captures everything between the prefix and the last colon, and only whitespace
            // may follow that colon. A line ending in "...:  " matches with TEXT "...", while a
            // line ending in "." does not match.
            str.AddRegEx(new RegularExpression(par_value + @"(?<TEXT>.*):\s*$"));

            str.SameErrorElementSymbolsNotExists = false;
            str.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            // Every follow-on element below is added at Levels.low with plus counting. The final
            // boolean is true only for pkt and pkt_dwukropek.
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            // These helpers work on str before it is registered, so whatever they add is already
            // present at AddStructureElement.
            AddKoniecCytowania(str);
            AddUstepBlad(str);
            AddLiteraTiretBlad(str, false);
            AddSpecialEndChars(str);
            AddTrescJednostki(str);
            AddDisableOnEnterCondition(str);

            docType.AddStructureElement(str);

            // This is the only property here that is set after AddStructureElement. It takes the
            // shared static endTextOnTree value.
            str.EndTextOnTree = endTextOnTree;

        }
        #endregion



        #region Paragraf - pierwszy

        /// <summary>
        /// Defines the par_pierwszy_kropka element. Its four patterns split lines by how they end,
        /// and a trailing colon is left to par_pierwszy_dwukropek.
        /// </summary>
        public static void ParagrafPierwszyKropka(DocumentGroup docType)
        {
            var str = new StructureElement("par_pierwszy_kropka", "paragraf pierwszy", docType);


            // This is the strict form, where the line must end with a period followed by optional
            // whitespace.
            str.AddRegEx(new RegularExpression(paragraf_pierwszy_value + @"(?<TEXT>.*)\.\s*$"));
            // Lines ending in a comma or semicolon are also accepted, but this pattern carries the
            // true flag, unlike the strict form.
            str.AddRegEx(new RegularExpression(paragraf_pierwszy_value + @"(?<TEXT>.*)[,;]\s*$", true));
            // The optional TEXT group must end in a character other than a colon, period or quote
            // mark. As a result, "abc" or the bare prefix matches, but "abc." and "abc:" do not.
            // This pattern is also flagged true.
            str.AddRegEx(new RegularExpression(paragraf_pierwszy_value + @"(?<TEXT>.*[^:\.„”“”])?\s*$", true));
            // This pattern matches the "(uchylony)" marker followed by a period. The first pattern
            // also accepts such a line, because its .* covers the marker.
            str.AddRegEx(new RegularExpression(paragraf_pierwszy_value + @"(?<TEXT>\s*\(uchylony\))\s*\.\s*$"));


            str.SameErrorElementSymbolsNotExists = false;  //chcemy, żeby program napisał błąd, że powinien być inny elem, ale mimo,ze ten pasuje wypisuje komunikat
            // Sets pkt as the lower-level element symbol for this element.
            str.LevelLowStructureElemSymbol = "pkt";
            str.EndChar = ".";
            str.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            str.BaseElementSymbol = "par";
            // Enter continues with the same base symbol, "par". The colon variant instead points
            // enter at par_wstep_do_wylicz.
            str.BaseNextEnterElementSymbol = str.BaseElementSymbol;

            // The left indent uses the default Paragraph_Indent, while the first line uses the
            // GlobalLeftIndent type.
            str.Paragraph_LeftIndent = new Paragraph_Indent();
            str.Paragraph_FirstLineIndent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);

            AddSpecialIndent_ArtParUstep_Cytowania(str);

            // Both lists name this element and its colon twin, so the strings must match the
            // symbols passed to the constructors at 53 and 179 exactly.
            str.SameElementsSymbols = new List<string>(new string[] { "par_pierwszy_kropka", "par_pierwszy_dwukropek" });
            str.ErrorSameElementsSymbols = new List<string>(new string[] { "par_pierwszy_kropka", "par_pierwszy_dwukropek" });

            AddKoniecCytowania(str);
            AddSpecialEndChars(str);
            AddTrescJednostki(str);
            AddDisableOnEnterCondition(str);

            docType.AddStructureElement(str);

        }
        #endregion

        #region Paragraf - pusty

        /// <summary>
        /// Defines par_pusty, a centred, numbered heading-style element. Unlike the other three
        /// elements it carries XML export settings, its own display ranges and spacing, and it
        /// skips AddDisableOnEnterCondition.
        /// </summary>
        public static void ParagrafPusty(DocumentGroup docType)
        {
            var str = new StructureElement("par_pusty", "paragraf", docType);
            str.SemanticError = true;
            // The pattern is the par_pusty prefix anchored directly to the end of the input, so
            // any text or trailing whitespace after the prefix causes a mismatch.
            var er = new RegularExpression(paragraf_pusty_value + "$");
            str.AddRegEx(er);
            str.SameErrorElementSymbolsNotExists = true;
            str.AlignmentAsPrevoiusNodeOfTheSameMainBaseType = true;
            // Numbering is tied to zalacznik as parent, with ustep_kropka and pkt as numbered
            // children.
            str.NumberingParentSymbol = "zalacznik";
            str.NumberingChildsSymbols = new List<string> { "ustep_kropka", "pkt" };
            str.ChangingLevelOnEnter_ClearParagraph = false;
            str.AddNewLineIfCreatedAsNextEnter = true;
            str.EndChar = ".";
            str.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            str.BaseElementSymbol = "par";
            str.SemanticError = true;
            // Exports the element as a "paragraf" node with formatted text. The nr attribute is
            // taken from the unit value, and symbol-wysrodkowany is always set to "tak".
            var parConf = new XmlConfig("paragraf", XmlConfig.ValueTypes.formattedText);
            parConf.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            parConf.DefaultAttributes.Add(new XmlAttribute("symbol-wysrodkowany", "tak"));
            str.XmlConfigs.Add(parConf);

            // Another empty paragraph may follow at the same level, counted across all elements.
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_pusty", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // These low-level children cover the first ustep forms and pkt forms, each counted
            // with plus.
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            // Upper-level follow-ons use the overload that puts the symbol first, with 0,
            // Levels.up and newValue counting, and they start from a parent of the named type.
            str.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            str.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            // Attachment and justification symbols are added at Levels.zero through the overload
            // that takes an extra true argument.
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // These entries may only follow when the parent symbols match the given
            // jednWyzszegorzedu list. The cyfraRzymska, wielkaLitera and czesc entries share list
            // 0, and ksiega through oddzial use lists 1 to 5 in order.
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5));
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "trescJednostkiDwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            // Among the trescJednostki pair, only this entry passes true as the final argument.
            str.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "trescJednostki", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));



            str.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            AddKoniecCytowania(str);
            AddSpecialEndChars(str);
            AddTrescJednostki(str);

            // Display order is symbol, space, value, then a period, so a symbol S with value 3
            // shows as "S 3.". This range uses RangeFormat(true, false).
            ParagraphRange paragraphRange = new ParagraphRange();

            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));


            paragraphRange.Format = new RangeFormat(true, false);

            str.DocDisplayValue.Add(paragraphRange);

            // The second range holds only a single space, formatted with RangeFormat(false,
            // false), and it is appended after the numbered range.
            paragraphRange = new ParagraphRange();
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            paragraphRange.Format = new RangeFormat(false, false);

            str.DocDisplayValue.Add(paragraphRange);

            // The spacing before is larger than the spacing after, at 12 versus 9.
            str.SpaceBefore = 12;
            str.SpaceAfter = 9;

            docType.AddStructureElement(str);
        }

        #endregion

        #region Paragraf - pierwszy z dwukropkiem

        /// <summary>
        /// Defines par_pierwszy_dwukropek, which uses the same prefix as par_pierwszy_kropka but
        /// accepts only a colon ending. It adds no follow-on elements of its own.
        /// </summary>
        public static void ParagrafPierwszyDwukropek(DocumentGroup docType)
        {
            var str = new StructureElement("par_pierwszy_dwukropek", "paragraf pierwszy dwukropek", docType);

            // This is the colon counterpart of the pattern at 56, and TEXT excludes the final
            // colon.
            str.AddRegEx(new RegularExpression(paragraf_pierwszy_value + @"(?<TEXT>.*):\s*$"));

            str.SameErrorElementSymbolsNotExists = false;  //chcemy, żeby program napisał błąd, że powinien być inny elem, ale mimo,ze ten pasuje wypisuje komunikat
            str.EndChar = ":";
            str.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            // Unlike the other three elements, the base symbol here is par_pierwszy_kropka rather
            // than "par".
            str.BaseElementSymbol = "par_pierwszy_kropka";
            // Enter continues as par_wstep_do_wylicz, the colon-ending element whose follow-ons
            // are the pkt-level children listed at 25.
            str.BaseNextEnterElementSymbol = "par_wstep_do_wylicz";

            AddKoniecCytowania(str);
            AddSpecialIndent_ArtParUstep_Cytowania(str);
            AddSpecialEndChars(str);
            AddTrescJednostki(str);
            AddDisableOnEnterCondition(str);

            docType.AddStructureElement(str);
        }
        #endregion
    }
}
