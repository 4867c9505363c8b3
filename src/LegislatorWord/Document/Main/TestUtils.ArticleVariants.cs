/*
 * Defines three kinds of article line by configuring a StructureElement for each and registering
 * it with the given DocumentGroup: an empty article, an article that introduces an enumeration and
 * ends with a colon, and an article merged with its first § paragraph. Each method follows the
 * same sequence. It sets the symbol, base symbol "art", matching regular expressions and
 * numbering, then adds the NextElement entries for the elements that may follow, then the
 * paragraph ranges that build the displayed label. It calls AddStructureElement last. Shared
 * patterns and lists such as art_value, art_par1_value and jednWyzszegorzedu0–5 are fields of
 * TestUtils, and all three methods also call the helpers AddKoniecCytowania, AddSpecialEndChars
 * and AddTrescJednostki.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        //################################## ARTYKUŁ PUSTY ###########################################v
        // '30' - 'art pusty' - 'artykuł'
        public static void ArtykulPusty(DocumentGroup docType)
        {
            //gdy nazwa elementu jest równa symbolowi bazowemu, nie piszemy symbolu przed nazwą
            StructureElement strEl;
            // The element is identified by the symbol "art_pusty" and shown under the name
            // "artykuł"; other elements refer to it by that symbol, for example in its own first
            // NextElement entry below.
            strEl = new StructureElement("art_pusty", "artykuł", docType);

            strEl.SemanticError = true;

            // Redefinicja wyrażenia regularnego
            RegularExpression re = new RegularExpression(artykul_pusty_value + "$");
            // Appending "$" anchors artykul_pusty_value at the end of the paragraph text, so a
            // line that has anything after the pattern does not match this element.
            strEl.AddRegEx(re);
            strEl.SameErrorElementSymbolsNotExists = true;

            strEl.AlignmentAsPrevoiusNodeOfTheSameMainBaseType = true;

            // Numbering is tied to "zalacznik" as the parent and to "ustep_kropka" and "pkt" as
            // children, so those symbols must exist in the same DocumentGroup for the links to
            // resolve.
            strEl.NumberingParentSymbol = "zalacznik";

            strEl.NumberingChildsSymbols = new List<string> { "ustep_kropka", "pkt" };

            //aby numerowanie sąsiadujące nie powodowało przerzucania na poziom wyżej/niżej

            strEl.ChangingLevelOnEnter_ClearParagraph = false;
            strEl.AddNewLineIfCreatedAsNextEnter = true;

            //Domyślne atrybuty elementu "artykul":
            IXmlConfig xmlcfg;
            // The XML output node is "artykul" with a formatted-text value and two default
            // attributes: "nr", which takes the unit value, and "symbol-wysrodkowany", which is
            // fixed to "tak".
            xmlcfg = new XmlConfig
                ("artykul", XmlConfig.ValueTypes.formattedText);

            xmlcfg.DefaultAttributes.Add(new XmlAttribute("nr", XmlAttribute.XmlAttributeValueType.unitValue));

            xmlcfg.DefaultAttributes.Add(new XmlAttribute("symbol-wysrodkowany", "tak"));
            strEl.XmlConfigs.Add(xmlcfg);

            strEl.EndChar = ".";

            // The same numbering type is set on all three article variants in this file, which
            // keeps their numbers comparable.
            strEl.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            strEl.BaseElementSymbol = "art";

            strEl.SemanticError = true;

            // Following entries are added in sequence: another empty article on the same level
            // starts a new count, and the paragraph and point variants after it sit one level
            // lower and count upward.
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "art_pusty", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));

            // Dodane 27-11-2013 (#pod pusty artykul nie mozna wstawic)
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_pierwszy_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));

            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_kropka", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            // These entries use elementFromUpLevel_startFromParentOfType with 0 for each higher
            // unit, from part and book down to the two higher-order numbered units, and start a
            // new count one level up.
            strEl.AddNextElement(new NextElement("czesc", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("ksiega", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("tytul", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("dzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("rozdzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("oddzial", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("cyfraRzymskaWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            strEl.AddNextElement(new NextElement("wielkaLiteraWyzszegoRzedu", NextElement.NextElementType.elementFromUpLevel_startFromParentOfType, 0, StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));

            // Annexes and the justification are offered at level zero with the extra true argument
            // and an incrementing count.
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalacznik_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "zalaczniki_zalacznika", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "uzasadnienie", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false));
            // Higher-order units are offered as children of parent symbols. Each one is paired
            // with its own jednWyzszegorzedu list, from 0 for the numbered units and part up to 5
            // for oddzial.
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "cyfraRzymskaWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "wielkaLiteraWyzszegoRzedu", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "czesc", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu0));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "ksiega", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu1));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "tytul", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu2));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "dzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu3));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "rozdzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu4));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement_childOfParentsSymbols, "oddzial", StructureElement.Levels.zero, true, StructureElement.CountingTypes.plus, false, jednWyzszegorzedu5));

            // pt1, końcowy podpunkt do wstawiania treści jednostki, na samym końcu
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "trescJednostkiDwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            // Of all the entries added to this element, only this final trescJednostki entry
            // passes true as the last argument.
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "trescJednostki", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            // Centered alignment matches the "symbol-wysrodkowany" = "tak" attribute written to
            // XML above.
            strEl.Paragraph_Alignment = new Paragraph_Alignment(Paragraph_Alignment.AlignmentType.center);

            AddKoniecCytowania(strEl);
            AddSpecialEndChars(strEl);
            AddTrescJednostki(strEl);

            ParagraphRange elem;

            // The first document range joins the display symbol, ". ", the element value and ".".
            // For example, symbol "Art" and value "5" give "Art. 5.". It is formatted with
            // RangeFormat(true, false).
            elem = new ParagraphRange();
            elem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            elem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ". "));
            elem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            elem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            elem.Format = new RangeFormat(true, false);
            strEl.DocDisplayValue.Add(elem);

            // A second range that holds only a space is added with RangeFormat(false, false), so
            // it differs from the label range in its first format flag.
            elem = new ParagraphRange();
            elem.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " "));
            elem.Format = new RangeFormat(false, false);
            strEl.DocDisplayValue.Add(elem);

            //Potrzebne dla autonumeracji oraz informacji wyświetlanej ze znacznikiem
            strEl.SpaceBefore = 12;
            strEl.SpaceAfter = 9;

            // Registration comes after every property is set, so the group receives the element
            // fully configured.
            docType.AddStructureElement(strEl);
        }

        //-------------------------------- ARTYKUŁ - NOWA WSTAWKA ZAMIENIAJĄCA CZĘŚĆ DLA ARTYKUŁÓW PRZED WYLICZENIEM ------------------------------

        // '11' - 'art_wstep_do_wylicz' - 'artykuł'
        public static void ArtykulWstepDoWyliczenia(DocumentGroup docType)
        {
            //gdy nazwa elementu jest równa symbolowi bazowemu, nie piszemy symbolu przed nazwą
            StructureElement strEl;
            // The same display name "artykuł" and base symbol "art" as the empty article, but the
            // element is told apart by the symbol "art_wstep_do_wylicz" and by its colon ending.
            strEl = new StructureElement("art_wstep_do_wylicz", "artykuł", docType);

            strEl.BaseElementSymbol = "art"; // element bazowy dla art_wstep_do_wylicz

            // The ":" end character agrees with the regex below, which only accepts text that ends
            // in a colon.
            strEl.EndChar = ":";
            strEl.SameErrorElementSymbolsNotExists = false;
            // The pattern is art_value, then any text captured as TEXT, then a colon and optional
            // trailing whitespace. "…następujące zmiany:  " matches, and a line ending in "." does
            // not.
            strEl.AddRegEx(new RegularExpression(art_value + "(?<TEXT>.*):\\s*$"));

            strEl.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            // After an introduction only points follow, one level lower: amendment points in three
            // variants, then plain points. The last two entries, "pkt" and "pkt_dwukropek", pass
            // true as the final argument.
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.plus, false));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));

            AddKoniecCytowania(strEl);
            // In this file only this element adds the letter/dash error entries, called with
            // false.
            AddLiteraTiretBlad(strEl, false);
            AddSpecialEndChars(strEl);
            AddTrescJednostki(strEl);

            docType.AddStructureElement(strEl);
            // EndTextOnTree is assigned from the shared endTextOnTree field after
            // AddStructureElement has already been called.
            strEl.EndTextOnTree = endTextOnTree;
        }

        // 32 # 31 # 33 - 'art_par_pierwszy_kropka' - 'artykul-paragraf pierwszy'
        public static void ArtykulParagrafPierwszyKropka(DocumentGroup docType)
        {
            // One paragraph here stands for both an article and its first §, so the element
            // carries two numbers.
            StructureElement strEl = new StructureElement("art_par_pierwszy_kropka", "artykuł-paragraf pierwszy", docType);

            // As a parent–child value element, "art" supplies the main value and "par" the child
            // value; the label ranges below print them through elemValue and elemChildValue.
            strEl.ElemType = StructureElement.StructureElementType.value_parentChild;
            strEl.ParentChildElementType_ParentSymbol = "art";
            strEl.ParentChildElementType_ChildSymbol = "par";
            strEl.BaseElementSymbol = "art";

            strEl.SameErrorElementSymbolsNotExists = false;

            // Level changes treat the colon variant, the enumeration introduction and plain "art"
            // as base elements of the same kind.
            strEl.BaseElemsSymbolsInChangingLevel = new List<string>() { "art_par_pierwszy_dwukropek", "art_wstep_do_wylicz", "art" };

            // The five patterns all start with art_par1_value and capture the rest as TEXT2. Text
            // may end in ".", in "," or ";" (marked true), in a single character other than a
            // colon, dot or quotation mark, in longer text whose last character is none of those
            // (marked true), or in "(uchylony)". Text that ends in ":" or in a quotation mark
            // matches none of them.
            strEl.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT2>.*)\\.\\s*$"));
            strEl.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT2>.*)[,;]\\s*$", true));
            strEl.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT2>[^:\\.„”“”])\\s*$"));
            strEl.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT2>.*[^:\\.„”“”])\\s*$", true));
            strEl.AddRegEx(new RegularExpression(art_par1_value + "(?<TEXT2>\\s*\\(uchylony\\))\\s*$"));

            AddSpecialEndChars(strEl);
            AddSpecialIndent_ArtParUstep_Cytowania(strEl);

            // The list includes this symbol and its colon counterpart, so both variants of the
            // first article-paragraph are counted together for the same-element error.
            strEl.ErrorSameElementsSymbols = new List<string> { "art_par_pierwszy_kropka", "art_par_pierwszy_dwukropek" };
            strEl.EndChar = ".";

            strEl.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;

            // Only the first letter of the text is forced to upper case.
            IRangeFormat prevFormat = new RangeFormat();
            prevFormat.UpperCase = RangeFormat.UpperCaseType.firstLetter;
            strEl.FormatOfText = prevFormat;

            // At the same level the next lines may be an oath paragraph, a plain "par" (the only
            // one of these three passing true) or a paragraph that introduces an enumeration.
            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));

            strEl.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_wstep_do_wylicz", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, false));

            // Roman-numeral and capital-letter units can come one level lower only when neither a
            // "par" nor an "art" parent exists. Each entry gets its own Condition and list
            // instance.
            INextElement nExl = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            nExl.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            strEl.AddNextElement(nExl);

            nExl = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, true, StructureElement.CountingTypes.plus, false);
            nExl.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new List<string>() { "par", "art" }));
            strEl.AddNextElement(nExl);

            AddKoniecCytowania(strEl);
            AddTrescJednostki(strEl);

            // With the display symbol "Art", the first range renders an article value of 3 as
            // "Art. 3.".
            strEl.DisplaySymbol = "Art";

            ParagraphRange range;

            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, ". "));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            range.Format = new RangeFormat(true, false);
            strEl.DocDisplayValue.Add(range);

            // DocDisplayValue2 adds the paragraph part " § " plus the child value and ".". With
            // child value 1 the full label reads "Art. 3. § 1.".
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, " § "));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemChildValue));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            range.Format = new RangeFormat(false, false);
            strEl.DocDisplayValue2.Add(range);

            range = new ParagraphRange();
            // textAfterValaue is appended only when the paragraph has text after the label.
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            range.Format = new RangeFormat(false, false);
            strEl.DocDisplayValue2.Add(range);

            // The tree label omits the space after the dot, so value 3 shows as "Art.3".
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            strEl.TreeDisplayValue = range;

            // After the text, the document view shows the first 30 characters of the paragraph.
            range = new ParagraphRange();
            range.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            strEl.DocDisplayTextAfterText.Add(range);

            docType.AddStructureElement(strEl);
        }
    }
}
