/*
 * Registers the dash-item (tiret) structure elements of a DocumentGroup, one StructureElement per
 * trailing-punctuation variant. Tiret_Przecinek builds the full "tiret" definition: recognition
 * and error regexes, display ranges, indents and the rules for which element may follow. The other
 * methods build lighter variants whose BaseElementSymbol is "tiret" and which differ mainly in the
 * final character their regex demands and in where the next paragraph may go. Each method ends by
 * passing its element to docType.AddStructureElement, and shared pieces come from helpers such as
 * AddKoniecCytowania and AddTrescJednostki.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils { 













        public static void Tiret_Przecinek(DocumentGroup docType)
        {
            // The first argument is the symbol by which every other rule in this file refers to
            // the element, for example the BaseElementSymbol of each variant and the
            // ErrorSameElementsSymbols list below.
            StructureElement tiret = new StructureElement("tiret", "tiret", docType);
            // "tiretpodwojne" is the same symbol that Tiret_Dwukropek opens one level down after a
            // colon, and "lit" is the symbol named for the level above.
            tiret.LevelLowStructureElemSymbol = "tiretpodwojne";
            tiret.ChangeLevelOnEnter = true;
            tiret.LevelUp = true;
            tiret.IsUnit = true;
            tiret.LevelUpStructureElemSymbol = "lit";

            IXmlConfig xmlConfig = new XmlConfig("tiret");
            // With IsUnit set, the "nr" attribute of the "tiret" XML element is given the
            // unitValue type.
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            tiret.XmlConfigs.Add(xmlConfig);

            // Matches a tiret whose text ends in a comma, optionally followed by trailing
            // whitespace. The variants below reuse tiret_value and litera_text and differ only in
            // the final character (";", ".", ":"), so each EndChar agrees with its regex.
            tiret.AddRegEx(new RegularExpression(tiret_value + litera_text + @",\s*$"));

            tiret.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik","zalacznik_zalacznika", "art", "par", "ustep_kropka", "pkt", "lit" };

            tiret.DisplaySymbol2 = "tiret";

            // A second pattern matches a paragraph that holds nothing but one tiretSgn character
            // and whitespace, i.e. a bare dash with no text.
            tiret.AddRegEx(new RegularExpression("^\\s*[" + tiretSgn + @"]\s*$", true));

            tiret.SameErrorElementSymbolsNotExists = false;

            tiret.SpaceBefore = 6;

            tiret.EndChar = ",";

            tiret.NumberingType = StructureElement.NumberingTypes.Kolejnosc;

            tiret.SemanticError = true;
            // Looser than the recognition regex: any text after tiret_value matches, whatever the
            // final character, so a dash line with a wrong ending still matches this pattern.
            tiret.SemanticErrorRegularExpr = new RegularExpression(tiret_value + ".*" + @"\s*$");

            // The "^" is stripped from tiret_value because the pattern now starts with the
            // quotation prefix; an anchor left after that prefix could only match at the start of
            // the text, so a quoted tiret would never match.
            tiret.GlobalRegularExpr = new RegularExpression(poczatekCytowania_wszystkieZnaki + tiret_value.Replace("^", "") + ".*" + @"\s*$");

            // Lists "tiret" and four of its variants from this file: semicolon, full stop, no sign
            // and colon. "tiret_lub" is not here; it is given separately in SameElementsSymbols
            // below.
            tiret.ErrorSameElementsSymbols = new List<string>() { "tiret", "tiret_srednik", "tiret_kropka", "tiret_brakZnaku", "tiret_dwukropek" };


            // Tiret_Dwukropek is the only method in this file that passes true here; the other
            // variants pass false.
            AddEmptyLine(tiret, false);

            // A comma-ended tiret may be followed by another tiret variant at the same level,
            // counted with plus. Each allowed successor is a separate NextElement entry.
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_srednik",
                             StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm_uchyl_kropka",
                           StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm_dod",
              StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm",
                       StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_zm_uchyl",
           StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));


            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_kropka",
                            StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_dwukropek",
                         StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            // Same-element rule: a repeated tiret stays at level zero and takes a new value. This
            // is the only entry in this method with the final flag set to true.
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.sameElement,
                                                   StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));

            // Alternatively the next paragraph may belong to the element one level up, with a new
            // value.
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1,
                                               StructureElement.Levels.up,
                                               StructureElement.CountingTypes.newValue, false));

            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "tiret_brakZnaku",
                      StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));


            // "tiret_lub" (the variant ending in an alternative conjunction) is treated as the
            // same element as "tiret".
            tiret.SameElementsSymbols = new List<string>() { "tiret_lub" };

            AddKoniecCytowania(tiret);


            AddSpecialEndChars(tiret);

            AddTrescJednostki(tiret);

            AddDisableOnEnterCondition(tiret);

            AddSpecialIndent_Cytowania(tiret);

            // The display symbol is the en dash. DocDisplayValue below prints it, followed by the
            // characters held in textAfterValaue.
            tiret.DisplaySymbol = "–";

            IParagraphRange range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            range.Format = new RangeFormat(false, false);
            tiret.DocDisplayValue.Add(range);

            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, textAfterValaue));
            range.Format = new RangeFormat(false, false);
            tiret.DocDisplayValue.Add(range);

            // The left indent draws on two parent measures, while the first-line indent draws only
            // on the parent's real left indent.
            tiret.Paragraph_LeftIndent = new Paragraph_Indent();
            tiret.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));
            tiret.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));
            tiret.Paragraph_FirstLineIndent = new Paragraph_Indent(true);
            tiret.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));

            // In the tree the node is shown as the literal "tiret" followed by the element's
            // value.
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "tiret"));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            tiret.TreeDisplayValue = range;

            range = new ParagraphRange();
            // After the document display value, the first thirty characters of the paragraph text
            // are shown.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            tiret.DocDisplayTextAfterText.Add(range);

            docType.AddStructureElement(tiret);
        }


        public static void Tiret_Lub(DocumentGroup docType)
        {
            // The variant for a tiret that ends with the "lub/oraz" wording rather than a
            // punctuation mark; it has no EndChar and adds no NextElement rules of its own.
            StructureElement tiret = new StructureElement("tiret_lub", "tiret", docType);

            tiret.BaseElementSymbol = "tiret";

            // Copies "tiret" so that pressing Enter on this variant uses the base tiret as the
            // next element.
            tiret.BaseNextEnterElementSymbol = tiret.BaseElementSymbol;

            // litera_text_lubOraz takes the place of litera_text plus an end character; nothing
            // else in the pattern changes.
            tiret.AddRegEx(new RegularExpression(tiret_value + litera_text_lubOraz));

            AddKoniecCytowania(tiret);
            AddSpecialEndChars(tiret);
            AddDisableOnEnterCondition(tiret);

            docType.AddStructureElement(tiret);
        }

        public static void Tiret_Dwukropek(DocumentGroup docType)
        {
            // The colon variant: a tiret that introduces lower-level items.
            StructureElement tiret = new StructureElement("tiret_dwukropek", "litera", docType);

            tiret.BaseElementSymbol = "tiret";

            tiret.SameErrorElementSymbolsNotExists = false;

            // Matches a tiret whose text ends in ":" with optional trailing whitespace.
            tiret.AddRegEx(new RegularExpression(tiret_value + litera_text + @":\s*$"));

            tiret.EndChar = ":";

            AddEmptyLine(tiret, true);

            // The condition is attached only to the tiretpodwojne rule below, which opens a double
            // tiret one level down (Levels.low) after the colon.
            ICondition condition = new Condition(Condition.ConditionType.nodeAfterHasNOTNewValue);

            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement, "tiretpodwojne",
                                                    StructureElement.Levels.low,
                                                    StructureElement.CountingTypes.plus, true);
            nextElem.AddCondition(condition);
            tiret.AddNextElement(nextElem);

            // Only this variant adds the letter and point error rules.
            AddLiteraBlad(tiret);
            AddPunktBlad(tiret);

            AddTrescJednostki(tiret);

            docType.AddStructureElement(tiret);

            // EndTextOnTree is assigned after the element has been passed to AddStructureElement,
            // on the same local element.
            tiret.EndTextOnTree = endTextOnTree;
        }

        public static void Tiret_Srednik(DocumentGroup docType)
        {
            // The semicolon variant, which ends a run of tirets inside a point.
            StructureElement tiret = new StructureElement("tiret_srednik", "tiret", docType);

            tiret.BaseElementSymbol = "tiret";

            tiret.SameErrorElementSymbolsNotExists = false;
            // Matches a tiret whose text ends in ";" with optional trailing whitespace.
            tiret.AddRegEx(new RegularExpression(tiret_value + litera_text + ";" + @"\s*$"));

            tiret.EndChar = ";";

            AddEmptyLine(tiret, false);


            // After a semicolon, control returns to the nearest ancestor of type "pkt", and the
            // next paragraph takes a new value at that level.
            tiret.AddNextElement(new NextElement("pkt", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType,
                0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));


            AddKoniecCytowania(tiret);

            AddSpecialEndChars(tiret);

            AddTrescJednostki(tiret);

            docType.AddStructureElement(tiret);
        }

        /// <summary>
        /// The full-stop variant closes a tiret and can hand the next paragraph to almost any
        /// higher unit of the act.
        /// </summary>
        public static void Tiret_Kropka(DocumentGroup docType)
        {
            StructureElement tiret = new StructureElement("tiret_kropka", "tiret", docType);

            tiret.BaseElementSymbol = "tiret";

            // Matches a tiret whose text ends in "." with optional trailing whitespace.
            tiret.AddRegEx(new RegularExpression(tiret_value + litera_text + @"\.\s*$"));

            tiret.EndChar = ".";

            tiret.SameErrorElementSymbolsNotExists = false;
            AddEmptyLine(tiret, false);

            // These first three rules climb to the nearest ustep_kropka, art or par ancestor, each
            // with the final flag set to true.
            tiret.AddNextElement(new NextElement("ustep_kropka", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType,
                0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            tiret.AddNextElement(new NextElement("art", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType,
                0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            tiret.AddNextElement(new NextElement("par", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType,
                0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            // A generic climb of three levels up; unlike the one-level climb in Tiret_Przecinek,
            // it passes an extra trailing true argument.
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 3,
                 StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false, true));
            // Higher structural units reached from an ancestor of the given type, all with the
            // flag false; the two "WyzszegoRzedu" entries use Levels.up instead of Levels.zero.
            tiret.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType,
                0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            tiret.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType,
                0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // Annexes, annexes of annexes and the justification may start as new elements after a
            // full stop; these rules take the extra true argument after the level.
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik",
                StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika",
                StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki",
                StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika",
                StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            tiret.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie",
                StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));

            //jednaWyzszegoRzedu

            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero,
                                                                             true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero,
                                                                              true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5);
            tiret.AddNextElement(nextElem);

            // The last rule is the next-on-Enter element of a "par" ancestor, taken one level up
            // with a new value.
            tiret.AddNextElement(new NextElement("par", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0,
                StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));


            AddKoniecCytowania(tiret);

            AddSpecialEndChars(tiret);

            AddTrescJednostki(tiret);

            docType.AddStructureElement(tiret);
        }

        /// <summary>
        /// The variant for a tiret with no closing punctuation sign.
        /// </summary>
        public static void Tiret_BrakZnaku(DocumentGroup docType)
        {
            StructureElement tiret = new StructureElement("tiret_brakZnaku", "tiret", docType);

            tiret.BaseElementSymbol = "tiret";

            AddSpecialEndChars(tiret);

            tiret.SameErrorElementSymbolsNotExists = false;

            AddDisableOnEnterCondition(tiret);

            // Captures the text in the named group TEXT, which must end with whatever
            // literyTirety_znakiKoncowe matches, followed by optional whitespace.
            tiret.AddRegEx(new RegularExpression(tiret_value + "(?<TEXT>.*" + literyTirety_znakiKoncowe + @")\s*$"));

            AddEmptyLine(tiret, false);

            // This single condition object is shared by all three rules below, so each rule allows
            // its "common part" element only when no previous element of type "tiret" exists.
            ICondition condition = new Condition(Condition.ConditionType.hasNoPreviousElemOfType,
                new List<string>() { "tiret" });

            // Of the three common-part successors, only the semicolon one passes true as the final
            // flag.
            INextElement nextElem = new NextElement(NextElement.NextElementType.newElement,
                "tiret_czesc_wpolna_srednik", StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, true);
            nextElem.AddCondition(condition);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement,
                TIRET_CZESC_WSPOLNA_BASE, StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, false);
            nextElem.AddCondition(condition);
            tiret.AddNextElement(nextElem);

            nextElem = new NextElement(NextElement.NextElementType.newElement,
                "tiret_czesc_wpolna_przecinek", StructureElement.Levels.zero,
                StructureElement.CountingTypes.plus, false);
            nextElem.AddCondition(condition);
            tiret.AddNextElement(nextElem);


            AddKoniecCytowania(tiret);
            AddTrescJednostki(tiret);

            docType.AddStructureElement(tiret);
        }

    }
}
