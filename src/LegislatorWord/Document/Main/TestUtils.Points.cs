/*
 * Builds and registers the definitions of numbered points ("punkt") in a DocumentGroup, with one
 * public method for each variant, told apart by how the point's line ends: semicolon,
 * "lub"/"oraz", full stop, colon, or no end character. Each method creates a StructureElement,
 * adds the regular expressions that recognise a paragraph as that variant, and lists the elements
 * that may follow it. It then adds the element to the group with AddStructureElement. Every
 * variant other than "pkt" sets BaseElementSymbol to "pkt", and "pkt" names those variants in its
 * successor and error lists, so they are linked to one another by symbol strings. Pattern
 * fragments and helper methods of the partial class TestUtils are reused across the variants.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Punkt z "; ".
        /// </summary>
        public static void Punkt_Srednik(DocumentGroup docType)
        {
            // "pkt" is the semicolon variant and the base that the other variants name through
            // BaseElementSymbol; it alone gets the XML, indent and display setup.
            StructureElement pkt;
            pkt = new StructureElement("pkt", "punkt", docType);
            pkt.ConvertListToText = true;
            pkt.IsUnit = true;
            pkt.SpaceBefore = 6;
            pkt.LevelUp = true;
            pkt.ChangeLevelOnEnter = true;
            pkt.CanBePrim = true;
            // Children of a point are numbered as "lit", which agrees with
            // LevelLowStructureElemSymbol set below.
            pkt.NumberingChildsSymbols = new List<string>() { "lit" };
            pkt.SameErrorElementSymbolsNotExists = false;
            // The first pattern matches text ending in ";" with optional trailing whitespace; the
            // second matches a repealed point, whose TEXT group is "(uchylony)" followed by ";".
            pkt.AddRegEx(new RegularExpression(pkt_value + punkt_text + @";\s*$"));
            pkt.AddRegEx(new RegularExpression(pkt_value + @"(?<TEXT>\s*\(uchylony\))\s*;\s*$"));
            //jak nie ma ";"
            pkt.AddRegEx(new RegularExpression(pkt_value + punkt_text + @",\s*$", true));
            // In the bare-number form, a line "12a)" gives VALUE "12a" and an empty TEXT. The line
            // "12a) x" does not match, because only whitespace may follow the parenthesis.
            pkt.AddRegEx(new RegularExpression(@"^\s*(?<VALUE>[0-9]+[a-zA-Z]*)\)\s*(?<TEXT>)$", true));

            // XML output writes the point as a "punkt" element with formatted text and an "nr"
            // attribute filled from the unit value.
            XmlConfig xmlConfig = new XmlConfig("punkt", XmlConfig.ValueTypes.formattedText);
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));
            pkt.XmlConfigs.Add(xmlConfig);
            // Parent symbols used in error descriptions: the two annex kinds, article, paragraph
            // and the "ustep_kropka" variant.
            pkt.ErrorDescription_ParentSymbols = new List<string>() { "zalacznik", "zalacznik_zalacznika", "art", "par", "ustep_kropka" };
            pkt.DisplaySymbol2 = "pkt ";
            // The semantic-error pattern requires only the value prefix followed by anything, so
            // it is looser than the recognition patterns.
            pkt.SemanticErrorRegularExpr = new RegularExpression(pkt_value + @".*\s*$");
            // Removing "^" from pkt_value lets the value pattern match after the quotation-start
            // prefix instead of being anchored to the start of the line.
            pkt.GlobalRegularExpr = new RegularExpression(poczatekCytowania_wszystkieZnaki + pkt_value.Replace("^", "") + @".*\s*$");
            pkt.SemanticError = true;
            // The Arabic number with an optional letter agrees with the VALUE group
            // [0-9]+[a-zA-Z]* in the bare-number pattern.
            pkt.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            // EndChar ";" matches the first recognition pattern. The level links go down to "lit"
            // and up to "ustep_kropka".
            pkt.EndChar = ";";
            pkt.LevelLowStructureElemSymbol = "lit";
            pkt.LevelUpStructureElemSymbol = "ustep_kropka";

            // This holder is reused for successor entries that need a condition attached before
            // they are added.
            INextElement nextElement;

            //pkt
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // This successor is offered only when the isDocumentType condition holds for
            // "OBWIESZCZENIE".
            nextElement = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_pktUstepuDrugiego", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false);
            nextElement.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "OBWIESZCZENIE" }));
            pkt.AddNextElement(nextElement);
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            // The sameElement entry lets another semicolon point follow. It is the only entry in
            // this list that gets true as its last argument.
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.sameElement, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            pkt.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_brakZnaku", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            //pkt_lub
            pkt.SameElementsSymbols = new List<string>() { "pkt_lub" };
            pkt.ErrorSameElementsSymbols = new List<string>() { "pkt", "pkt_kropka", "pkt_dwukropek", "pkt_brakZnaku" };
            // The same three variants are the base elements used when the level changes.
            pkt.BaseElemsSymbolsInChangingLevel = new List<string>() { "pkt_kropka", "pkt_dwukropek", "pkt_brakZnaku" };

            // The shared helpers run before docType.AddStructureElement, so whatever they set on
            // pkt is in place when the element is registered.
            AddKoniecCytowania(pkt);
            AddSpecialEndChars(pkt);
            AddTrescJednostki(pkt);
            AddDisableOnEnterCondition(pkt);

            // The first-line indent takes the parent's left indent. The left indent is built from
            // two entries: ElemValue and ParentRealLeftIndent.
            pkt.Paragraph_FirstLineIndent = new Paragraph_Indent(true);

            pkt.Paragraph_FirstLineIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentLeftIndent));

            pkt.Paragraph_LeftIndent = new Paragraph_Indent();

            pkt.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ElemValue));
            pkt.Paragraph_LeftIndent.AddTextTypeIndent(new TextType_Indent(TextType_Indent.TextType.ParentRealLeftIndent));


            AddSpecialIndent_Cytowania(pkt);


            // DisplaySymbol "pkt." is a separate property from DisplaySymbol2 "pkt " set earlier;
            // both are kept.
            pkt.DisplaySymbol = "pkt.";

            //value
            IParagraphRange range = new ParagraphRange();
            // The document label is the value followed by ")", so point 3 shows as "3)". The next
            // range adds textAfterValaue only when the point has text.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ")"));
            range.Format = new RangeFormat();
            pkt.DocDisplayValue.Add(range);

            //text value
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            range.Format = new RangeFormat();
            pkt.DocDisplayValue.Add(range);

            //tree
            range = new ParagraphRange();
            // The tree label is elemDisplaySymbol, a space and the value, with a default
            // RangeFormat.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range.Format = new RangeFormat();
            pkt.TreeDisplayValue = range;

            //koniec textu przy zapisie na drzewo
            range = new ParagraphRange();
            // When text is written to the tree, only its first 30 characters are added after the
            // label.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            pkt.DocDisplayTextAfterText.Add(range);
            // Registration is the last step, after every property, pattern and range has been set.
            docType.AddStructureElement(pkt);
        }

        /// <summary>
        /// Punkt z "lub" lub "oraz".
        /// </summary>
        public static void Punkt_Lub(DocumentGroup docType)
        {
            // pkt_lub matches a point ending with "lub" or "oraz" through punkt_text_lubOraz. It
            // sets no numbering type, end character or successors of its own, and names "pkt" as
            // its base.
            StructureElement pkt_lub;
            pkt_lub = new StructureElement("pkt_lub", "punkt", docType);
            pkt_lub.BaseElementSymbol = "pkt";
            // This must follow the BaseElementSymbol assignment, because the value is read at this
            // point; in this order both properties end up as "pkt".
            pkt_lub.BaseNextEnterElementSymbol = pkt_lub.BaseElementSymbol;
            pkt_lub.AddRegEx(new RegularExpression(pkt_value + punkt_text_lubOraz));
            AddKoniecCytowania(pkt_lub);
            AddSpecialEndChars(pkt_lub);
            AddDisableOnEnterCondition(pkt_lub);
            docType.AddStructureElement(pkt_lub);
        }

        /// <summary>
        /// Dla punktu z kropką.
        /// </summary>
        public static void Punkt_Kropka(DocumentGroup docType)
        {
            // pkt_kropka matches a point ending with "."; every successor it lists leaves the
            // point level or starts a new top-level element.
            StructureElement pkt_kropka;
            pkt_kropka = new StructureElement("pkt_kropka", "punkt", docType);
            pkt_kropka.BaseElementSymbol = "pkt";
            pkt_kropka.SameErrorElementSymbolsNotExists = false;
            // The pattern is the same as the semicolon one, with an escaped full stop as the last
            // character before optional whitespace.
            pkt_kropka.AddRegEx(new RegularExpression(pkt_value + punkt_text + "\\.\\s*$"));
            pkt_kropka.EndChar = ".";
            pkt_kropka.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            //ustep
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 1, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, true) { ChildElem = true });
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 2, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false) { ChildElem = true });
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.elementFromUpLevel, 3, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false) { ChildElem = true });

            // Further successors are searched from a parent of the named type. ustep_kropka, par
            // and art get true and the higher units get false. The roman-numeral and
            // capital-letter units use Levels.up, and the rest use Levels.zero.
            pkt_kropka.AddNextElement(new NextElement("ustep_kropka", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            pkt_kropka.AddNextElement(new NextElement("par", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            pkt_kropka.AddNextElement(new NextElement("art", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, true));
            pkt_kropka.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // Annexes, annexes of annexes and the justification may start after a full-stop point
            // as new elements counted with plus.
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // Higher units are new elements limited by the parent-symbol lists jednWyzszegorzedu0
            // to 5. The roman-numeral, capital-letter and "czesc" entries share list 0; ksiega
            // uses 1, tytul 2, dzial 3, rozdzial 4 and oddzial 5.
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));
            pkt_kropka.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5));
            // These entries use HierarchicElementChild at Levels.up for par and
            // ustep_pierwszy_kropka.
            pkt_kropka.AddNextElement(new NextElement("par", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            pkt_kropka.AddNextElement(new NextElement("ustep_pierwszy_kropka", NextElement.NextElementType.nextEnterElementOfElemFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // The same helpers as pkt are called here, in a different order.
            AddSpecialEndChars(pkt_kropka);
            AddDisableOnEnterCondition(pkt_kropka);
            AddKoniecCytowania(pkt_kropka);
            AddTrescJednostki(pkt_kropka);
            docType.AddStructureElement(pkt_kropka);
        }
        /// <summary>
        /// Punkt dla ":". Powoduje pojawienie się podpunktów w "lit".
        /// </summary>
        public static void Punkt_Dwukropek(DocumentGroup docType)
        {
            // pkt_dwukropek matches a point ending with ":". Every successor it lists is a letter
            // at Levels.low, and none stays at the point level.
            StructureElement pkt_dwukropek;
            pkt_dwukropek = new StructureElement("pkt_dwukropek", "punkt", docType);
            pkt_dwukropek.BaseElementSymbol = "pkt";

            pkt_dwukropek.SameErrorElementSymbolsNotExists = false;
            // The colon pattern matches punkt_text followed by ":" and optional trailing
            // whitespace.
            pkt_dwukropek.AddRegEx(new RegularExpression(pkt_value + punkt_text + ":\\s*$"));
            pkt_dwukropek.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            pkt_dwukropek.EndChar = ":";
            // The colon introduces letters. The lit entries below use Levels.low, so they open a
            // level beneath the point.
            AddEmptyLine(pkt_dwukropek, true);

            //literka - zmieniona, dodana, uchylona, uchylona kropka
            pkt_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            // Every letter successor counts with plus. Only plain lit and lit_dwukropek get true
            // as their last argument.
            pkt_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            pkt_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            // The announcement letter is offered only when the document type is "OBWIESZCZENIE".
            INextElement next_pkt_dwukropek = new NextElement(NextElement.NextElementType.newElement, "obwieszczenie_lit", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false);
            next_pkt_dwukropek.AddCondition(new Condition(Condition.ConditionType.isDocumentType, new List<string>() { "OBWIESZCZENIE" }));

            pkt_dwukropek.AddNextElement(next_pkt_dwukropek);
            pkt_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            pkt_dwukropek.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "lit_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            AddTrescJednostki(pkt_dwukropek);
            // AddLiteraTiretBlad is given true for this element.
            AddLiteraTiretBlad(pkt_dwukropek, true);
            docType.AddStructureElement(pkt_dwukropek);
            // EndTextOnTree is assigned after AddStructureElement, on the same object reference
            // that was passed to the group.
            pkt_dwukropek.EndTextOnTree = endTextOnTree;
        }

        /// <summary>
        /// Dla punktu bez znaku końcowego.
        /// </summary>
        public static void Punkt_BrakZnaku(DocumentGroup docType)
        {
            // pkt_brakZnaku matches a point with no end character and sets no EndChar.
            StructureElement pkt_brakZnaku;
            pkt_brakZnaku = new StructureElement("pkt_brakZnaku", "punkt", docType);
            pkt_brakZnaku.BaseElementSymbol = "pkt";
            pkt_brakZnaku.SameErrorElementSymbolsNotExists = false;
            // TEXT captures everything up to and including the punkty_znakiKoncowe_bezZnakow
            // fragment; only whitespace may follow it.
            pkt_brakZnaku.AddRegEx(new RegularExpression(pkt_value + "(?<TEXT>.*" + punkty_znakiKoncowe_bezZnakow + ")\\s*$"));
            pkt_brakZnaku.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            // This is the only successor listed. It is offered only when
            // hasFirstParentOfMainBaseType finds "tiret", and it counts with plus at the same
            // level.
            INextElement pkt_brakZnaku_next_zm_brakZnaku = new NextElement(NextElement.NextElementType.newElement, "pkt_czesc_wpolna_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true);
            pkt_brakZnaku_next_zm_brakZnaku.AddCondition(new Condition(Condition.ConditionType.hasFirstParentOfMainBaseType, new List<string> { "tiret" }));
            pkt_brakZnaku.AddNextElement(pkt_brakZnaku_next_zm_brakZnaku);

            AddKoniecCytowania(pkt_brakZnaku);
            AddSpecialEndChars(pkt_brakZnaku);
            AddDisableOnEnterCondition(pkt_brakZnaku);
            AddTrescJednostki(pkt_brakZnaku);
            docType.AddStructureElement(pkt_brakZnaku);
        }
    }
}
