/*
 * Builds the structure-element definitions for the period-ending ustep, the colon-ending ustep and
 * the first ustep, and registers each one in the given DocumentGroup. Each builder creates a
 * StructureElement, gives it regular expressions that recognise its paragraph text, and sets its
 * numbering, display, indent and XML settings. It then lists which elements may follow it and adds
 * the finished element to docType. The helper methods attach follow-on elements for unit types
 * that are wrong in that place, each with an error message and the symbol of the unit that should
 * replace it. The colon and first-ustep variants name ustep_kropka as their BaseElementSymbol.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.Common;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    /// <summary>
    /// Przygotowanie struktury
    /// </summary>
    public static partial class TestUtils
    {
        /// <summary>
        /// Defines "ustep_kropka", the ustep whose text ends with a period, and carries most of the
        /// ustep configuration. Settings are assigned first, then follow-on elements, then display
        /// and indent ranges, and registration in docType comes last.
        /// </summary>
        public static void UstepKropka(DocumentGroup docType)
        {
            StructureElement ustep_kropka = new StructureElement("ustep_kropka", "ustep", docType);
            ustep_kropka.NumberingChildsSymbols = new List<string> { "pkt" };
            ustep_kropka.ConvertListToText = true;
            ustep_kropka.CanBePrim = true;
            ustep_kropka.LevelUp = true;
            ustep_kropka.ChangeLevelOnEnter = true;
            ustep_kropka.SpaceBefore = 9;
            ustep_kropka.IsUnit = true;
            // The pattern is ustep_value followed by a TEXT group that must end in a period, with
            // optional trailing whitespace. For example, text "Przepis stosuje się." leaves TEXT
            // as "Przepis stosuje się" without the final period.
            ustep_kropka.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>.*)\.\s*$"));
            // Matches a repealed ustep whose whole text is "(uchylony)" followed by a period, so
            // the marker alone is captured as TEXT.
            ustep_kropka.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>\s*\(uchylony\))\s*\.\s*$"));
            // This pattern and the next two are built with the extra true argument, and each
            // matches a line that does not end in a period. This one catches text ending in a
            // comma or semicolon.
            ustep_kropka.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>.*)[,;]\s*$", true));
            // The TEXT group is empty here, so only a line holding the ustep_value part and
            // nothing after it matches.
            ustep_kropka.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>)\s*$", true));
            // Matches text whose last character is not a colon, a period or one of the listed
            // quotation marks. "Tekst;" matches both this pattern and the previous one, while
            // "Tekst:" matches neither.
            ustep_kropka.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>.*[^:\.„”“”])\s*$", true));

            ustep_kropka.SameErrorElementSymbolsNotExists = false;
            ustep_kropka.SemanticError = true;
            ustep_kropka.SemanticErrorRegularExpr = new RegularExpression(ustep_value + @".*\s*$");
            // Replace strips every "^" from ustep_value so that the pattern can match after the
            // poczatekCytowania_wszystkieZnaki prefix instead of only at the start of the line.
            ustep_kropka.GlobalRegularExpr = new RegularExpression(poczatekCytowania_wszystkieZnaki + ustep_value.Replace("^", "") + ".*\\s*$");
            ustep_kropka.LevelLowStructureElemSymbol = "pkt";
            IXmlConfig xmlConfig = new XmlConfig("ustep", XmlConfig.ValueTypes.formattedText);
            // The "nr" attribute takes its value from the unit's value (unitValue), for example
            // nr="3" for the third ustep.
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            ustep_kropka.XmlConfigs.Add(xmlConfig);

            IRangeFormat rangeFormat = new RangeFormat();
            rangeFormat.UpperCase = RangeFormat.UpperCaseType.none;
            ustep_kropka.FormatOfText = rangeFormat;
            ustep_kropka.ErrorDescription_ParentSymbols = new List<string> { "zalacznik", "zalacznik_zalacznika", "art", "par" };
            ustep_kropka.DisplaySymbol2 = "ust. ";
            // Only the period and colon variants count as the same element for error checks, while
            // SameElementsSymbols on the next line also includes "ustep_zm".
            ustep_kropka.ErrorSameElementsSymbols = new List<string> { "ustep_kropka", "ustep_dwukropek" };
            ustep_kropka.SameElementsSymbols = new List<string> { "ustep_zm", "ustep_kropka", "ustep_dwukropek" };
            ustep_kropka.EndChar = ".";
            ustep_kropka.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            // The next new ustep starts from "2", while renumbering and a ustep first in its
            // parent start from "1". This matches the separate ustep_pierwszy_kropka definition,
            // which takes "1".
            ustep_kropka.NewValueOfFirstElement = "2";
            ustep_kropka.RenumberingNewValueOfFirstElement = "1";
            ustep_kropka.NewValueOfFirstElement_inParentChildStructureElem = "1";
            // Sibling ustep variants may follow at the same level (Levels.zero), each counted with
            // a new value and with the final flag false.
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // The same element type may follow itself, and it is the only same-level entry here
            // with the final flag true.
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            // These four entries allow an element from one, two, three or four levels up to
            // follow, so a ustep can be closed by a unit of any of those ancestors.
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 2, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 3, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 4, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // Higher-order units follow as children of parent symbols, counted with plus. The
            // cyfraRzymskaWyzszegoRzedu, wielkaLiteraWyzszegoRzedu and czesc entries share
            // jednWyzszegorzedu0.
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));

            // tytul, dzial and rozdzial each pass their own list: jednWyzszegorzedu2, 3 and 4 in
            // that order.
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));

            // Attachments and the justification section may follow directly as new elements
            // counted with plus.
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            ustep_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            // cyfraRzymska may open one level lower only when the ustep has no "par" or "art"
            // parent. The condition is attached before the entry is added.
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            ustep_kropka.AddNextElement(nextElement);
            // The variable is reused for wielkaLitera, so a new NextElement is created first and
            // the condition is not shared with the previous entry.
            nextElement = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            ustep_kropka.AddNextElement(nextElement);
            // The next Enter element is looked up starting from the nearest parent of type "par",
            // one level up.
            ustep_kropka.AddNextElement(new NextElement("par", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // ustep_pierwszy_kropka gets the same four helper calls, so a change to any of them
            // affects both elements.
            AddKoniecCytowania(ustep_kropka);
            AddSpecialEndChars(ustep_kropka);
            AddDisableOnEnterCondition(ustep_kropka);
            AddTrescJednostki(ustep_kropka);

            ustep_kropka.DisplaySymbol = "Ust";
            // The first document display range shows the element value followed by a period, for
            // example "3." for the third ustep.
            ParagraphRange paragraphRange = new ParagraphRange();
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            paragraphRange.Format = new RangeFormat(false, false);
            ustep_kropka.DocDisplayValue.Add(paragraphRange);
            paragraphRange = new ParagraphRange();
            // The second range adds textAfterValaue only when the unit has text, so an empty ustep
            // gets no trailing characters.
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            paragraphRange.Format = new RangeFormat(false, false);
            ustep_kropka.DocDisplayValue.Add(paragraphRange);
            // The first line indents from the global left indent, and the rest of the paragraph
            // takes its left indent from the parent.
            ustep_kropka.Paragraph_FirstLineIndent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);
            ustep_kropka.Paragraph_LeftIndent = new Paragraph_Indent();
            ustep_kropka.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            // This call and the next add indent rules for art/par/ustep inside quotations, applied
            // on top of the base indents just set.
            AddSpecialIndent_ArtParUstep_Cytowania(ustep_kropka);
            AddSpecialIndent_ArtUstep_ArtPar_Pierwszy_Cytowania(ustep_kropka);

            // The tree label joins the display symbol, a period and the value. With DisplaySymbol
            // "Ust" and value 3 the label reads "Ust.3".
            paragraphRange = new ParagraphRange();
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            ustep_kropka.TreeDisplayValue = paragraphRange;
            paragraphRange = new ParagraphRange();
            // After the label, the tree shows the first 30 characters of the unit text.
            paragraphRange.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            ustep_kropka.DocDisplayTextAfterText.Add(paragraphRange);

            AddSpecialIndent_UstepParagrafyNaSrodku(ustep_kropka);

            docType.AddStructureElement(ustep_kropka);
        }

        /// <summary>
        /// Defines "ustep_dwukropek", the ustep whose text ends with a colon and introduces a list
        /// of points. It names ustep_kropka as its base element and sets only what differs from it.
        /// </summary>
        public static void UstepDwukropek(DocumentGroup docType)
        {
            StructureElement ustep_dwukropek = new StructureElement("ustep_dwukropek", "ustep", docType);
            ustep_dwukropek.BaseElementSymbol = "ustep_kropka";
            ustep_dwukropek.EndChar = ":";
            // The single pattern requires a final colon, so "Ustawa stanowi:" gives TEXT "Ustawa
            // stanowi".
            ustep_dwukropek.AddRegEx(new RegularExpression(ustep_value + @"(?<TEXT>.*):\s*$"));
            ustep_dwukropek.SameErrorElementSymbolsNotExists = false;
            ustep_dwukropek.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            // The obwieszczenie point may follow only in documents of type "OBWIESZCZENIE", and
            // the condition is attached before the entry is added.
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_pktUstepuDrugiego", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "OBWIESZCZENIE" }));
            ustep_dwukropek.AddNextElement(nextElement);
            // Children open one level lower (Levels.low) and are counted with plus. Of these, only
            // plain "pkt" and "pkt_dwukropek" carry the final flag true.
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            ustep_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            // Passing false adds error transitions for both letter and tiret units, each corrected
            // to "pkt".
            AddLiteraTiretBlad(ustep_dwukropek, false);
            AddTrescJednostki(ustep_dwukropek);
            docType.AddStructureElement(ustep_dwukropek);
            // EndTextOnTree is assigned after the element is registered, unlike every other
            // setting in this file.
            ustep_dwukropek.EndTextOnTree = endTextOnTree;
        }

        /// <summary>
        /// Adds follow-on elements that are reported as structure errors for letter and tiret
        /// units. onlyTiret decides which groups are added and which unit they are corrected to.
        /// </summary>
        public static void AddLiteraTiretBlad(IStructureElement strElem, bool onlyTiret)
        {
            INextElement point;
            // With onlyTiret false, the five letter variants are added with "pkt" as the correct
            // symbol. With true, this loop is skipped.
            if (!onlyTiret)
                foreach (var s in new List<string>() { "lit_dwukropek", "lit", "lit_brakZnaku", "lit_srednik", "lit_kropka" })
                {
                    // A new NextElement is created for each symbol, so every registered error
                    // entry is its own object.
                    point = new NextElement(NextElement.NextElementType.newElement, s, StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
                    point.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień litery na punkty.";
                    point.ErrorType = ErrorType.structure;
                    point.ErrorKind = ErrorKind.structure_incorrectUnit;
                    // The correction symbol is applied to the wrong element and to the following
                    // elements of the same type.
                    point.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = "pkt";
                    strElem.AddNextElementWithSyntacticError(point);
                }
            // The tiret variants are added in every case. Their message and correction depend on
            // onlyTiret: true gives "litery" and "lit", false gives "punkty" and "pkt".
            foreach (var s in new List<string>() { "tiret_dwukropek", "tiret", "tiret_brakZnaku", "tiret_srednik", "tiret_kropka" })
            {
                point = new NextElement(NextElement.NextElementType.newElement, s, StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
                point.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień tirety na " + (onlyTiret ? "litery" : "punkty");
                point.ErrorKind = ErrorKind.structure_incorrectUnit;
                point.ErrorType = ErrorType.structure;
                point.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = onlyTiret ? "lit" : "pkt";
                strElem.AddNextElementWithSyntacticError(point);
            }
        }

        /// <summary>
        /// Marks both first-ustep variants as wrong units in this place and corrects them to "pkt".
        /// </summary>
        public static void AddUstepBlad(IStructureElement strElem)
        {
            INextElement point;
            foreach (var s in new List<string>() { "ustep_pierwszy_dwukropek", "ustep_pierwszy_kropka" })
            {
                point = new NextElement(NextElement.NextElementType.newElement, s, StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
                point.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień ustępy na punkty.";
                point.ErrorType = ErrorType.structure;
                point.ErrorKind = ErrorKind.structure_incorrectUnit;
                point.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = "pkt";
                strElem.AddNextElementWithSyntacticError(point);
            }
        }

        /// <summary>
        /// Marks the five point variants as wrong units and corrects them to "tiretpodwojne".
        /// </summary>
        public static void AddPunktBlad(IStructureElement strElem)
        {
            INextElement point;
            foreach (var s in new List<string>() { "pkt_dwukropek", "pkt", "pkt_brakZnaku", "pkt_srednik", "pkt_kropka" })
            {
                point = new NextElement(NextElement.NextElementType.newElement, s, StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
                point.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień punkty na tirety.";
                point.ErrorKind = ErrorKind.structure_incorrectUnit;
                point.ErrorType = ErrorType.structure;
                point.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = "tiretpodwojne";
                strElem.AddNextElementWithSyntacticError(point);
            }
        }

        /// <summary>
        /// Marks the five letter variants as wrong units and corrects them to "tiretpodwojne", the
        /// same target AddPunktBlad uses.
        /// </summary>
        public static void AddLiteraBlad(IStructureElement strElem)
        {
            INextElement point;
            foreach (var s in new List<string>() { "lit_dwukropek", "lit", "lit_brakZnaku", "lit_srednik", "lit_kropka" })
            {
                point = new NextElement(NextElement.NextElementType.newElement, s, StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
                point.ErrorDescription = "NIEPRAWIDŁOWA JEDNOSTKA. Zamień litery na tirety.";
                point.ErrorType = ErrorType.structure;
                point.ErrorKind = ErrorKind.structure_incorrectUnit;
                point.CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType = "tiretpodwojne";
                strElem.AddNextElementWithSyntacticError(point);
            }
        }

        /// <summary>
        /// Defines "ustep_pierwszy_kropka", the first ustep ending in a period. Its patterns start
        /// with ustep_pierwszy_value instead of ustep_value.
        /// </summary>
        public static void UstepPierwszyKropka(DocumentGroup docType)
        {
            StructureElement ustep_pierwszy_kropka = new StructureElement("ustep_pierwszy_kropka", "ustep pierwszy", docType);
            ustep_pierwszy_kropka.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>.*)\.\s*$"));
            ustep_pierwszy_kropka.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>.*)[,;]\s*$", true));
            // The TEXT group is optional here, so this one pattern covers both an empty ustep and
            // text ending in a character other than a colon, a period or a listed quote.
            ustep_pierwszy_kropka.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>.*[^:\.„”“”])?\s*$", true));

            ustep_pierwszy_kropka.AddRegEx(new RegularExpression(ustep_pierwszy_value + @"(?<TEXT>\s*\(uchylony\))\s*\.\s*$"));
            ustep_pierwszy_kropka.LevelLowStructureElemSymbol = "pkt";
            ustep_pierwszy_kropka.SameErrorElementSymbolsNotExists = false;
            ustep_pierwszy_kropka.EndChar = ".";
            ustep_pierwszy_kropka.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            ustep_pierwszy_kropka.BaseElementSymbol = "ustep_kropka";
            // BaseNextEnterElementSymbol copies BaseElementSymbol, so this line must stay after
            // the assignment above. Moved earlier, it would copy the value the property held
            // before "ustep_kropka" was set.
            ustep_pierwszy_kropka.BaseNextEnterElementSymbol = ustep_pierwszy_kropka.BaseElementSymbol;
            // The first ustep starts numbering at "1", while ustep_kropka starts its next new
            // ustep at "2".
            ustep_pierwszy_kropka.NewValueOfFirstElement = "1";
            ustep_pierwszy_kropka.ErrorSameElementsSymbols = new List<string> { "ustep_pierwszy_kropka", "ustep_pierwszy_dwukropek" };

            // This entry applies only when the document type is "OBWIESZCZENIE" and the document
            // has the "obwieszczenie_tekstJednolity" attribute, and it has the final flag true.
            INextElement nextElement = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, "OBWIESZCZENIE"));
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentAttribute, "obwieszczenie_tekstJednolity"));
            ustep_pierwszy_kropka.AddNextElement(nextElement);
            // The same symbol is added again with no conditions and the final flag false, so it
            // may follow in any document, and the conditional entry above differs only by that
            // flag.
            nextElement = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_ustep_drugi_dwukropek_ktoryStanowi", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false);
            ustep_pierwszy_kropka.AddNextElement(nextElement);

            // Here the quotation indent rule is added before the other helpers, whereas
            // ustep_kropka adds it after its own indents are set.
            AddSpecialIndent_ArtParUstep_Cytowania(ustep_pierwszy_kropka);
            AddKoniecCytowania(ustep_pierwszy_kropka);
            AddSpecialEndChars(ustep_pierwszy_kropka);
            AddTrescJednostki(ustep_pierwszy_kropka);
            AddDisableOnEnterCondition(ustep_pierwszy_kropka);

            AddSpecialIndent_UstepParagrafyNaSrodku(ustep_pierwszy_kropka);
            docType.AddStructureElement(ustep_pierwszy_kropka);
        }
    }
}
