/*
 * Keeps the act's tree in step with Word as the user types. The Enter, Backspace and Delete
 * handlers apply the edit and then update the tree: they register new paragraphs, drop joined
 * ones, or reparse the active paragraph. Each handler first reads the active paragraph number and
 * the paragraph count through SetActiveParagraphNumberAndCount. Comparing that count with the
 * count after the edit is how a join is detected. RefreshTree rebuilds the whole tree from the
 * document's non-table paragraphs, writes formatted paragraphs back to Word and can save the
 * result.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using Utils = LegislatorWord.AddIn.Behaviour.Utils;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The act's tree as the user types: the keys the template hands over (Enter, Backspace,
    /// Delete), the parse of a changed paragraph and the analysis of the whole document.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        #region keys

        /// <summary>
        /// Enter: the paragraph is split at the cursor and the tree gets the new paragraph. Ending
        /// a unit with Enter numbers the next one; Enter in a unit that holds only its number moves
        /// it one level up where the unit allows it.
        /// </summary>
        public void EnterPressed()
        {
            Word.Selection sel = app.Selection;
            // With key events or auto analysis off, or with the selection in a table, the key
            // becomes plain Word editing and the tree is not touched; RefreshTree skips table
            // paragraphs too.
            if (!KeyEventsEnabled() || !Tree.AutoAnalysis || sel.Tables.Count > 0)
            {
                sel.TypeParagraph();
                return;
            }
            try
            {
                // The finally block clears enterPressed on every exit, including the early return
                // after a level change and any error.
                enterPressed = true;
                // A non-empty selection is deleted first. The count is read before the delete, so
                // a smaller count afterwards means paragraphs were joined.
                if (sel.Start != sel.End)
                {
                    SetActiveParagraphNumberAndCount(activeDoc);
                    sel.Delete();
                    if (Utils.GetParagraphsCount(activeDoc) < ParagraphsCount)
                        ParagraphsRemoved(true);
                }
                SetActiveParagraphNumberAndCount(activeDoc);
                int nr = ActiveParagraphNr;
                // the paragraph's label may change in the parse; the text after the cursor does not
                int fromEnd = activeDoc.Paragraphs[nr].Range.End - sel.Start;
                ParagraphChanged(nr, nr, false, null, false, false, false, false, null, true, false);
                Word.Paragraph paragraph = activeDoc.Paragraphs[nr];
                // The cursor is restored at the same distance from the paragraph end. For example,
                // with the range ending at 120 and the cursor at 100, fromEnd is 20; if the parse
                // lengthens the label so the end becomes 124, the cursor goes to 104.
                sel.SetRange(paragraph.Range.End - fromEnd, paragraph.Range.End - fromEnd);

                ITreeElem<IDocumentElement> node = Tree.WordMain.GetNode(GetTreeParagraphNr(nr, activeDoc));
                // A fromEnd of 1 or less puts the cursor before the paragraph mark only, so
                // nothing moves into a new paragraph.
                bool atEnd = fromEnd <= 1;
                // Enter moves the unit one level up only with the cursor at the end, a tree node
                // present and its text empty, and only when ChangeLevelOnEnter agrees. In that
                // case no new paragraph is created.
                if (atEnd && node != null && node.Key.Text != null && node.Key.Text.IsEmptyText
                    && Tree.WordMain.ChangeLevelOnEnter(node.ParagraphNumberOnTree, true, out bool clearParagraph))
                {
                    ChangeLevel(nr, true);
                    return;
                }

                AddParagraph(sel, nr, false);
                int createdNrOnTree = ParagraphsCreated(nr, atEnd, !atEnd, out _, out _, out _, out bool manyParagraphs, out _, out _, out _, AutoRefreshTree);
                SetActiveParagraphNumberAndCount(activeDoc);
                // The new paragraph's Word and tree numbers are kept only when one paragraph was
                // created and its tree number is positive.
                if (!manyParagraphs && createdNrOnTree > 0)
                {
                    enterNewCreatedParagraphNr = ActiveParagraphNr;
                    enterNewCreatedParagraphNrOnTree = createdNrOnTree;
                }
            }
            catch (Exception ex)
            {
                // The first argument is stopAutoAnalysis, so a failure here also switches auto
                // analysis off.
                SetErrorText(true, "", ex);
            }
            finally
            {
                enterPressed = false;
            }
        }

        /// <summary>Backspace: the character before the cursor (or the selection) goes.</summary>
        public void BackspacePressed()
        {
            KeyRemoved(sel => sel.TypeBackspace());
        }

        /// <summary>Delete: the character after the cursor (or the selection) goes.</summary>
        public void DelPressed()
        {
            // With no selection, the range is first widened by one character forward, so Delete
            // removes the character after the cursor.
            KeyRemoved(sel => { if (sel.Start == sel.End) sel.SetRange(sel.Start, sel.Start + 1); sel.Delete(); });
        }

        /// <summary>
        /// A removal joins paragraphs or changes one: the tree drops the joined paragraphs and parses
        /// the one that is left.
        /// </summary>
        private void KeyRemoved(Action<Word.Selection> remove)
        {
            Word.Selection sel = app.Selection;
            if (!KeyEventsEnabled() || !Tree.AutoAnalysis || sel.Tables.Count > 0)
            {
                remove(sel);
                return;
            }
            try
            {
                // The count must be taken before the removal for the comparison below to detect a
                // join.
                SetActiveParagraphNumberAndCount(activeDoc);
                remove(sel);
                // Fewer paragraphs means a join, which goes to ParagraphsRemoved; otherwise the
                // active paragraph is reparsed in place.
                if (Utils.GetParagraphsCount(activeDoc) < ParagraphsCount)
                {
                    ParagraphsRemoved(true);
                }
                else
                {
                    ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, true, sel, true, false, true, false, null, true, false);
                }
            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
            }
        }

        #endregion

        #region parse of a changed paragraph

        /// <summary>
        /// The one number is used as both the old and the new active paragraph, and the paragraphs
        /// that follow are parsed as well.
        /// </summary>
        private void ParagraphChanged(int paragraphNr)
        {
            ParagraphChanged(paragraphNr, paragraphNr, false, null, true, false, true, false, null, true, false);
        }

        private void ParagraphChanged(IWordParagraph par)
        {
            ParagraphChanged(par, true, false, false, true, false, true, false);
        }

        private void ParagraphChanged(int activeParagraphNr, int newActiveParagraphNr, bool setActiveParagraphNr, Word.Selection sel, bool parseNextParagraphs, bool parsingBeforeNewParagraph, bool drawTreeIfLevelChanged)
        {
            ParagraphChanged(activeParagraphNr, newActiveParagraphNr, setActiveParagraphNr, sel, parseNextParagraphs, parsingBeforeNewParagraph, drawTreeIfLevelChanged, false, null, true, false);
        }

        private void ParagraphChanged(IWordParagraph par, bool parseNextParagraphs, bool setTextOfParagraph, bool parsingBeforeNewParagraph, bool drawTreeIfLevelChanged, bool changingLevel, bool refreshTextFromWordInTreeElem)
        {
            ParagraphChanged(par, parseNextParagraphs, setTextOfParagraph, parsingBeforeNewParagraph, drawTreeIfLevelChanged, changingLevel, refreshTextFromWordInTreeElem, false);
        }

        /// <summary>
        /// The engine parses the paragraph into its node; with setTextOfParagraph the paragraph as
        /// the node wants it (number, text, formatting) is written back to Word. The paragraphs
        /// whose parse depends on this one follow when parseNextParagraphs.
        /// </summary>
        private IWordParagraph ParagraphChanged(IWordParagraph par, bool parseNextParagraphs, bool setTextOfParagraph, bool parsingBeforeNewParagraph,
            ref bool levelChanged, bool changingLevel, bool parsingAsNextParagraph, out bool undefinedElem, bool refreshTextFromWordInTreeElem, bool parsingDuringRemoving)
        {
            // A null tree, a null paragraph or a Word number outside 1..Paragraphs.Count returns
            // null, with undefinedElem left false.
            undefinedElem = false;
            if (Tree == null || par == null || par.NrInWord < 1 || par.NrInWord > ActiveDoc.Paragraphs.Count)
                return null;
            var args = new ParsingArgs
            {
                parseNextParagraphs = parseNextParagraphs,
                parsingBeforeNewParagraph = parsingBeforeNewParagraph,
                changingLevel = changingLevel,
                parsingAsNextParagraph = parsingAsNextParagraph,
                parsingDuringRemoving = parsingDuringRemoving,
                checkNoteReferences = true,
                drawTreeOnForm = AutoRefreshTree
            };
            // The text is read from Word only when the caller supplied none; the dependent
            // paragraphs built below always arrive with their text.
            if (par.TextFromWord == null)
                par.TextFromWord = Utils.GetParagraphText(app, ActiveDoc, par.NrInWord);
            IWordParagraph changed = Tree.WordMain.ParagraphChanged(par, out List<int> nextParagraphsToParse, out undefinedElem, args);
            if (changed != null)
            {
                // The |= makes levelChanged stay true once any paragraph in the chain changed
                // level.
                levelChanged |= changed.LevelChanged;
                // A tree number of 0 on the engine's result is replaced with the caller's number,
                // so later writes and refreshes find the node.
                if (changed.NrOnTree == 0)
                    changed.NrOnTree = par.NrOnTree;
                if (setTextOfParagraph && !changed.DoNothing)
                {
                    SetTextOfChangedParagraph(changed, refreshTextFromWordInTreeElem);
                    if (changed.Fields.Count > 0)
                        Utils.SetFields(app, ActiveDoc, ActiveDoc.Paragraphs[changed.NrInWord], changed, !Office2007());
                }
            }
            // When nothing was written back, the tree element's text is refreshed straight from
            // the Word range. When text was written, SetTextOfChangedParagraph receives the flag
            // instead.
            if (refreshTextFromWordInTreeElem && (changed == null || !setTextOfParagraph))
                Tree.WordMain.RefreshTextFromWordInTreeElem(par.NrOnTree, ActiveDoc.Paragraphs[par.NrInWord].Range);
            // Dependent paragraphs are followed one level deep: the recursive call passes
            // parseNextParagraphs false. The paragraph itself is skipped, and so is any tree
            // number that maps outside the document.
            if (parseNextParagraphs && nextParagraphsToParse != null)
            {
                foreach (int nrOnTree in nextParagraphsToParse)
                {
                    if (nrOnTree == par.NrOnTree)
                        continue;
                    int nrInWord = Utils.GetWordParagraphNr(nrOnTree, ActiveDoc);
                    if (nrInWord < 1 || nrInWord > ActiveDoc.Paragraphs.Count)
                        continue;
                    var next = new WordParagraph(Utils.GetParagraphText(app, ActiveDoc, nrInWord), nrOnTree, nrInWord);
                    ParagraphChanged(next, false, setTextOfParagraph, false, ref levelChanged, changingLevel, true, out _, refreshTextFromWordInTreeElem, parsingDuringRemoving);
                }
            }
            return changed;
        }

        #endregion

        #region analysis of the whole document

        /// <summary>
        /// The arguments map as follows: setFields is on, the form redraw follows fromButton,
        /// onLoad follows init, and the wait form shows unless fromCode. Formatting, unit errors
        /// and the attachment stop are all off.
        /// </summary>
        private bool RefreshTree(bool fromButton, bool fromCode, Word.Document doc, bool saveData, bool init)
        {
            return RefreshTree(true, fromButton, false, doc, false, false, init, saveData, !fromCode, false, false);
        }

        /// <summary>
        /// Builds the tree anew from the document's paragraphs (tables are not nodes of it). With
        /// formatParagraphs each paragraph is written back as its unit wants it; getUnitErrors keeps
        /// the units whose text goes on in the next paragraph, for MergeAllUnits; saveData keeps the
        /// tree in the act's .zipx. Returns false when the user cancelled or the analysis failed.
        /// </summary>
        private bool RefreshTree(bool setFields, bool drawTreeOnForm, bool shortFormatting, Word.Document document, bool formatParagraphs,
            bool formattingParagraphs, bool onLoad, bool saveData, bool showWaitForm, bool getUnitErrors, bool refreshToFirstAttachment)
        {
            if (Tree == null || document == null)
                return false;
            bool refreshed = false;
            // The previous flag is kept so that a nested call restores it. Only the outermost call
            // clears the document and the window reference.
            bool wasRefreshing = MRefreshingTree;
            MRefreshingTree = true;
            mRefreshingTreeDocument = document;
            FormattingParagraphs = formattingParagraphs;
            SetWindowActivate();
            // During the rebuild, selection-change events are off and paragraphChanging is on; the
            // finally block restores both on every path.
            eventSelectionChanged = false;
            paragraphChanging = true;
            try
            {
                if (showWaitForm)
                    ShowWaitFormOnLoad(onLoad ? "Tworzenie drzewa struktury" : "Odświeżanie drzewa struktury");
                bool checkNoteReferences = NoteReferenceExist(document.Content);
                var formatted = new List<IWordParagraph>();
                ITreeElem<IDocumentElement> prevNode = null;
                int count = document.Paragraphs.Count;
                // nrOnTree counts only non-table paragraphs. For example, if Word paragraph 3 is
                // in a table, Word paragraphs 1, 2 and 4 get tree numbers 1, 2 and 3.
                int nrOnTree = 0;
                for (int nrInWord = 1; nrInWord <= count; nrInWord++)
                {
                    Word.Paragraph paragraph = document.Paragraphs[nrInWord];
                    if (paragraph.Range.Tables.Count > 0)
                        continue;
                    nrOnTree++;
                    var par = new WordParagraph(Utils.GetParagraphText(app, document, paragraph), nrOnTree, nrInWord);
                    // The previous node is passed in and the new one comes back, so each paragraph
                    // is placed relative to the one before it.
                    prevNode = Tree.WordMain.RefreshTree(par, prevNode, formatParagraphs, out IWordParagraph changed, checkNoteReferences);
                    if (changed != null && formatParagraphs && !changed.DoNothing)
                    {
                        changed.NrInWord = nrInWord;
                        changed.NrOnTree = nrOnTree;
                        formatted.Add(changed);
                    }
                    if (getUnitErrors && prevNode != null)
                    {
                        // Only nodes whose error type is mergeWithUnit are collected for later
                        // merging.
                        if (prevNode.Key.Error != null && prevNode.Key.Error.Type == ErrorType.mergeWithUnit)
                            nodeswithUnitError.Add(prevNode);
                        if (prevNode.Key.StructureElem.Symbol == "podstawaPrawna")
                            legalBasisNode = prevNode;
                    }
                    // The walk stops at a "zalacznik" node, but not when that node is the first
                    // tree paragraph, because nrOnTree must be above 1.
                    if (refreshToFirstAttachment && prevNode != null && nrOnTree > 1 && prevNode.Key.StructureElem.Symbol == "zalacznik")
                        break;
                    // Progress is shown every 20 Word paragraphs. The cancel check runs on every
                    // paragraph, and returning from here still runs the finally block.
                    if (showWaitForm && nrInWord % 20 == 0)
                        ShowWaitFormOnLoad("Analiza akapitów: " + nrInWord + " / " + count);
                    if (WaitFormCanceledByUser())
                        return false;
                }
                // written from the last paragraph up, so that a paragraph that grows or shrinks
                // does not move the ones still to be written
                for (int i = formatted.Count - 1; i >= 0; i--)
                {
                    IWordParagraph changed = formatted[i];
                    Utils.SetParagraphText(app, document, changed.NrInWord, changed, false, true);
                    if (setFields && changed.Fields.Count > 0)
                        Utils.SetFields(app, document, document.Paragraphs[changed.NrInWord], changed, false);
                    // The tree element's text is re-read from the rewritten range, so the tree
                    // holds what Word now contains.
                    Tree.WordMain.RefreshTextFromWordInTreeElem(changed.NrOnTree, document.Paragraphs[changed.NrInWord].Range);
                }
                if (drawTreeOnForm)
                    DrawTreeOnForm(true);
                // This snapshot of the main story's text is taken after every write-back.
                documentTextAfterRefreshingTree = document.StoryRanges[Word.WdStoryType.wdMainTextStory].Text;
                SetActiveParagraphNumberAndCount(document);
                if (saveData)
                    SaveTree();
                // The result is true only when the whole body ran. An exception is reported and
                // the method returns false.
                refreshed = true;
            }
            catch (Exception ex)
            {
                SetErrorText(true, "Wystąpił błąd podczas tworzenia drzewa struktury.", ex);
            }
            finally
            {
                MRefreshingTree = wasRefreshing;
                if (!wasRefreshing)
                {
                    mRefreshingTreeDocument = null;
                    SetWindowActivateToNull();
                }
                FormattingParagraphs = false;
                paragraphChanging = false;
                eventSelectionChanged = true;
                if (showWaitForm)
                    HideWaitForm();
            }
            return refreshed;
        }

        #endregion
    }
}
