/*
 * Moves the selected Word paragraphs one level up or down in the legislative structure tree and
 * renumbers units, keeping the tree and the document text in step. LevelUpPressed and
 * LevelDownPressed first make sure the tree is current, asking the user to refresh it when needed,
 * and then call ChangeLevel. ChangeLevel reads the selected paragraphs, copies the text around
 * them into the tree, lets Tree.WordMain restructure them, writes the changed paragraphs back to
 * Word, renumbers them through RenumberNodes and ends with a full tree refresh. The code works
 * with two numberings, 1-based Word paragraph indices and tree paragraph numbers, and converts
 * between them with GetTreeParagraphNr and Utils.GetWordParagraphNr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;

namespace LegislatorWord.AddIn
{
    public partial class ThisAddIn : IKeys
    {
        /// <summary>
        /// Types a paragraph mark at the selection and then collapses the selection. With a
        /// positive activeParagraphNr it goes to the start of paragraph activeParagraphNr + 1; for
        /// example, 5 puts the cursor at the start of paragraph 6. Otherwise it goes to the end of
        /// the current selection range.
        /// </summary>
        private void AddParagraph(Microsoft.Office.Interop.Word.Selection sel, int activeParagraphNr, bool inTable)
        {
            sel.TypeText("\r");
            if (activeParagraphNr > 0)
            {
                Microsoft.Office.Interop.Word.Range rangeNext = ActiveDoc.Paragraphs[activeParagraphNr + 1].Range;
                sel.SetRange(rangeNext.Start, rangeNext.Start);

            }
            else
            {
                sel.SetRange(sel.Range.End, sel.Range.End);
            }
        }     

        public void LevelUpPressed()
        {
            // A refresh is needed when automatic analysis is off or the tree is not current for
            // this document. If the user declines the question or the refresh fails, the level
            // stays unchanged.
            if (!Tree.AutoAnalysis || !TreeRefreshed(activeDoc))
            {
                if (!SetQuestionText("Aby zamienić jednostki na elementy wyższego poziomu należy odświeżyć drzewo struktury. Czy chcesz wykonać tę operację?"))
                    return;

                if (!RefreshTree(true, false, activeDoc, false, false, false, true))
                    return;
            }

            // Passing true moves the selection up one level. LevelDownPressed below differs only
            // in passing false.
            ChangeLevel(ActiveParagraphNr, true);
        }
        public void LevelDownPressed()
        {
            if (!Tree.AutoAnalysis || !TreeRefreshed(activeDoc))
            {
                if (!SetQuestionText("Aby zamienić jednostki na elementy wyższego poziomu należy odświeżyć drzewo struktury. Czy chcesz wykonać tę operację?"))
                    return;

                if (!RefreshTree(true, false, activeDoc, false, false, false, true))
                    return;
            }

            ChangeLevel(ActiveParagraphNr, false);
        }
        /// <summary>
        /// Key handling is enabled only when a tree exists and the selection is not in footnotes or
        /// endnotes.
        /// </summary>
        private bool KeyEventsEnabled()
        {
            if (Tree != null && !AddIn.Behaviour.Utils.InFootOrEndNotes(app.Selection))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when nothing is selected or when the levels were changed, and false when
        /// the tree changed no paragraph. Any exception is rethrown with a "ChangeLevel: " prefix
        /// after the level-change data is cleared and the flags are reset.
        /// </summary>
        public bool ChangeLevel(int paragraphNr, bool levelUp)
        {
            // Both lists are declared outside the try block so the catch block can pass what was
            // collected so far to ClearChangingLevelData.
            List<DocTree.ITreeElem<IDocumentElement>> removedNodes = new List<DocTree.ITreeElem<IDocumentElement>>();
            List<IWordParagraph> changedParagraphs = new List<IWordParagraph>();
            try
            {
                // The paragraph under the cursor is processed before the flags below are raised.
                ParagraphChanged(AddIn.Behaviour.Utils.GetActiveParagraphNr(app, activeDoc));
                // While paragraphChanging is set, EventSelChanged returns false, so
                // selection-changed handling stays off during the edit. Every exit path resets all
                // three flags.
                paragraphChanging = true;
                changingLevel = true;
                eventSelectionChanged = false;

                List<IWordParagraph> wordParagraphs = new List<IWordParagraph>();

                Microsoft.Office.Interop.Word.Selection sel = WApplication.Selection;
                List<int> nrOfParagraphsOfSelectedParagraphs = new List<int>();
                foreach (Microsoft.Office.Interop.Word.Paragraph p in sel.Paragraphs)
                {
                    // Each selected paragraph's Word index is the count of paragraphs from the
                    // start of the document to its end. For example, selecting the 3rd and 4th
                    // paragraphs gives 3 and 4.
                    int count = ActiveDoc.Range(0, p.Range.End).Paragraphs.Count;
                    nrOfParagraphsOfSelectedParagraphs.Add(count);
                }

                //żeby numer akapitu aktywnego był aktualny
                ActiveDoc.Paragraphs[paragraphNr].Range.Calculate();

                //pobranie zaznaczonych akapitów
                foreach (int p in nrOfParagraphsOfSelectedParagraphs)
                {
                    // Each WordParagraph holds the paragraph's text together with its tree number
                    // and its Word number.
                    IWordParagraph wp = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, p), GetTreeParagraphNr(p, ActiveDoc), p);
                    wordParagraphs.Add(wp);
                }

                // An empty selection returns true without touching the tree.
                if (wordParagraphs.Count > 0)
                {
                    //odświeżenie zmienionego tekstu i znaków numeracji w drzewie drzewa - zaznaczone akapity + 3 powyżej i poniżej zaznaczonych akapitów
                    int indexStart = nrOfParagraphsOfSelectedParagraphs[0] - 3;
                    // The window reaches 3 paragraphs beyond each end of the selection and is
                    // clamped to the document. For example, a selection of 2..4 in a 5-paragraph
                    // document runs i from -1 to 5; the values below 1 are skipped by the check at
                    // i > 0.
                    int indexEnd = nrOfParagraphsOfSelectedParagraphs[nrOfParagraphsOfSelectedParagraphs.Count - 1] + 3;
                    if (indexEnd > ActiveDoc.Paragraphs.Count)
                        indexEnd = ActiveDoc.Paragraphs.Count;
                    for (int i = indexStart; i <= indexEnd; i++)
                    {
                        if (i > 0)
                        {
                            int nodeNr = GetTreeParagraphNr(i, ActiveDoc);
                            Tree.WordMain.SetTextFromWordInTreeElem(nodeNr, ActiveDoc.Paragraphs[i].Range);
                        }
                    }

                    // These tree numbers are taken before the tree is restructured and serve as
                    // anchors for the matching and renumbering steps later.
                    int firstParagraphNr = wordParagraphs[0].NrOnTree;
                    int lastParagraphNr = wordParagraphs[wordParagraphs.Count - 1].NrOnTree;

                    List<IWordParagraph> deletedParagraphs = new List<IWordParagraph>();

                    // Returns the paragraphs whose Word text must be rewritten and, through the
                    // out parameter, the removed nodes. An empty result means no level changed,
                    // which leads to the false branch.
                    deletedParagraphs = Tree.WordMain.ChangeLevelOfParagraphs(wordParagraphs, levelUp, out removedNodes);
                    if (deletedParagraphs.Count > 0)
                    {
                        changedParagraphs = changedParagraphs.Concat(deletedParagraphs).ToList();
                        if (deletedParagraphs.Count > 0)
                            SetTextOfChangedParagraphs(deletedParagraphs, true, true);

                        //dopasowanie nowej treści (poprzedzającej i zaczynającha się od ramienia) na drzewie i w tekście
                        int nodeNr_ = Tree.WordMain.GetPreviousParagraphNrOnTree(firstParagraphNr);
                        // The predecessor's text is read again from Word before each of the two
                        // matching calls, because SetTextOfChangedParagraphs rewrites the document
                        // between them.
                        if(nodeNr_>0)
                          Tree.WordMain.SetTextFromWordInTreeElem(nodeNr_, ActiveDoc.Paragraphs[AddIn.Behaviour.Utils.GetWordParagraphNr(nodeNr_, ActiveDoc)].Range);
                        // Matching runs on the node just before the first selected one and then on
                        // the first selected one itself.
                        deletedParagraphs = Tree.WordMain.MatchNodeToNodeAfter(firstParagraphNr - 1);
                        changedParagraphs = changedParagraphs.Concat(deletedParagraphs).ToList();
                        if (deletedParagraphs.Count > 0)
                            SetTextOfChangedParagraphs(deletedParagraphs, true, true);
                        if (nodeNr_ > 0)
                            Tree.WordMain.SetTextFromWordInTreeElem(nodeNr_, ActiveDoc.Paragraphs[AddIn.Behaviour.Utils.GetWordParagraphNr(nodeNr_, ActiveDoc)].Range);
                        deletedParagraphs = Tree.WordMain.MatchNodeToNodeAfter(firstParagraphNr);
                        changedParagraphs = changedParagraphs.Concat(deletedParagraphs).ToList();
                        if (deletedParagraphs.Count > 0)
                            SetTextOfChangedParagraphs(deletedParagraphs, true, true);

                        //dopasowanie następnych akapitów na drzewie i w tekście
                        for (int i = 1; i < wordParagraphs.Count; i++)
                        {
                            IWordParagraph paragraph = wordParagraphs[i];
                            // The loop starts at index 1 because the first selected paragraph was
                            // already matched above.
                            deletedParagraphs = Tree.WordMain.MatchNodeToNodeAfter(paragraph.NrOnTree);
                            changedParagraphs = changedParagraphs.Concat(deletedParagraphs).ToList();
                            if (deletedParagraphs.Count > 0)
                                SetTextOfChangedParagraphs(deletedParagraphs, true, true);
                        }

                        //wyczyszczenie danych zwiazanych ze zmianą poziomu
                        Tree.WordMain.ClearChangingLevelData(removedNodes, changedParagraphs);



                        //pobranem numeru poprzedniego elementu drzewa
                        //jeżeli akapity na dole tekstu zostały wstawione w miejsce zaznaczonych to akapit nie może być odświezany!!!
                        int previousNode = wordParagraphs[0].NrOnTree;
                        // previousNode ends as the smallest tree number among the first selected
                        // paragraph and all changed paragraphs. For example, a first selected
                        // paragraph at 10 with changed paragraphs 8 and 12 gives 8.
                        foreach (IWordParagraph fp in changedParagraphs)
                        {
                            if (fp.NrOnTree < previousNode)
                                previousNode = fp.NrOnTree;

                        }
                        //odświeżenie akapitu poprzedzającego, jeżeli nie jesteśmy na początku dokumentu
                        if (wordParagraphs[0].NrInWord > 1)
                        {
                            IWordParagraph wordParagraph = wordParagraphs[0];
                            int previousNrInWord = wordParagraph.NrInWord - 1;
                            // If the changed range reaches back past the paragraph just above the
                            // selection, that earlier paragraph is refreshed first. The paragraph
                            // directly above is refreshed afterwards in every case.
                            if (previousNrInWord > previousNode)
                            {
                                int previousNrInWord2 = AddIn.Behaviour.Utils.GetWordParagraphNr(previousNode, ActiveDoc);
                                wordParagraph = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, previousNrInWord2), previousNode, previousNrInWord2);
                                ParagraphChanged(wordParagraph, true, false, false, false, true, true, false);
                            }
                            IWordParagraph wordParagraph2 = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, previousNrInWord), GetTreeParagraphNr(previousNrInWord, ActiveDoc), previousNrInWord);
                            ParagraphChanged(wordParagraph2, false, false, false, true, true, true, false);
                        }
                        //odświeżenie tekstu w tekście z tekstem na drzewie:
                        //- od pierwszego akapitu do ostatniego zaznaczonego włącznie
                        for (int i = 0; i < wordParagraphs.Count; i++)
                        {
                            IWordParagraph paragraph = wordParagraphs[i];
                            // The text is read again from Word because the earlier steps rewrote
                            // these paragraphs.
                            paragraph.TextFromWord = AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, paragraph.NrInWord);
                            ParagraphChanged(paragraph, false, false, false, true, true, true, false);
                        }
                        //- i akapit następny (obcięty)
                        IWordParagraph wordParagraph3 = wordParagraphs[wordParagraphs.Count - 1];
                        wordParagraph3.TextFromWord = AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, wordParagraph3.NrInWord);
                        ParagraphChanged(wordParagraph3, false, false, false, true, true, true, false);
                        // The paragraph after the selection is refreshed only if one exists.
                        if (ActiveDoc.Paragraphs.Count >= wordParagraph3.NrInWord + 1)
                        {
                            ParagraphChanged(new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, wordParagraph3.NrInWord + 1), GetTreeParagraphNr(wordParagraph3.NrInWord + 1, ActiveDoc), wordParagraph3.NrInWord + 1), true, false, false, true, true, true, false);
                        }

                        //odświeżenie numerów akapitów od akapitu obciętego (+ ew. akapit wcześniejszy)
                        if (levelUp)
                        {
                            // Moving up renumbers from lastParagraphNr, which was captured before
                            // the change. Moving down renumbers from the Word paragraph just above
                            // the selection, if there is one. Both cases then renumber from the
                            // first selected paragraph.
                            RenumberNodes(lastParagraphNr, true, true);
                        }
                        else
                        {
                            int nrOfPreviousTreeParagraphNr = wordParagraphs[0].NrInWord - 1;
                            if (nrOfPreviousTreeParagraphNr > 0)
                            {
                                RenumberNodes(nrOfPreviousTreeParagraphNr, true, true);
                            }
                        }
                        RenumberNodes(wordParagraphs[0].NrInWord, true, true);

                        //Format poprzedzającego akapitu
                        int prevNodeNr = AddIn.Behaviour.Utils.GetWordParagraphNr(previousNode, ActiveDoc);
                        IWordParagraph wordParagraph5 = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, prevNodeNr), previousNode, prevNodeNr);
                        ParagraphChanged(wordParagraph5, true, false, false, true, true, true, false);

                        //odświeżenie tekstu w tekście z tekstem na drzewie
                        foreach (IWordParagraph fp in wordParagraphs)
                        {
                            fp.TextFromWord = AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, fp.NrInWord);
                        }

                        List<IWordParagraph> modifiedParagraphs = new List<IWordParagraph>();
                        // Changed paragraphs are deduplicated by tree number, keeping the first
                        // occurrence, and each kept one gets fresh Word text. For example, tree
                        // numbers 8, 12, 8 give 8 and 12.
                        foreach (IWordParagraph fp in changedParagraphs)
                        {
                            bool bIsEqual = false;
                            foreach (IWordParagraph mp in modifiedParagraphs)
                            {
                                if (mp.NrOnTree == fp.NrOnTree)
                                {
                                    bIsEqual = true;
                                    break;
                                }
                            }
                            if (!bIsEqual)
                            {
                                modifiedParagraphs.Add(fp);
                                int nr = AddIn.Behaviour.Utils.GetWordParagraphNr(fp.NrOnTree, ActiveDoc);
                                fp.TextFromWord = AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, nr);
                            }
                        }

                        // FormatParagraphs returns the paragraphs whose Word text must be
                        // rewritten after formatting.
                        deletedParagraphs = Tree.WordMain.FormatParagraphs(modifiedParagraphs);
                        SetTextOfChangedParagraphs(deletedParagraphs, false, true);

                        //ustawienie kursora na końcu aktywnego akapitu
                        IWordParagraph activeNode = wordParagraphs[wordParagraphs.Count - 1];
                        int newParagraphNr = AddIn.Behaviour.Utils.GetWordParagraphNr(activeNode.NrOnTree, ActiveDoc);
                        // The cursor is placed just before the paragraph mark of the last selected
                        // paragraph.
                        WApplication.Selection.SetRange(ActiveDoc.Paragraphs[newParagraphNr].Range.End - 1, ActiveDoc.Paragraphs[newParagraphNr].Range.End - 1);
                        // the units under their new parents (and the marks of those before them) as an analysis of the document gives them
                        RefreshTree(fromButton: false, fromCode: true, doc: ActiveDoc, saveData: false, init: false);
                        // The form is redrawn after the full tree refresh.
                        DrawTreeOnForm(false);
                        eventSelectionChanged = true;
                        paragraphChanging = false;
                        changingLevel = false;
                        return true;
                    }
                    else
                    {
                        // No paragraph changed level, so the method reports false.
                        eventSelectionChanged = true;
                        paragraphChanging = false;
                        changingLevel = false;
                        return false;
                    }
                }
                else
                {
                    eventSelectionChanged = true;
                    paragraphChanging = false;
                    changingLevel = false;
                    return true;
                }
            }
            catch (Exception E)
            {
                Tree.WordMain.ClearChangingLevelData(removedNodes, changedParagraphs);
                changingLevel = false;
                eventSelectionChanged = true;
                paragraphChanging = false;
                // The original exception is kept as the inner exception.
                throw new Exception("ChangeLevel: " + E.Message, E);
            }
        }

        /// <summary>
        /// Renumbers the children of the selected unit's parent. Errors are reported through
        /// SetErrorText and are not thrown to the caller.
        /// </summary>
        public void RenumberNodesOfSelectedParagraphOrArticle()
        {
            try
            {
                if (!Tree.AutoAnalysis || !TreeRefreshed(activeDoc))
                {
                    if (!SetQuestionText("Aby przenumerować jednostki należy odświeżyć drzewo struktury. Czy chcesz wykonać tę operację?"))
                        return;
                    if (!RefreshTree(true, false, activeDoc, false, false, false, true))
                        return;
                }

                // Nothing is done when the selection contains a table.
                if (app.Selection.Tables.Count == 0)
                {
                    // This is the tree number of the first selected paragraph.
                    int parNr = GetTreeParagraphNr(AddIn.Behaviour.Utils.GetParagraphNr(ActiveDoc, app.Selection.Paragraphs.First), ActiveDoc);
                    int parentParNr = Tree.WordMain.GetTreeParagraphNrOfParent(parNr);
                    int parentParNrOfSymbolPar = 0;
                    if (parentParNr > 0)
                        parentParNrOfSymbolPar = Tree.WordMain.GetTreeParagraphNrOfParentOfSymbolParagraphOrArticle(parentParNr);
                    // When the paragraph has a parent that is not its symbol-paragraph-or-article
                    // ancestor, renumbering is delegated to RenumberNodes from the parent with
                    // onlyRenumberChildNodes set, and the method stops. Otherwise the selected
                    // paragraph itself becomes the parent whose children are renumbered.
                    if (parentParNr > 0 && parNr != parentParNrOfSymbolPar)
                    {
                        RenumberNodes(parentParNr, true, true, true);
                        return;
                    }
                    else
                        parentParNr = parNr;
                    bool cancelByUser = false;
                    List<DocTree.ITreeElem<IDocumentElement>> childs = new List<DocTree.ITreeElem<IDocumentElement>>();
                    // RenumberChildNodes returns the child nodes whose Word text is then updated
                    // one by one.
                    childs = Tree.WordMain.RenumberChildNodes(parentParNr);
                    if (childs.Count > 0)
                    {
                        ShowWaitFormOnLoad("Przenumerowywanie akapitów MS Word");
                        int i = 1;
                        string count = childs.Count.ToString();
                        foreach (DocTree.ITreeElem<IDocumentElement> c in childs)
                        {
                            // Progress is shown as a counter, for example "3 / 12".
                            ShowWaitFormOnLoad("Odświeżanie akapitów MS Word: " + i.ToString() + " / " + count);
                            int paragraphNrInWord = AddIn.Behaviour.Utils.GetWordParagraphNr(c.ParagraphNumberOnTree, ActiveDoc);
                            IWordParagraph wordParagraph = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(app, ActiveDoc, paragraphNrInWord), c.ParagraphNumberOnTree, paragraphNrInWord);
                            // The tree text is synced from Word before the next value is computed,
                            // and the result is written back to the paragraph.
                            Tree.WordMain.SetTextFromWordInTreeElem(c.ParagraphNumberOnTree, AddIn.Behaviour.Utils.GetParagraphText(WApplication, ActiveDoc, paragraphNrInWord).ParagraphTextInWord);
                            IWordParagraph wordParChanged = Tree.WordMain.SetNextValueOfParagraph(c.ParagraphNumberOnTree);
                            AddIn.Behaviour.Utils.SetParagraphText(WApplication, ActiveDoc, paragraphNrInWord, wordParChanged, false, true);
                            //refresh:
                            wordParagraph = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(app, ActiveDoc, paragraphNrInWord), c.ParagraphNumberOnTree, paragraphNrInWord);
                            ParagraphChanged(wordParagraph, false, false, false, false, false, true, false);
                            // If the user cancels, the loop stops and the final messages and the
                            // hiding of the wait form below are skipped.
                            if (WaitFormCanceledByUser())
                            {
                                cancelByUser = true;
                                break;
                            }
                            i++;
                        }
                        if (!cancelByUser)
                            ShowWaitFormOnLoad("Odświeżanie drzewa struktury");
                    }
                    if (!cancelByUser)
                    {
                        ShowWaitFormOnLoad("Przenumerowywanie zakończone!");
                        global::Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    }
                }

            }
            catch (Exception E)
            {
                SetErrorText(true, "Wystąpił błąd podczas przenumerywowania jednostek!", E);
            }
        }

        public void RenumberNodes(int firstParagraphNr, bool setNextValueOfFirstParagraph, bool renumber)
        {
            // Uses the default onlyRenumberChildNodes = false.
            RenumberNodes(firstParagraphNr, setNextValueOfFirstParagraph, renumber, false);
        }
        /// <summary>
        /// Does nothing unless AutoRenumbering or renumber is true. The tree supplies two lists:
        /// paragraphs to renumber and paragraphs that only need their text set. The optional
        /// forUndo paragraph is rewritten first.
        /// </summary>
        public void RenumberNodes(int firstParagraphNr, bool setNextValueOfFirstParagraph, bool renumber, bool onlyRenumberChildNodes)
        {
            List<int> parListToSetText;
            IWordParagraph forUndo;

            try
            {
                if (AutoRenumbering | renumber)
                {
                    List<int> parListToRenumber = Tree.WordMain.GetParagraphsNumbersToRenumber(firstParagraphNr, out parListToSetText, out forUndo);
                    if (forUndo != null)
                    {
                        forUndo.NrInWord = AddIn.Behaviour.Utils.GetWordParagraphNr(forUndo.NrOnTree, ActiveDoc);
                        SetTextOfChangedParagraph(forUndo, false, true, ActiveDoc);
                    }
                    // prev holds the preceding list item, so each value is computed from its
                    // predecessor. For example, with the list [10, 11, 14], first paragraph 10 and
                    // setNextValueOfFirstParagraph false, paragraph 10 is skipped, 11 uses prev
                    // 10, and 14 uses prev 11.
                    int prev = firstParagraphNr;

                    // With onlyRenumberChildNodes set, this first pass is skipped and only the
                    // text list below is processed.
                    if (!onlyRenumberChildNodes)
                    {
                        foreach (int p in parListToRenumber)
                        {
                            if (setNextValueOfFirstParagraph || p != firstParagraphNr)
                            {
                                IWordParagraph tp = Tree.WordMain.SetNextValueOfParagraph(p, prev);
                                if (tp != null)
                                {
                                    tp.NrInWord = AddIn.Behaviour.Utils.GetWordParagraphNr(tp.NrOnTree, ActiveDoc);
                                    Microsoft.Office.Interop.Word.Range range = activeDoc.Paragraphs[tp.NrInWord].Range;
                                    // Calculate updates the range before its text is copied into
                                    // the tree node.
                                    range.Calculate();
                                    Tree.WordMain.RefreshTextFromWordInTreeElem(tp.NrOnTree, range);
                                    SetTextOfChangedParagraph(tp, true, true, ActiveDoc);
                                }

                            }
                            prev = p;
                        }
                    }
                    // The second pass restarts prev. The third argument is true only while prev is
                    // still the first paragraph, that is, for the first item.
                    prev = firstParagraphNr;
                    foreach (int p in parListToSetText)
                    {
                        IWordParagraph tp = Tree.WordMain.SetNextValueOfParagraph(p, prev, (prev == firstParagraphNr));
                        if (tp != null)
                        {
                            tp.NrInWord = AddIn.Behaviour.Utils.GetWordParagraphNr(tp.NrOnTree, ActiveDoc);
                            IWordParagraph wordParagraph = new WordParagraph(AddIn.Behaviour.Utils.GetParagraphText(app, ActiveDoc, tp.NrInWord), tp.NrOnTree, tp.NrInWord);
                            ParagraphChanged(wordParagraph, false, false, false, false, false, true, false);

                            Microsoft.Office.Interop.Word.Range range = activeDoc.Paragraphs[tp.NrInWord].Range;
                            range.Calculate();
                            Tree.WordMain.RefreshTextFromWordInTreeElem(tp.NrOnTree, range);
                            SetTextOfChangedParagraph(tp, true, true, ActiveDoc);
                        }

                        prev = p;
                    }

                }
            }
            catch (Exception E)
            {
                throw new Exception("RenumberNodes: " + E.Message, E);
            }
        }

        /// <summary>
        /// Stores fromCursor in formattingFromCursor and asks for confirmation only when ask is
        /// true. Empty paragraphs are removed only for an asked, full (not short) formatting, and
        /// then the tree is refreshed with formatting.
        /// </summary>
        public void RefreshTreeAndFormatParagraphs(Microsoft.Office.Interop.Word.Document document, bool shortFormatting, bool ask, bool fromCursor)
        {
            formattingFromCursor = fromCursor;
            if (!ask || SetQuestionText("Czy na pewno chcesz sformatować tekst?"))
            {
                if (ask && !shortFormatting)
                    RemoveEmptyParagraphs(document, false);
                RefreshTree(true, shortFormatting, document, true, true, false, true);
            }
        }
    }
}
