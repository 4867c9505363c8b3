/*
 * Builds the configuration for the "art" structure element and registers it with a document group.
 * The single method creates a StructureElement and sets its numbering and error options. It then
 * adds the regular expressions that recognise the element's paragraphs, the XML export settings,
 * and the allowed transitions to following elements. It also defines how its number and text are
 * shown in the document and in the tree. Shared helpers on the partial TestUtils class add the
 * common ending and indent rules. The finished element is added to docType only as the last step,
 * after every property is set.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Errors;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Nothing reaches docType until the final AddStructureElement call, so every setting below
        /// is applied to a local element first.
        /// </summary>
        public static void Artykul(DocumentGroup docType)
        {
            StructureElement article = new StructureElement("art", "artykuł", docType);
            article.IsUnit = true;
            article.CanBePrim = true;
            article.AlwaysFormatParagraph = true;
            article.SeparatorParentChildValue = ".";
            article.LevelUp = true;
            article.NumberingParentSymbol = "zalacznik";
            // Numbering of child elements is keyed to these two symbols, and numbering of this
            // element to the "zalacznik" parent.
            article.NumberingChildsSymbols = new List<string> { "ustep_kropka", "pkt" };
            article.SameErrorElementSymbolsNotExists = false;
            // The semantic-error pattern is the art_value prefix followed by any text, with
            // optional trailing whitespace before the end.
            article.SemanticErrorRegularExpr = new RegularExpression(art_value + ".*\\s*$");
            
            // The element is exported as an "artykul" XML element holding formatted text, with two
            // attributes taken from the unit value and the main unit title.
            IXmlConfig articleConfig = new XmlConfig("artykul", XmlConfig.ValueTypes.formattedText);
            articleConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            articleConfig.DefaultAttributes.Add(new XmlAttribute("tytul-jednostki-redakcyjnej", XmlAttribute.XmlAttributeValueType.mainUnitTitle));
            article.XmlConfigs.Add(articleConfig);

            // Two alternatives, each led by the citation-start pattern. Replace strips every '^'
            // from art_value and artykul_pusty_value so their start anchor does not sit after the
            // prefix, which would stop the combined pattern from matching.
            article.GlobalRegularExpr = new RegularExpression("(" + poczatekCytowania_wszystkieZnaki + art_value.Replace("^", "") + ".*\\s*)|" +
                                                                    "(" + poczatekCytowania_wszystkieZnaki + artykul_pusty_value.Replace("^", "") + ".*\\s*)");
            // Parent symbols used when building error descriptions for this element.
            article.ErrorDescription_ParentSymbols = new List<string> { "zalacznik", "zalacznik_zalacznika", "pkt", "lit", "tiret" };
            article.DisplaySymbol2 = "art. ";
            article.BaseElemsSymbolsInChangingLevel = new List<string> { "art_wstep_do_wylicz", "art_ustep_pierwszy_dwukropek", "art_ustep_pierwszy_kropka" };
            article.ChangingLevelOnEnter_ClearParagraph = true;
            article.SemanticError = true;
            // Body patterns after the art_value prefix. The TEXT group must start with whitespace
            // or with a character other than whitespace, '^' or '1'. This one accepts text ending
            // in a period, so " Some text." matches here.
            article.AddRegEx(new RegularExpression(art_value + @"(?<TEXT>((\s+.*|[^\s^1].*)))\.\s*$"));
            article.AddRegEx(new RegularExpression(art_value + @"(?<TEXT>((\s+.*|[^\s^1].*)))[,;]\s*$", true));
            // Matches a body that is only "(uchylony)" followed by a period, with optional
            // whitespace around both.
            article.AddRegEx(new RegularExpression(art_value + @"(?<TEXT>\s*\(uchylony\))\s*\.\s*$"));
            // Accepts text whose last non-space character is not a colon, period or any of the
            // listed quotation marks, so " Some text" with no ending mark matches.
            article.AddRegEx(new RegularExpression(art_value + @"(?<TEXT>((\s+.+|[^\s^1].*)[^:\.„”“”]))\s*$", true));
            article.AddRegEx(new RegularExpression(art_value + @"(?<TEXT>\s*\(uchylony\))\s*\.\s*$"));
            article.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            // The same element may follow at level zero, and it gets a new value.
            article.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            // Each of these entries lets a higher-level element follow by starting from a parent
            // of the named type at Levels.up, with a new value.
            article.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            article.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            // Annex-type and "uzasadnienie" elements may follow as new level-zero elements with
            // plus counting.
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            INextElement cyfraRzymskaElement = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            cyfraRzymskaElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string> { "par", "art" }));
            article.AddNextElement(cyfraRzymskaElement);
            INextElement wielkaLiteraElement = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            wielkaLiteraElement.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string> { "par", "art" }));
            article.AddNextElement(wielkaLiteraElement);
            // Created as a child of the parents listed in jednWyzszegorzedu0. Both conditions must
            // be attached: an empty special end character together with a parent of the type, and
            // no previous "par" or "art" element.
            INextElement cyfraRzymskaWyzszegoRzeduElement = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0);
            cyfraRzymskaWyzszegoRzeduElement.AddCondition(new Condition(Condition.ConditionType.hasEmptySpecialEndCharAndHasParentOfType));
            cyfraRzymskaWyzszegoRzeduElement.AddCondition(new Condition(Condition.ConditionType.hasNoPreviousElemOfType, new List<string> { "par", "art" }));
            article.AddNextElement(cyfraRzymskaWyzszegoRzeduElement);
            INextElement wielkaLiteraWyzszegoRzeduElement = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0);
            wielkaLiteraWyzszegoRzeduElement.AddCondition(new Condition(Condition.ConditionType.hasEmptySpecialEndCharAndHasParentOfType));
            wielkaLiteraWyzszegoRzeduElement.AddCondition(new Condition(Condition.ConditionType.hasNoPreviousElemOfType, new List<string> { "par", "art" }));
            article.AddNextElement(wielkaLiteraWyzszegoRzeduElement);
            // Each higher unit gets its own parent-symbol list, jednWyzszegorzedu0 through
            // jednWyzszegorzedu5, in the order the lines list them.
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5));
            // A first-ustep element after the article is still accepted at the lower level, but
            // because it is added through AddNextElementWithSyntacticError it carries this
            // description, a structure error type and the structure_parUstep kind.
            INextElement ustep_pierwszy_dwukropek = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            ustep_pierwszy_dwukropek.ErrorDescription = "Scal artykuł i ustęp pierwszy w jedną jednostkę.";
            ustep_pierwszy_dwukropek.ErrorType = ErrorType.structure;
            ustep_pierwszy_dwukropek.ErrorKind = ErrorKind.structure_parUstep;
            article.AddNextElementWithSyntacticError(ustep_pierwszy_dwukropek);
            INextElement ustep_pierwszy_kropka = new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            ustep_pierwszy_kropka.ErrorDescription = "Scal artykuł i ustęp pierwszy w jedną jednostkę.";
            ustep_pierwszy_kropka.ErrorKind = ErrorKind.structure_parUstep;
            ustep_pierwszy_kropka.ErrorType = ErrorType.structure;
            article.AddNextElementWithSyntacticError(ustep_pierwszy_kropka);
            // "srodtytul" is registered twice: once reached from an upper level starting at a
            // parent of that type, and once as a new level-zero element.
            article.AddNextElement(new NextElement("srodtytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.plus, false));
            article.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "srodtytul", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            // Symbols of article variants that count as the same element as "art".
            article.SameElementsSymbols = new List<string> {
                                                        "art_zm_gl", "art_zm_dod", "art_zm", "art_zm_uchyl",
                                                        "art_ustep_pierwszy_slubowanie", "art_slubowanie",
                                                        "art_ustep_pierwszy_kropka", "art_ustep_pierwszy_dwukropek",
                                                        "art_par_pierwszy_slubowanie", "art_par_pierwszy_kropka", "art_par_pierwszy_dwukropek",
                                                        "art_wstep_do_wylicz", "art_pusty"};
            // Symbols treated as the same element when reporting errors.
            article.ErrorSameElementsSymbols = new List<string> { "art", "art_wstep_do_wylicz" };
            article.EndChar = ".";
            // Shared helpers add the citation-end, special end-character, unit-text and indent
            // settings. They run after EndChar is set and before the display settings below.
            AddKoniecCytowania(article);
            AddSpecialEndChars(article);
            AddTrescJednostki(article);
            AddSpecialIndent_ArtParUstep_Cytowania(article);
            AddSpecialIndent_ArtUstep_ArtPar_Pierwszy_Cytowania(article);
            article.DisplaySymbol = "Art";
            // Document heading range: symbol, period plus HARD_SPACE, value, then a period. With
            // value 5 it renders "Art." + hard space + "5.".
            IParagraphRange articleValuePart1 = new ParagraphRange();
            articleValuePart1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            articleValuePart1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "." + HARD_SPACE));
            articleValuePart1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            articleValuePart1.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            articleValuePart1.Format = new RangeFormat(true, false);
            article.DocDisplayValue.Add(articleValuePart1);
            IParagraphRange articleValuePart2 = new ParagraphRange();
            // The trailing textAfterValaue characters are emitted only when the unit has text, in
            // a second range with a different RangeFormat.
            articleValuePart2.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            articleValuePart2.Format = new RangeFormat(false, false);
            article.DocDisplayValue.Add(articleValuePart2);
            article.Paragraph_LeftIndent = new Paragraph_Indent();
            // The first-line indent follows the global left indent, while the left indent uses the
            // default Paragraph_Indent.
            article.Paragraph_FirstLineIndent = new Paragraph_Indent(Paragraph_Indent.ParagraphIndentType.GlobalLeftIndent);
            // DisplayValue
            IParagraphRange displayValue = new ParagraphRange();
            // Tree label: symbol, period, value, a space, then the first 30 characters of the
            // text. With value 5 it shows "Art.5 " and the text start, with no space after the
            // period, unlike the document heading.
            displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            displayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            article.TreeDisplayValue = displayValue;
            // DisplayTextAfterText
            IParagraphRange displayTextAfterText = new ParagraphRange();
            displayTextAfterText.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemEndChar));
            article.DocDisplayTextAfterText.Add(displayTextAfterText);
            article.LevelLowStructureElemSymbol = "ustep_kropka";
            // UpperCaseType.none leaves the body text in its typed case.
            IRangeFormat articleFormat = new RangeFormat();
            articleFormat.UpperCase = RangeFormat.UpperCaseType.none;
            article.FormatOfText = articleFormat;
            // Space before the paragraph is set to 9. It is the last property assigned before the
            // element is handed to docType below.
            article.SpaceBefore = 9f;
            // dodanie do drzewa
            docType.AddStructureElement(article);
        }
    }
}
