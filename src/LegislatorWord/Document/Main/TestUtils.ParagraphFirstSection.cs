/*
 * Two definitions of paragraph-level structure elements are built and registered on a
 * DocumentGroup: one for lines ending in a period or other non-colon endings, and one for lines
 * ending in a colon. Each method fills a StructureElement with the "par" parent symbol and a child
 * symbol, matching regexes built on par_ustep1_value, and NextElement entries giving each allowed
 * follower with its level and counting type. The two elements name each other by symbol string in
 * BaseElemsSymbolsInChangingLevel and ErrorSameElementsSymbols. Each element is passed to
 * docType.AddStructureElement only as the last step, after all of its settings are in place.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        public static void ParagrafUstepPierwszyKropka(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("par_ustep_pierwszy_kropka", "paragraf-ustęp pierwszy", docType);
            el.ElemType = StructureElement.StructureElementType.value_parentChild;
            el.ParentChildElementType_ParentSymbol = "par";
            el.ParentChildElementType_ChildSymbol = "ustep_kropka";
            el.BaseElementSymbol = "par";
            el.SameErrorElementSymbolsNotExists = false;
            // The list holds the colon variant and "par" but not this element's own symbol; the
            // colon method below mirrors this by listing par_ustep_pierwszy_kropka.
            el.BaseElemsSymbolsInChangingLevel = new System.Collections.Generic.List<string>() { "par_ustep_pierwszy_dwukropek", "par_wstep_do_wylicz", "par" };
            el.SeparatorCharsCount = 2;
            // Both variants are listed, so the period and colon forms share one group in
            // ErrorSameElementsSymbols.
            el.ErrorSameElementsSymbols = new System.Collections.Generic.List<string>() { "par_ustep_pierwszy_kropka", "par_ustep_pierwszy_dwukropek" };
            // The four patterns split on the line's ending. The first takes text ending in "."
            // plus optional trailing whitespace, so "treść." sets TEXT2 to "treść".
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*)\\.\\s*$"));
            // This pattern and the next pass an extra true flag. This one accepts a line ending in
            // ";" or ",", so "treść;" matches here and not in the first pattern.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*)[;,]\\s*$", true));
            // Accepts text whose last non-space character is not a colon, a period or one of the
            // listed quote marks, so a line ending in a letter matches here.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*[^:\\.„”“”])\\s*$", true));
            // Matches a parenthesised "(uchylony)" with optional spaces before a closing period.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>\\s*\\(uchylony\\))\\s*\\.\\s*$"));
            el.EndChar = ".";
            el.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            
            //USTEPY
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_zm", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            // Only ustep_zm and ustep_kropka use CountingTypes.plus with true. The other ustep
            // followers start a new value.
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_slubowanie", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_dwukropek", StructureElement.Levels.zero, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "ustep_kropka", StructureElement.Levels.zero, StructureElement.CountingTypes.plus, true));
            
            //PAR_USTEP_PIERWSZY
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_ustep_pierwszy_kropka", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_ustep_pierwszy_dwukropek", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "par_wstep_do_wylicz", StructureElement.Levels.up, StructureElement.CountingTypes.newValue, false));
           
            //LITERY
            INextElement ne = new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, true, StructureElement.CountingTypes.newValue, false);
            // The low-level followers cyfraRzymska and wielkaLitera are allowed only when the
            // element has no "par" or "art" parent.
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new System.Collections.Generic.List<string>() { "par", "art" }));
            el.AddNextElement(ne);
            ne = new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, true, StructureElement.CountingTypes.newValue, false);
            ne.AddCondition(new Condition(Condition.ConditionType.hasNoParentOfType, new System.Collections.Generic.List<string>() { "par", "art" }));
            el.AddNextElement(ne);
            el.DisplaySymbol = "Par";

            // The document heading is Par, HARD_SPACE, the value and "."; for value 3 that reads
            // "Par", a hard space, then "3.".
            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, HARD_SPACE));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            pr.Format = new RangeFormat(true, false);
            el.DocDisplayValue.Add(pr);
            // The second range prints the child value and "." and appends textAfterValaue only
            // when text exists.
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemChildValue));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.charactersIfTextExists, textAfterValaue));
            pr.Format = new RangeFormat(false, false);
            el.DocDisplayValue2.Add(pr);

            // The tree label has no space, so value 3 shows as "Par.3".
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemDisplaySymbol));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.characters, "."));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.elemValue));
            el.TreeDisplayValue = pr;
            pr = new ParagraphRange();
            // The first 30 characters are shown as the text after the heading.
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));
            el.DocDisplayTextAfterText.Add(pr);
            AddKoniecCytowania(el);
            AddSpecialEndChars(el);
            AddTrescJednostki(el);
            AddSpecialIndent_ArtParUstep_Cytowania(el);
            docType.AddStructureElement(el);
        }

        /// <summary>
        /// No display ranges are set here, unlike the period variant.
        /// </summary>
        public static void ParagrafUstepPierwszyDwukropek(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("par_ustep_pierwszy_dwukropek", "paragraf-ustęp pierwszy-dwukropek", docType);
            el.ElemType = StructureElement.StructureElementType.value_parentChild;
            el.ParentChildElementType_ParentSymbol = "par";
            el.ParentChildElementType_ChildSymbol = "ustep_dwukropek";
            el.SameErrorElementSymbolsNotExists = false;
            el.BaseElemsSymbolsInChangingLevel = new System.Collections.Generic.List<string>() { "par_ustep_pierwszy_kropka", "par_wstep_do_wylicz", "par" };
            // This is the only pattern: the text must end in ":" followed by optional whitespace.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*):\\s*$"));
            el.EndChar = ":";
            el.NumberingType = StructureElement.NumberingTypes.CyfraArabskaLitera;
            // The base symbol is the period variant rather than "par".
            el.BaseElementSymbol = "par_ustep_pierwszy_kropka";

            //PKT
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_dod", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_zm_uchyl", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            // Among the pkt followers, only "pkt" counts by plus with true. The changed-point and
            // colon forms each start a new value.
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt", StructureElement.Levels.low, StructureElement.CountingTypes.plus, true));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "pkt_dwukropek", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            //LITERY
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "cyfraRzymska", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            el.AddNextElement(new NextElement(NextElement.NextElementType.newElement, "wielkaLitera", StructureElement.Levels.low, StructureElement.CountingTypes.newValue, false));
            
            AddSpecialEndChars(el);
            AddTrescJednostki(el);
            AddSpecialIndent_ArtParUstep_Cytowania(el);
            // This call is made only for the colon variant, with false as its flag.
            AddLiteraTiretBlad(el, false);
            docType.AddStructureElement(el);
        }    
    }
}
