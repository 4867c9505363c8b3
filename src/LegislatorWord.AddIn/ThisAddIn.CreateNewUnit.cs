/*
 * Inserts a new structural unit into the active Word document at the cursor and rebuilds the
 * document tree around it. The symbol "uzasadnienie" is handed straight to AddUzasadnienie, which
 * only calls AddFile. For any other symbol, a cursor paragraph that holds text is first split: the
 * tree is told of the change, an empty paragraph is added after it and the tree is told of its
 * creation. Tree.WordMain.CreateNextUnit then builds the unit, its text is written into the target
 * paragraph and the tree is refreshed. Any exception goes to SetErrorText, and paragraphChanging
 * is cleared in every case.
 */
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using Microsoft.Office.Interop.Word;
using System;
using System.Windows.Forms;
using BreakType = LegislatorWord.DocTree.Logic.Paragraph.WordParagraph.BreakType;

namespace LegislatorWord.AddIn
{
    public partial class ThisAddIn
    {
        public void CreateNewUnit(string unitsymbol)
        { try {
            if (Tree != null) {
                if (unitsymbol == "uzasadnienie") {
                    AddUzasadnienie();
                    return;
                }
                int tempInt;
                bool tempBool;
                int tempInt2;
                bool tempBool2;
                bool tempBool3;
                bool tempBool4;
                bool tempBool6;
                BreakType bt;
                int newParNr = Behaviour.Utils.GetActiveParagraphNr(app, activeDoc);
                Paragraph lastTreeWordParagraph = app.Selection.Paragraphs.Last;
                // Paragraph marks are removed before the test, so a paragraph of only whitespace
                // and its mark counts as empty and is reused as the target.
                bool isEmpty = String.IsNullOrWhiteSpace(lastTreeWordParagraph.Range.Text.Replace("\r", ""));
                if(!isEmpty || unitsymbol == "uzasadnienie") {
                    // The current paragraph's edit is reported to the tree before the document's
                    // structure changes under it.
                    ParagraphChanged(true, ActiveParagraphNr, ActiveParagraphNr, false, null, false, true, true, out tempBool, false, lastTreeWordParagraph, out tempBool2, false, false);
                    lastTreeWordParagraph = activeDoc.Paragraphs[newParNr];
                    if(!isEmpty)
                        app.Selection.SetRange(lastTreeWordParagraph.Range.End - 1, lastTreeWordParagraph.Range.End - 1);
                    int paragraphsCount = activeDoc.Paragraphs.Count;
                    if (!lastTreeWordParagraph.Range.Text.Contains("\f") && unitsymbol == "uzasadnienie") {
                        Range range = app.Selection.Range;
                        object wdPageBreak = WdBreakType.wdSectionBreakNextPage;
                        range.InsertBreak(ref wdPageBreak);
                        app.Selection.SetRange(lastTreeWordParagraph.Range.End, lastTreeWordParagraph.Range.End);
                    }
                    // The empty paragraph for the new unit is added only if the paragraph count
                    // has not grown since it was read, so no second paragraph is inserted.
                    if (activeDoc.Paragraphs.Count == paragraphsCount)
                        app.Selection.InsertParagraphAfter();
                    int nr = newParNr;
                    // ParagraphsCreated is called with paragraphChanging already false.
                    paragraphChanging = false;
                    ParagraphsCreated(nr, false, false, out tempInt, out tempBool, out tempInt2, out tempBool2, out tempBool3, out tempBool4, out bt);
                    DrawTreeOnForm(true);
                    enterNewCreatedParagraphNr = 0;
                    enterNewCreatedParagraphNrOnTree = 0;
                    SetActiveParagraphNumberAndCount(activeDoc);
                    // The unit goes into the paragraph after the split one; with the cursor in
                    // text paragraph 5, a new paragraph 6 is created and the unit is written at 6.
                    newParNr++;
                }

                // Only the target's tree position is set; CreateNextUnit uses it as the place for
                // the next unit.
                IWordParagraph wp = new WordParagraph() { NrOnTree = GetTreeParagraphNr(newParNr, activeDoc) };
                IWordParagraph newWordParagraph = Tree.WordMain.CreateNextUnit(wp, unitsymbol);
                // A null result means no unit could be created there, so nothing is written and
                // the tree is not refreshed.
                if (newWordParagraph != null) {
                    Behaviour.Utils.SetParagraphText(app, activeDoc, newParNr, newWordParagraph, false, true);
                    // the new unit takes the units after it under itself, as an analysis of the document gives them
                    RefreshTree(fromButton: true, fromCode: true, doc: activeDoc, saveData: false, init: false);
                    if (unitsymbol != "uzasadnienie") {
                        lastTreeWordParagraph = activeDoc.Paragraphs[newParNr];
                        // End - 1 puts the cursor just before the paragraph mark, at the end of
                        // the new unit's text.
                        app.Selection.SetRange(lastTreeWordParagraph.Range.End - 1, lastTreeWordParagraph.Range.End - 1);
                    } else {
                        int prevActiePN = LegislatorWord.AddIn.Behaviour.Utils.GetActiveParagraphNr(app, activeDoc);
                        Paragraph oldPar = activeDoc.Paragraphs[prevActiePN - 1];
                        oldPar.Range.Calculate();
                        ParagraphChanged(true, prevActiePN - 1, prevActiePN, true, null, true, false, true, out tempBool4, false, oldPar, out tempBool6, true, true);
                    }
                }

            }
            } catch (Exception ex) {
                SetErrorText(false, "", ex);
            } finally { paragraphChanging = false; }
        }

        private void AddUzasadnienie()
        {
            AddFile(null, false, true, false);
        }
    }
}
