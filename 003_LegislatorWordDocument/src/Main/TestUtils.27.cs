using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.Document.Main
{
    public static partial class TestUtils
    {
        /// <summary>
        /// Defines the first subsection of a paragraph whose text ends with a full stop; it is
        /// counted as the first child "ustep_kropka" of its "par".
        /// </summary>
        public static void ParagrafUstepPierwszyKropka(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("par_ustep_pierwszy_kropka", "paragraf-ustęp pierwszy", docType);
            el.ElemType = StructureElement.StructureElementType.CounterParentChild;
            el.ParentChildElementType_ParentSymbol = "par";
            el.ParentChildElementType_ChildSymbol = "ustep_kropka";
            el.BaseElementSymbol = "par";
            el.SameErrorElementSymbolsNotExists = false;
            // These are the units this one may be swapped with when its level changes; the colon
            // variant is listed so that an edited ending can turn one into the other.
            el.BaseElemsSymbolsInChangingLevel = new System.Collections.Generic.List<string>() { "par_ustep_pierwszy_dwukropek", "par_wstep_do_wylicz", "par" };
            el.SeparatorCharsCount = 2;
            // Both first-subsection variants share one error group, so a duplicate is found
            // whichever ending either copy has.
            el.ErrorSameElementsSymbols = new System.Collections.Generic.List<string>() { "par_ustep_pierwszy_kropka", "par_ustep_pierwszy_dwukropek" };
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*)\\.\\s*$"));
            // A body ending in a semicolon or comma still matches this unit, but the true flag
            // marks the match so the wrong end character can be shown.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*)[;,]\\s*$", true));
            // Accepts a body with no final full stop, colon or closing quote mark; the true flag
            // marks it, like the semicolon and comma form above, as a match to report rather than
            // a clean match.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*[^:\\.„”“”])\\s*$", true));
            // A repealed first subsection ("(uchylony)") gets its own pattern so that only the
            // marker and a closing full stop are accepted as its body.
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>\\s*\\(uchylony\\))\\s*\\.\\s*$"));
            el.EndChar = ".";
            el.NumberingType = StructureElement.NumberingTypes.Ciagle;
            
            //USTEPY
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "ustep_zm", StructureElement.Levels.Child, StructureElement.CountingTypes.Standard, true));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "ustep_slubowanie", StructureElement.Levels.Child));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "ustep_dwukropek", StructureElement.Levels.Child));
            // Subsections that follow stay children of the paragraph, while the first-subsection
            // and "par" entries below step back to the parent level.
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "ustep_kropka", StructureElement.Levels.Child, StructureElement.CountingTypes.Standard, true));
            
            //PAR_USTEP_PIERWSZY
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "par_ustep_pierwszy_kropka", StructureElement.Levels.Parent));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "par_ustep_pierwszy_dwukropek", StructureElement.Levels.Parent));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "par", StructureElement.Levels.Parent));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "par_wstep_do_wylicz", StructureElement.Levels.Parent));
           
            //LITERY
            INextElement ne = new NextElement(NextElement.NextElementType.Element, "cyfraRzymska", StructureElement.Levels.Brother, true);
            // Roman numeral and capital-letter units may follow only when a "par" or "art" lies on
            // the tree path, as in a paragraph that is nested in an article.
            ne.AddCondition(new Condition(Condition.ConditionType.FollowingElementSymbolIn_AnyElementInTreePath, new System.Collections.Generic.List<string>() { "par", "art" }));
            el.AddNextElement(ne);
            ne = new NextElement(NextElement.NextElementType.Element, "wielkaLitera", StructureElement.Levels.Brother, true);
            ne.AddCondition(new Condition(Condition.ConditionType.FollowingElementSymbolIn_AnyElementInTreePath, new System.Collections.Generic.List<string>() { "par", "art" }));
            el.AddNextElement(ne);
            el.DisplaySymbol = "Par";

            IParagraphRange pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.NumberOrLetter));
            // HARD_SPACE keeps the number on the same line as the text that follows it when the
            // document is laid out.
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.FixText, HARD_SPACE));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.ErrorOrAddText));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.FixText, "."));
            pr.Format = new RangeFormat(true, false);
            el.DocDisplayValue.Add(pr);
            pr = new ParagraphRange();
            // The second document form uses the full number, then textAfterValaue, and gets a
            // different RangeFormat from the first form.
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.FullNumberOrLetter));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.FixText, "."));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.TextAfter, textAfterValaue));
            pr.Format = new RangeFormat(false, false);
            el.DocDisplayValue2.Add(pr);

            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.NumberOrLetter));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.FixText, "."));
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.ErrorOrAddText));
            el.TreeDisplayValue = pr;
            pr = new ParagraphRange();
            pr.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.ArticleSymbol));
            el.DocDisplayTextAfterText.Add(pr);
            AddKoniecCytowania(el);
            AddSpecialEndChars(el);
            AddTrescJednostki(el);
            AddSpecialIndent_ArtParUstep_Cytowania(el);
            docType.AddStructureElement(el);
        }

        /// <summary>
        /// The colon variant of the same unit; it introduces an enumeration, so points and letters
        /// follow as brothers instead of subsections.
        /// </summary>
        public static void ParagrafUstepPierwszyDwukropek(DocumentGroup docType)
        {
            StructureElement el = new StructureElement("par_ustep_pierwszy_dwukropek", "paragraf-ustęp pierwszy-dwukropek", docType);
            el.ElemType = StructureElement.StructureElementType.CounterParentChild;
            el.ParentChildElementType_ParentSymbol = "par";
            el.ParentChildElementType_ChildSymbol = "ustep_dwukropek";
            el.SameErrorElementSymbolsNotExists = false;
            // This mirrors the full-stop variant's list; a symbol added to one list probably
            // belongs in the other.
            el.BaseElemsSymbolsInChangingLevel = new System.Collections.Generic.List<string>() { "par_ustep_pierwszy_kropka", "par_wstep_do_wylicz", "par" };
            el.AddRegEx(new RegularExpression(par_ustep1_value + "(?<TEXT2>.*):\\s*$"));
            el.EndChar = ":";
            el.NumberingType = StructureElement.NumberingTypes.Ciagle;
            // The base symbol points at the full-stop variant rather than at "par", so this unit
            // resolves through that definition.
            el.BaseElementSymbol = "par_ustep_pierwszy_kropka";

            //PKT
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "pkt_zm_dod", StructureElement.Levels.Brother));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "pkt_zm", StructureElement.Levels.Brother));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "pkt_zm_uchyl", StructureElement.Levels.Brother));
            // Of the point units, only plain "pkt" carries the standard counting and true flag.
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "pkt", StructureElement.Levels.Brother, StructureElement.CountingTypes.Standard, true));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "pkt_dwukropek", StructureElement.Levels.Brother));
            //LITERY
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "cyfraRzymska", StructureElement.Levels.Brother));
            el.AddNextElement(new NextElement(NextElement.NextElementType.Element, "wielkaLitera", StructureElement.Levels.Brother));
            
            AddSpecialEndChars(el);
            AddTrescJednostki(el);
            AddSpecialIndent_ArtParUstep_Cytowania(el);
            // The false argument is passed to the letter, tiret and error additions; the full-stop
            // variant does not call this helper.
            AddLiteraTiretBlad(el, false);
            docType.AddStructureElement(el);
        }    
    }
}
