/*
 * Defines three structure elements for paragraph-level legislative units and registers each in the
 * given DocumentGroup: an article's first paragraph ending with a colon, an article's first
 * paragraph that introduces an oath, and the standalone paragraph unit. Each method builds one
 * StructureElement, sets its matching regular expressions, numbering and end character, and lists
 * the elements allowed to follow it. It then calls shared TestUtils helpers (AddKoniecCytowania,
 * AddSpecialEndChars, AddTrescJednostki and the indent helpers) and adds the element to docType.
 * The expressions are built from shared prefix fields such as art_par1_value and par_value, so
 * each method only supplies the tail of the pattern.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Errors;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Builds the "art_par_pierwszy_dwukropek" element: an article's first paragraph whose text
        /// ends with a colon and is followed by lower-level points or letters.
        /// </summary>
        public static void ArtykulParagrafPierwszyDwukropek(DocumentGroup docType)
        {
            StructureElement artykul_paragraf_pierwszy_dwukropek = new StructureElement("art_par_pierwszy_dwukropek", "artykuł-paragraf pierwszy-dwukropek", docType);
            // A value_parentChild element pairs two symbols, set below: the parent "art" and the
            // child "par_wstep_do_wylicz".
            artykul_paragraf_pierwszy_dwukropek.ElemType = StructureElement.StructureElementType.value_parentChild;
            artykul_paragraf_pierwszy_dwukropek.ParentChildElementType_ParentSymbol = "art";
            artykul_paragraf_pierwszy_dwukropek.ParentChildElementType_ChildSymbol = "par_wstep_do_wylicz";
            // Set to false here, as in Paragraf, while the oath variant below sets it to true.
            artykul_paragraf_pierwszy_dwukropek.SameErrorElementSymbolsNotExists = false;
            artykul_paragraf_pierwszy_dwukropek.BaseElemsSymbolsInChangingLevel = new List<string> { "art_par_pierwszy_kropka", "art_wstep_do_wylicz", "art" };
           
            // The greedy TEXT2 group stops at the last colon followed only by whitespace, so after
            // the art_par1_value prefix the tail "a: b:  " gives TEXT2 = "a: b".
            artykul_paragraf_pierwszy_dwukropek.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT2>.*):\\s*$"));
            artykul_paragraf_pierwszy_dwukropek.EndChar = ":";
            artykul_paragraf_pierwszy_dwukropek.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            artykul_paragraf_pierwszy_dwukropek.BaseElementSymbol = "art_par_pierwszy_kropka";
            // Every follower of this element is a new element one level lower, and each starts its
            // numbering with a new value; among these seven entries only "pkt" passes true as the
            // final flag.
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true));
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            artykul_paragraf_pierwszy_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            docType.AddStructureElement(artykul_paragraf_pierwszy_dwukropek);

            // The helpers run after registration and receive the same element variable that was
            // passed to AddStructureElement.
            AddKoniecCytowania(artykul_paragraf_pierwszy_dwukropek);
            AddSpecialEndChars(artykul_paragraf_pierwszy_dwukropek);
            AddTrescJednostki(artykul_paragraf_pierwszy_dwukropek);
            AddSpecialIndent_ArtParUstep_Cytowania(artykul_paragraf_pierwszy_dwukropek);
        }

        /// <summary>
        /// Builds the "art_par_pierwszy_slubowanie" element for an article's first paragraph that
        /// ends with a colon and contains the word "ślubowanie" or "slubowanie".
        /// </summary>
        public static void ArtykulParagrafPierwszySlubowanie(DocumentGroup docType)
        {
            StructureElement artykul_paragraf_pierwszy_slubowanie = new StructureElement("art_par_pierwszy_slubowanie", "artykuł-paragraf pierwszy - ślubowanie", docType);
            // TEXT must contain at least one whitespace character directly before the word, so
            // after the prefix " składa ślubowanie:" matches with TEXT = " składa ślubowanie", but
            // "ślubowanie:" placed right after the prefix does not.
            artykul_paragraf_pierwszy_slubowanie.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT>.*\\s+[sś]lubowanie.*):\\s*$"));
            artykul_paragraf_pierwszy_slubowanie.EndChar = ":";
            artykul_paragraf_pierwszy_slubowanie.BaseElementSymbol = "art_par_pierwszy_kropka";
            artykul_paragraf_pierwszy_slubowanie.SameErrorElementSymbolsNotExists = true;
            // The only follower is "slubowanie_pierwszyAkapit", one level lower, so this element
            // never opens points the way the colon variant does.
            artykul_paragraf_pierwszy_slubowanie.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "slubowanie_pierwszyAkapit", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, true));
            // Unlike the other two methods, the helper here runs before the element is added to
            // docType.
            AddTrescJednostki(artykul_paragraf_pierwszy_slubowanie);
            docType.AddStructureElement(artykul_paragraf_pierwszy_slubowanie);
        }

        /// <summary>
        /// Builds the "par" unit: it is numbered, may carry a prim, and can be followed by a
        /// sibling paragraph, higher units, attachments, roman or capital-letter groupings and
        /// intermediate titles.
        /// </summary>
        public static void Paragraf(DocumentGroup docType)
        {
            StructureElement paragraf = new StructureElement("par", "paragraf", docType);
            paragraf.IsUnit = true;
            paragraf.AlwaysFormatParagraph = true;
            paragraf.NotFormatIfCreatedAsLastNextEnter = true;
            paragraf.LevelLowStructureElemSymbol = "ustep_kropka";
            paragraf.SeparatorParentChildValue = ".";
            // Numbering of paragraphs is tied to the "zalacznik" symbol as parent, and the next
            // line names "ustep_kropka" and "pkt" as the numbered child symbols.
            paragraf.NumberingParentSymbol = "zalacznik";
            paragraf.NumberingChildsSymbols = new List<string> { "ustep_kropka", "pkt" };
            paragraf.CanBePrim = true;
            paragraf.LevelUp = true;
            paragraf.ChangingLevelOnEnter_ClearParagraph = true;
            paragraf.SameErrorElementSymbolsNotExists = false;
            paragraf.SemanticError = true;
            // The semantic-error pattern accepts any line that starts with par_value, whatever its
            // ending, because ".*\s*$" matches every tail.
            paragraf.SemanticErrorRegularExpr = new RegularExpression(par_value + ".*\\s*$");
            IXmlConfig paragrafXml = new XmlConfig("paragraf", XmlConfig.ValueTypes.formattedText);
            paragrafXml.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            paragrafXml.DefaultAttributes.Add(new XmlAttribute("tytul-jednostki-redakcyjnej", XmlAttribute.XmlAttributeValueType.mainUnitTitle));
            paragraf.XmlConfigs.Add(paragrafXml);
            // Two alternatives, one for par_value and one for paragraf_pusty_value, each preceded
            // by poczatekCytowania_wszystkieZnaki. Every "^" is removed from the inserted values,
            // so neither alternative is tied to the line start and the number can follow
            // characters that open a quotation.
            paragraf.GlobalRegularExpr = new RegularExpression("(" + poczatekCytowania_wszystkieZnaki + par_value.Replace("^", "") + ".*\\s*)|(" + poczatekCytowania_wszystkieZnaki + paragraf_pusty_value.Replace("^", "") + ".*\\s*)");
            paragraf.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika", "pkt", "lit", "tiret" };
            paragraf.DisplaySymbol2 = "§";
            paragraf.BaseElemsSymbolsInChangingLevel = new List<string> { "par_wstep_do_wylicz", "par_ustep_pierwszy_kropka", "par_ustep_pierwszy_dwukropek" };
            // TEXT must start with whitespace or with a character other than whitespace, "^" or
            // "1", and the line must end with a period; after par_value the tail " Ustawa wchodzi
            // w życie." gives TEXT = " Ustawa wchodzi w życie".
            paragraf.AddRegEx(new RegularExpression(par_value + "(?<TEXT>((\\s+.*|[^\\s^1].*)))\\.\\s*$"));
            // Same shape as the previous pattern but ending with a comma or semicolon; this
            // pattern and the open-ended one two lines below pass true as a second argument.
            paragraf.AddRegEx(new RegularExpression(par_value + "(?<TEXT>((\\s+.*|[^\\s^1].*)))[,;]\\s*$", true));
            // Matches a repealed paragraph, with TEXT holding "(uchylony)" and a required final
            // period, for example par_value followed by " (uchylony) .".
            paragraf.AddRegEx(new RegularExpression(par_value + "(?<TEXT>\\s*\\(uchylony\\))\\s*\\.\\s*$"));
            // The last TEXT character must not be a colon, a period or one of the listed quotation
            // marks, so this pattern takes lines with no closing punctuation.
            paragraf.AddRegEx(new RegularExpression(par_value + "(?<TEXT>((\\s+.+|[^\\s^1].*)[^:\\.„”“”]))\\s*$", true));
            paragraf.AddRegEx(new RegularExpression(par_value + "(?<TEXT>\\s*\\(uchylony\\))\\s*\\.\\s*$"));
            paragraf.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            // The sibling paragraph stays at level zero and uses plus counting, unlike the
            // newValue entries further down.
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            // These entries climb up to an existing parent of the named type, one entry per higher
            // unit from "czesc" down to the capital-letter grouping, and each uses plus counting
            // at the upper level.
            paragraf.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            paragraf.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));

            // Attachments and the justification can follow at level zero, each starting from a new
            // value.
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));

            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false));

            // A roman-numeral or capital-letter grouping can follow as a lower-level child only
            // when the current element has no "par" or "art" ancestor.
            INextElement nextEl = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, true, StructureElement.CountingTypes.newValue, false);
            nextEl.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            paragraf.AddNextElement(nextEl);

            nextEl = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, true, StructureElement.CountingTypes.newValue, false);
            nextEl.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            paragraf.AddNextElement(nextEl);

            // The higher-order groupings are created as children of the parents listed in
            // jednWyzszegorzedu0, and both conditions must hold: an empty special end character
            // together with the parent check, and no earlier "par" or "art" element.
            nextEl = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu0);
            nextEl.AddCondition(new Condition(Condition.ConditionType.hasEmptySpecialEndCharAndHasParentOfType));
            nextEl.AddCondition(new Condition(Condition.ConditionType.hasNoPreviousElemOfType, new List<string>() { "par", "art" }));
            paragraf.AddNextElement(nextEl);

            nextEl = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu0);
            nextEl.AddCondition(new Condition(Condition.ConditionType.hasEmptySpecialEndCharAndHasParentOfType));
            nextEl.AddCondition(new Condition(Condition.ConditionType.hasNoPreviousElemOfType, new List<string>() { "par", "art" }));
            paragraf.AddNextElement(nextEl);
            // Each higher unit has its own parent list, from jednWyzszegorzedu0 for "czesc" to
            // jednWyzszegorzedu5 for "oddzial".
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu0));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu1));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu2));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu3));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu4));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.newValue, false, jednWyzszegorzedu5));

            // A first section directly under a paragraph is still accepted, but it is registered
            // through AddNextElementWithSyntacticError with ErrorKind structure_parUstep and a
            // message asking the user to merge the paragraph and its first section into one unit.
            INextElement next = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);//paragraf::paragraf-ustep_pierwszy_dwukropek
            next.ErrorDescription = "Scal paragraf i ustęp pierwszy w jedną jednostkę.";
            next.ErrorType = ErrorType.structure;
            next.ErrorKind = ErrorKind.structure_parUstep;
            paragraf.AddNextElementWithSyntacticError(next);

            // The period-ending variant of the first section uses the same message, type and kind
            // as the colon-ending one above.
            next = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false);//paragraf::paragraf-ustep_pierwszy_kropka
            next.ErrorDescription = "Scal paragraf i ustęp pierwszy w jedną jednostkę.";
            next.ErrorKind = ErrorKind.structure_parUstep;
            next.ErrorType = ErrorType.structure;
            paragraf.AddNextElementWithSyntacticError(next);

            // An intermediate title can either climb to an existing parent of that type or be
            // created fresh at level zero; both entries start from a new value.
            paragraf.AddNextElement(new NextElement("srodtytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            paragraf.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "srodtytul", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            AddKoniecCytowania(paragraf);
            AddSpecialEndChars(paragraf);
            AddTrescJednostki(paragraf);
            // The variant symbols listed here (amendment, oath, introduction, empty and
            // first-section forms) are grouped with "par" as the same element.
            paragraf.SameElementsSymbols = new List<string>()
                {
                    "par_zm_gl"   
                    ,"par_zm_dod"
                    ,"par_zm"
                    ,"par_zm_uchyl"
                    ,"par_ustep_pierwszy_slubowanie"
                    ,"par_slubowanie"
                    ,"par_ustep_pierwszy_dwukropek"
                    ,"par_ustep_pierwszy_kropka"
                    ,"par_wstep_do_wylicz"
                    ,"par_pusty"
                };
            // The error grouping is narrower and holds only "par" and "par_wstep_do_wylicz".
            paragraf.ErrorSameElementsSymbols = new List<string>() { "par", "par_wstep_do_wylicz" };
            AddDisableOnEnterCondition(paragraf);
            AddSpecialIndent_ArtParUstep_Cytowania(paragraf);
            AddSpecialIndent_ArtUstep_ArtPar_Pierwszy_Cytowania(paragraf);
            paragraf.DisplaySymbol = "§";
            paragraf.EndChar = ".";

            // The document form of the number is the display symbol, a hard space, the value and a
            // period, so a paragraph valued "5a" shows as "§ 5a." with a non-breaking space; only
            // this range is passed true as the first RangeFormat argument.
            DocTree.Logic.Paragraph.IParagraphRange range = new DocTree.Logic.Paragraph.ParagraphRange();
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));//paragraf
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, TestUtils.HARD_SPACE));//\u00A0
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));//1
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, "."));//.
            range.Format = new DocTree.Logic.Paragraph.RangeFormat(true, false);//paragraf && 1 && .
            paragraf.DocDisplayValue.Add(range);

            range = new DocTree.Logic.Paragraph.ParagraphRange();
            // The characters in textAfterValaue are emitted only when the paragraph has its own
            // text, so a number alone gets no separator.
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));//\t
            range.Format = new DocTree.Logic.Paragraph.RangeFormat(false, false);//\t
            paragraf.DocDisplayValue.Add(range);

            paragraf.Paragraph_LeftIndent = new DocTree.Logic.Paragraph.Paragraph_Indent();
            // The first-line indent is taken from the global left indent, while the left indent
            // uses the default Paragraph_Indent.
            paragraf.Paragraph_FirstLineIndent = new DocTree.Logic.Paragraph.Paragraph_Indent(DocTree.Logic.Paragraph.Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);

            // The tree label puts the value right after "§" with no hard space, then a normal
            // space and the first 30 characters of the text, for example "§5 " followed by the
            // opening of the paragraph.
            range = new DocTree.Logic.Paragraph.ParagraphRange();
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemDisplaySymbol));
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.elemValue));
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.characters, " "));
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.first30characters));
            paragraf.TreeDisplayValue = range;//paragraf && 1 && " " i koniec zoneRange

            range = new DocTree.Logic.Paragraph.ParagraphRange();//opcjonalnie 
            range.AddParElem(new DocTree.Logic.Paragraph.ParagraphElement(DocTree.Logic.Paragraph.ParagraphElementType.ParElemType.mainUnitTitle));//tytuł
            paragraf.DocDisplayTextAfterText.Add(range);//tytuł pokazujemy po znaku § i numerze

            DocTree.Logic.Paragraph.IRangeFormat format = new DocTree.Logic.Paragraph.RangeFormat();
            // The first letter of the unit's text is raised to upper case when formatted.
            format.UpperCase = DocTree.Logic.Paragraph.RangeFormat.UpperCaseType.firstLetter;//format zmieniający pierwszy znak stringa na wielką literę
            paragraf.FormatOfText = format;

            paragraf.SpaceBefore = 9;
            paragraf.LevelLowStructureElemSymbol = "ustep_kropka";
            AddLiteraTiretBlad(paragraf, false);
            docType.AddStructureElement(paragraf);
        }
    }
}
