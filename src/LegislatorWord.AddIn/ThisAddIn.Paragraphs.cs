/*
 * Keeps the add-in's document tree in step with paragraphs that are added, removed or edited in
 * the active Word document. Word paragraph numbers are turned into tree numbers by subtracting the
 * paragraphs that sit inside tables before them. New, removed or changed paragraphs are then
 * reported to Tree.WordMain, and the text and formatting it returns are written back into Word
 * before the tree form is redrawn. Inserts and deletions are detected by comparing the document's
 * current paragraph and table counts with the stored counts ParagraphsCount,
 * NonTableParagraphsCount and TablesCount. Flags such as eventSelectionChanged, paragraphRemoving,
 * paragraphChanging and removingEmptyPars are raised while these updates run. Bulk cleanup of
 * blank paragraphs and manual line breaks is also here.
 */
using LegislatorWord.DocTree;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Solmeren.Common;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.Common;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using LegislatorWord.JALTAVEL;
using LegislatorWord.Xml;
using Microsoft.Office.Tools.Ribbon;
using System.Reflection.Emit;
using Solmeren.Recognition.LegalBasis;
using LegislatorWord.LegalActs;
using LegislatorWord.Document;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.AddIn.Behaviour;
using Utils = LegislatorWord.AddIn.Behaviour.Utils;

namespace LegislatorWord.AddIn
{
    public partial class ThisAddIn : IKeys
    {
        /// <summary>
        /// Handles paragraphs that were inserted after Word paragraph afterParagraphNumber. It
        /// builds one entry per new paragraph and passes them to the tree, then writes back
        /// whatever the tree returns, either as a run of separately inserted paragraphs (pars2) or
        /// as updated paragraphs (pars). The return value depends on the branch. In the pars2
        /// branch it is the Word number of the last paragraph written. Otherwise it is the tree
        /// number of the last pars entry, or 0 if neither branch set it.
        /// </summary>
        private int ParagraphsCreated(int afterParagraphNumber, bool createNextEnterParagraph, bool paragraphWithText,
            out int beforeParagraphNumber, out bool levelChanged, out int pCount, out bool manyParagraphs, out bool changedParagraphWithFormatting,
            out bool cursor, out WordParagraph.BreakType breakType, bool refreshTreeOnForm)
        {
            changedParagraphWithFormatting = false;
            List<IWordParagraph> pars = new List<IWordParagraph>();
            List<IWordParagraph> pars2 = new List<IWordParagraph>();

            // Current count, compared with the stored ParagraphsCount below to find how many
            // paragraphs appeared.
            pCount = Utils.GetParagraphsCount(ActiveDoc);

            beforeParagraphNumber = 0;
            breakType = WordParagraph.BreakType.none;
            levelChanged = false;
            manyParagraphs = false;
            cursor = false;
            int parNr = 0;
            
            try
            {
                // Cleared for the whole update and set back to true both at the normal end and in
                // the catch block.
                eventSelectionChanged = false;
                List<IWordParagraph> pars3 = new List<IWordParagraph>();
                // Number of new paragraphs. For example, a stored count of 10 and a current count
                // of 13 give c = 3, so with afterParagraphNumber 4 the loop reads Word paragraphs
                // 5 to 7.
                int c =  pCount - this.ParagraphsCount;

                // beforeParagraphNumber stays 0 when the insert point is at or past the last
                // stored paragraph, which is the append-at-end case.
                if (afterParagraphNumber < ParagraphsCount)
                {
                    beforeParagraphNumber = afterParagraphNumber + 1;
                }

                int nonTableParagraphNrInWordBefore;
                // With beforeParagraph set, a paragraph that lies in a table is stepped over, so
                // the out value is the Word number of the first paragraph after that table.
                int eNr = GetTreeParagraphNr(beforeParagraphNumber, ActiveDoc, true, out nonTableParagraphNrInWordBefore);
                beforeParagraphNumber = nonTableParagraphNrInWordBefore;


                for (int nr = afterParagraphNumber + 1; nr <= c + afterParagraphNumber; nr++)
                {
                    int notablenr;
                    int nTn = GetTreeParagraphNr(nr, ActiveDoc, true, out notablenr);
                    // The text is filled from Word on the next line. The entry carries both its
                    // tree number and its Word number.
                    IWordParagraph p = new WordParagraph((IParagraphTextInEditor)null, nTn, nr);
                    p.TextFromWord = Utils.GetParagraphText(WApplication, ActiveDoc, nr);
                    pars3.Add(p);
                }

                // When exactly one paragraph was added in front of existing content and it carries
                // text, its text is taken from the paragraph at beforeParagraphNumber, which after
                // the table adjustment may lie beyond a table.
                if (pars3.Count == 1 && beforeParagraphNumber > 0 && paragraphWithText)
                {
                    pars3[0].TextFromWord = Utils.GetParagraphText(WApplication, ActiveDoc, beforeParagraphNumber);
                }

                // The tree decides how the new paragraphs are structured. pars holds existing
                // paragraphs to rewrite, pars2 holds paragraphs to be written as separate Word
                // paragraphs, and numbersLevel1ChangedToFinal lists tree numbers to renumber. The
                // flag tells the tree whether everything after the insert point is blank.
                pars = Tree.WordMain.NewParagraphs(NextEnter && createNextEnterParagraph, eNr, pars3, out List<int> numbersLevel1ChangedToFinal,
                    out levelChanged, out pars2, TextAfterParagraphIsEmpty(beforeParagraphNumber, activeDoc), refreshTreeOnForm);

                int nr3 = afterParagraphNumber + 1;
                int f = 1;
                string cursorText = null;
                int cursorNr = 0;

                // Only a next-page section break before the first returned paragraph is reported
                // through breakType. Any other break leaves it at none.
                if (pars.Count > 0 &&
                    pars[0].BreakBefore == WordParagraph.BreakType.sectionBreakNextPage)
                {
                    breakType = pars[0].BreakBefore;
                }

                //ustalanie poziomow nowych akapitow
                if (pars2.Count > 0)
                {
                    // Each pars2 entry is mapped to consecutive Word paragraphs starting right
                    // after the insert point. Another paragraph is inserted after every entry
                    // except the last, so the next iteration's Word paragraph already exists when
                    // it is indexed.
                    manyParagraphs = true;
                    foreach (IWordParagraph p in pars2)
                    {
                        p.NrInWord = nr3;
                        Word.Paragraph par = ActiveDoc.Paragraphs[p.NrInWord];
                        // If several entries carry cursor text, the last one wins.
                        if (!string.IsNullOrWhiteSpace(p.CursorText))
                        {
                            cursorText = p.CursorText;
                            cursorNr = p.NrInWord;
                        }
                        // Character formatting on the whole paragraph is reset first, then
                        // alignment, font name and size are applied from the document settings.
                        app.Selection.SetRange(par.Range.Start, par.Range.End);
                        app.Selection.Font.Bold = 0;
                        app.Selection.Font.Italic = 0;
                        app.Selection.Font.Superscript = false.ToInt();
                        app.Selection.Font.AllCaps = false.ToInt();

                        app.Selection.Paragraphs.First.Alignment = Utils.GetAlignment(formattingSettings.DocumentSettings.Alignment);
                        app.Selection.Paragraphs.First.Range.Font.Name = formattingSettings.DocumentSettings.FontName;
                        app.Selection.Paragraphs.First.Range.Font.Size = formattingSettings.DocumentSettings.FontSize;

                        bool insertSelectionParagraphAfter = true;
                        // The text is re-read after formatting so that the rewrite and the parse
                        // work on the current range.
                        p.TextFromWord = Utils.GetParagraphText(app, activeDoc, p.NrInWord);

                        // While a signature is being added, the paragraph text is left as Word has
                        // it.
                        if(!addingSignature)  SetTextOfChangedParagraph(p, true, true, ActiveDoc);

                        // Each inserted paragraph is parsed alone (no following paragraphs) with
                        // level changes allowed and note references checked.
                        ParsingArgs parsingArgs = new ParsingArgs();
                        parsingArgs.parseNextParagraphs = false;
                        parsingArgs.parsingBeforeNewParagraph = false;
                        parsingArgs.changingLevel = true;
                        parsingArgs.parsingAsNextParagraph = false;
                        parsingArgs.parsingDuringRemoving = false;
                        parsingArgs.checkNoteReferences = true;

                        IWordParagraph parForFields = Tree.WordMain.ParagraphChanged(p, out List<int> nodesToArrange, out bool parLevelChanged, parsingArgs);
                        // Fields are rewritten only when the parsed paragraph's field count
                        // differs from the entry's. The negated Office2007() result is passed as
                        // the last argument.
                        if (parForFields != null && parForFields.Fields.Count != p.Fields.Count)
                        {
                            Behaviour.Utils.SetFields(app, activeDoc, par, parForFields, !Office2007());
                        }

                        // f counts processed entries from 1. With 3 entries, a paragraph is
                        // inserted after the first and the second but not after the third.
                        if (f < pars2.Count & insertSelectionParagraphAfter)
                        {
                            app.Selection.InsertParagraphAfter();
                            app.Selection.Font.Bold = 0;
                            app.Selection.Font.Italic = 0;
                            app.Selection.Font.Superscript = false.ToInt();
                            app.Selection.Font.AllCaps = false.ToInt();
                        }
                        f++;
                        nr3++;

                        parNr = p.NrOnTree;
                    }

                    if (pars.Count > 0)
                    {
                        // Earlier insertions shifted Word numbering, so the Word number of the
                        // first pars entry is recomputed from its tree number.
                        pars[0].NrInWord = Utils.GetWordParagraphNr(pars[0].NrOnTree, ActiveDoc);
                        // When textOfParagraphChanged is false, that paragraph is rewritten here
                        // and pars is emptied. This makes the pars handling further down skip it.
                        if (!textOfParagraphChanged)
                        {
                            pars[0].DoNothing = false;
                            pars[0].FormatParagraph = true;
                            SetTextOfChangedParagraph(pars[0], true, true, ActiveDoc);
                            pars = new List<IWordParagraph>();
                        }
                    }

                    // Replaces the tree number set in the loop with a Word number. For example,
                    // afterParagraphNumber 4 and three entries leave nr3 at 8, so parNr becomes 7.
                    parNr = nr3 - 1;

                    foreach (IWordParagraph p in pars2)
                    {
                        // The inserted paragraphs changed the ranges, so each entry's Word text is
                        // read again.
                        p.TextFromWord = Utils.GetParagraphText(WApplication, ActiveDoc, p.NrInWord);
                    }

                    DrawTreeOnForm();
                    if (parNr > 0)
                    {
                        try
                        {
                            Word.Paragraph par = ActiveDoc.Paragraphs[parNr];
                            // The range text includes the paragraph mark. A length above 1 means
                            // the paragraph has content, so the caret goes just before the mark;
                            // otherwise it goes to the paragraph's start. Any failure leaves
                            // cursor false.
                            if (par.Range.Text.Length > 1)
                            {
                                app.Selection.SetRange(par.Range.End - 1, par.Range.End - 1);
                            }
                            else
                            {
                                app.Selection.SetRange(par.Range.Start, par.Range.Start);
                            }
                            cursor = true;

                        }
                        catch { }
                    }
                    else
                    {
                        // With no paragraph number, the caret goes to the end of the document.
                        app.Selection.SetRange(ActiveDoc.Paragraphs.Last.Range.End, ActiveDoc.Paragraphs.Last.Range.End);
                    }

                    try
                    {
                        // If the first new paragraph is flagged as an attachment, the tree node of
                        // the Word paragraph just before it is collected along with every flagged
                        // entry, and all are formatted together. Errors here are ignored.
                        if (pars2[0].FormatAsAttachment)
                        {
                            List<ITreeElem<IDocumentElement>> treeElems = new List<ITreeElem<IDocumentElement>>();
                            ITreeElem<IDocumentElement> te = Tree.WordMain.GetNode(GetTreeParagraphNr(pars2[0].NrInWord - 1, activeDoc));
                            if (te != null) treeElems.Add(te);
                            foreach (IWordParagraph parAttachment in pars2)
                            {
                                if (parAttachment.FormatAsAttachment)
                                {
                                    te = Tree.WordMain.GetNode(GetTreeParagraphNr(parAttachment.NrInWord, activeDoc));
                                    if (te != null) treeElems.Add(te);
                                }
                            }
                            FormatAttachments(activeDoc, treeElems);
                        }
                    }
                    catch { }
                }
                else
                {
                    // Here the tree returned no separate paragraphs, so the pars entries are
                    // rewritten in one call (unless a signature is being added). The last entry
                    // with cursor text decides the caret position.
                    if(!addingSignature) SetTextOfChangedParagraphs(pars, false, true);
                    foreach (IWordParagraph p in pars)
                    {
                        if (!string.IsNullOrWhiteSpace(p.CursorText))
                        {
                            cursorText = p.CursorText;
                            cursorNr = p.NrInWord;
                        }
                    }
                }

                if(pars.Count > 0)
                {
                    // Only when no pars2 entries were written do parNr and addNewLine come from
                    // pars.
                    if(pars2.Count == 0)
                    {
                        parNr = pars[pars.Count - 1].NrOnTree;
                        addNewLine = pars[0].AddNewLine;
                    }

                    // The tree's stored Word text for the first returned paragraph is refreshed
                    // from its current range.
                    Tree.WordMain.RefreshTextFromWordInTreeElem(pars[0].NrOnTree, (ActiveDoc.Paragraphs[pars[0].NrInWord].Range));

                    int enewpnot = pars[0].NrOnTree;

                    // Each listed tree number gets the next value after the one before it.
                    // Starting from the first returned paragraph, say tree 5 with a list of [7,
                    // 9], paragraph 7 is numbered after 5 and paragraph 9 after 7. The Word number
                    // is looked up before the tree changes.
                    if (AutoRenumbering)
                    {
                        foreach (int p in numbersLevel1ChangedToFinal)
                        {
                            int pNrInWord = Utils.GetWordParagraphNr(p, ActiveDoc);
                            IWordParagraph paragraph_ = Tree.WordMain.SetNextValueOfParagraph(p, enewpnot, false);
                            if (paragraph_ != null)
                            {
                                paragraph_.NrInWord = pNrInWord;
                                SetTextOfChangedParagraph(paragraph_);
                                Tree.WordMain.SetTextFromWordInTreeElem(p, (ActiveDoc.Paragraphs[pNrInWord].Range));
                            }
                            enewpnot = p;
                        }


                    }

                    // Reports formatting work when any returned paragraph is not marked DoNothing.
                    foreach (IWordParagraph par in pars)
                    {
                        if (!par.DoNothing)
                        {
                            changedParagraphWithFormatting = true;
                            break;
                        }
                    }
                }

                // Cursor text from any processed paragraph overrides the caret placement made
                // earlier.
                if (!string.IsNullOrWhiteSpace(cursorText))
                {
                    SetCursor(cursorText, cursorNr);
            
                    cursor = true;

                }

                RefreshTextFromWordInNextPaaragraph();

                eventSelectionChanged = true;
                

            }
            catch (Exception ex)
            {
              

                // On failure the error is reported and the flag is restored; the out values keep
                // whatever had been set before the exception.
                SetErrorText(true, "", ex);

                eventSelectionChanged = true;

            }
            return parNr;

        }

        /// <summary>
        /// Reloads the tree's Word text for the paragraph holding the selection, but only when that
        /// paragraph number still exists in the document. All exceptions are ignored.
        /// </summary>
        private void RefreshTextFromWordInNextPaaragraph()
        {
            try
            {
                int activeParNr = Utils.GetActiveParagraphNr(WApplication, activeDoc);
                if (activeDoc.Paragraphs.Count >= activeParNr)
                {
                    int treeNr = GetTreeParagraphNr(activeParNr, activeDoc);
                    Tree.WordMain.RefreshTextFromWordInTreeElem(treeNr, (activeDoc.Paragraphs[activeParNr].Range));
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates the tree after paragraphs disappeared from the document. paragraphRemoving stays
        /// true throughout and is reset on both the normal and the error path.
        /// </summary>
        private void ParagraphsRemoved(bool renumberNodes)
        {
            paragraphRemoving = true;

            try
            {
                int paragraphsCount = Utils.GetParagraphsCount(ActiveDoc);

                // When the document has shrunk to a single paragraph and the stored count differs,
                // the whole tree is cleared and that paragraph is parsed afresh.
                if ( paragraphsCount == 1 && paragraphsCount != ParagraphsCount)
                {
                    Tree.WordMain.AllParagraphsRemoved();
                    SetActiveParagraphNumberAndCount(ActiveDoc);

                    ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, true, WApplication.Selection, true, false, true, false, null, true, true);

                    DrawTreeOnForm(true);
                }
                else if (paragraphsCount < ParagraphsCount)
                {

                    // Only the loss of non-table paragraphs is handled here, because paragraphs
                    // inside tables have no tree nodes.
                    int tablesCount = Utils.GetTableParagraphsCount(ActiveDoc);
                    int notablesCount = paragraphsCount - tablesCount;

                    if (notablesCount < this.NonTableParagraphsCount)
                    {
                        // Saved so that the caret can be put back after the reparsing below moves
                        // the selection.
                        int selectionStart = app.Selection.Range.Start;
                        int changes = this.NonTableParagraphsCount - notablesCount;

                        int apn = Utils.GetActiveParagraphNr(WApplication, ActiveDoc);

                        // With one paragraph removed and the caret not at the start of its
                        // paragraph, the removal is located at the paragraph after the active one.
                        if (changes == 1 && app.Selection.Range.Start != app.Selection.Paragraphs.First.Range.Start)
                            apn++;

                        bool selectionOnEmptyParagraph = false;
                        
                         // If the selection's paragraph lies in a table, the start moves back one
                         // paragraph. The flag then adds 1 to the tree start, lowers
                         // ActiveParagraphNr, and reparses without a selection.
                         if (app.Selection.Range.Paragraphs.First.Range.Tables.Count > 0 && apn > 1)
                        {
                            apn--;
                            selectionOnEmptyParagraph = true;
                        }

                        // With several paragraphs removed and the selection starting inside its
                        // paragraph, the start moves on by one.
                        if (changes > 1 && app.Selection.Range.Paragraphs.First.Range.Start < app.Selection.Range.Start)
                            apn++;

                        // Removes changes nodes starting at the computed tree number. The returned
                        // paragraphs are the ones that need reparsing.
                        List<IWordParagraph> removedParagraphs = Tree.WordMain.ParagraphsRemoved(GetTreeParagraphNr(apn, ActiveDoc) + (selectionOnEmptyParagraph?1:0), changes, ActiveDoc.Paragraphs.Count);

                        SetActiveParagraphNumberAndCount(ActiveDoc);

                        if(selectionOnEmptyParagraph)
                        {
                            ActiveParagraphNr--;
                        }

                        ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, !selectionOnEmptyParagraph, selectionOnEmptyParagraph?null: WApplication.Selection, true, false, false, false, null, true, true);
                       
                        // The active paragraph was already parsed above, so it is skipped here;
                        // the others are parsed alone.
                        foreach (IWordParagraph p in removedParagraphs)
                        {
                            int par_nr = Utils.GetWordParagraphNr(p.NrOnTree, activeDoc);
                            if (par_nr != ActiveParagraphNr)
                            {
                                ParagraphChanged(par_nr, 0, false, null, false, false, false, false, null, true, true);
                            }
                        }

                        

                        // Skipped while RemoveEmptyParagraphs runs and for the first paragraph.
                        // Renumbering starts at the previous node when it has the same main base
                        // element symbol, so numbering continues from that sibling.
                        if (renumberNodes && !removingEmptyPars && ActiveParagraphNr > 1)
                        {
                            int nonTableNr = GetTreeParagraphNr(ActiveParagraphNr, activeDoc);
                            ITreeElem<IDocumentElement> firstParInTree = Tree.WordMain.GetNode(nonTableNr);
                            if (firstParInTree != null)
                            {
                                if (firstParInTree.Previous != null && firstParInTree.Previous.Key.StructureElem.GetMainBaseElementSymbol() == firstParInTree.Key.StructureElem.GetMainBaseElementSymbol())
                                {
                                    firstParInTree = firstParInTree.Previous;
                                }
                                RenumberNodes(firstParInTree.ParagraphNumberOnTree, false, false);
                            }
                        }

                        app.Selection.SetRange(selectionStart, selectionStart);

                        DrawTreeOnForm(true);
                        
                    }
                }

                try
                {
                    // If the tree's last leaf no longer matches the document's last paragraph in
                    // text or position, automatic analysis, tree refresh and formatting are all
                    // switched off. Any exception here is ignored and leaves these flags as they
                    // were.
                    var lastleaf = Tree.WordMain.Tree.GetLastLeaf();
                    if (lastleaf.Key.ParagraphTextInWord.Text != ActiveDoc.Paragraphs.Last.Range.Text || lastleaf.ParagraphNumberInWord != ActiveDoc.Paragraphs.Count)
                    {
                        Tree.AutoAnalysis = Tree.AutoRefreshTree = AutoFormatting = false;
                    }
                }
                catch { }

                paragraphRemoving = false;
            }
            catch (Exception ex)
            {
                paragraphRemoving = false;
                SetErrorText(true, "", ex);

            }
        }


      
       
      

        /// <summary>
        /// Parses one paragraph through the overload that reports level changes, and redraws the
        /// tree only when the level changed and the caller asked for a redraw.
        /// </summary>
        private void ParagraphChanged(IWordParagraph par, bool parseNextParagraphs, bool setTextOfParagraph, bool parsingBeforeNewParagraph
            , bool drawTreeIfLevelChanged, bool changingLevel, bool refreshTextFromWordInTreeElem, bool parsingDuringRemoving)
        {
            bool levelChanged = false;
            ParagraphChanged(par, parseNextParagraphs, setTextOfParagraph, parsingBeforeNewParagraph, ref levelChanged, changingLevel, false, out bool dummy, refreshTextFromWordInTreeElem, parsingDuringRemoving);
            if (levelChanged & drawTreeIfLevelChanged)
            {
                DrawTreeOnForm();
            }
        }

        /// <summary>
        /// Tree number for a Word paragraph, without stepping over tables.
        /// </summary>
        private int GetTreeParagraphNr(int wordParagraphNr, Word.Document document)
        {
            int nonTableParagraphNrInWord;
            return GetTreeParagraphNr(wordParagraphNr, document, null, false, out nonTableParagraphNrInWord);
        }

        /// <summary>
        /// Same as above, but also gives the adjusted Word number through the out parameter and can
        /// step past a table.
        /// </summary>
        private int GetTreeParagraphNr(int wordParagraphNr, Word.Document document, bool beforeParagraph, out int nonTableParagraphNrInWord)
        {
            return GetTreeParagraphNr(wordParagraphNr, document, null, beforeParagraph, out nonTableParagraphNrInWord);
        }

        /// <summary>
        /// Uses the given Word paragraph instead of reading it by number.
        /// </summary>
        private int GetTreeParagraphNr(int wordParagraphNr, Word.Document document, Word.Paragraph par)
        {
            int nonTableParagraphNrInWord;
            return GetTreeParagraphNr(wordParagraphNr, document, par, false, out nonTableParagraphNrInWord);
        }

        /// <summary>
        /// Tree numbers count only non-table paragraphs, so the paragraphs of every table up to the
        /// end of this paragraph are subtracted. For example, with a 3-paragraph table at Word 2 to
        /// 4, Word paragraph 6 becomes tree number 3. A number one past the end is lowered by one,
        /// while the out value keeps the number as passed in. With no tables, or number 0, the Word
        /// number is returned unchanged.
        /// </summary>
        private int GetTreeParagraphNr(int wordParagraphNr, Word.Document document, Word.Paragraph par, bool beforeParagraph, out int nonTableparagraphNrInWord)
        {
            nonTableparagraphNrInWord = wordParagraphNr;
            if(document.Paragraphs.Count < wordParagraphNr)
            {
                wordParagraphNr--;
            }
            if (wordParagraphNr > 0 && document.Tables.Count > 0)
            {
                if (par == null)
                {
                    par = document.Paragraphs[wordParagraphNr];
                }

                // When asked for the paragraph before which new text goes and it lies in a table,
                // the table's paragraph count is added and the lookup runs again. For example,
                // Word 2 as the first paragraph of a 3-paragraph table leads to 5. Recursion
                // continues until the paragraph found is outside a table.
                if(beforeParagraph && par.Range.Tables.Count > 0)
                {
                    nonTableparagraphNrInWord = wordParagraphNr + par.Range.Tables[1].Range.Paragraphs.Count;
                    return GetTreeParagraphNr(nonTableparagraphNrInWord, document, null, true, out nonTableparagraphNrInWord);

                }

                Word.Range r = document.Range(0, par.Range.End);
                int tablesParCount = 0;
                foreach(Word.Table t in r.Tables)
                {
                    tablesParCount += t.Range.Paragraphs.Count;
                }


                return wordParagraphNr - tablesParCount;
            }
            return wordParagraphNr;
        }

        /// <summary>
        /// Parses a paragraph and always rewrites its text in Word; the level-change and
        /// undefined-element outputs are discarded.
        /// </summary>
        private void ParagraphChanged(int activeParagraphNr, int newActiveParagraphNr, bool setActiveParagraphNr, Word.Selection sel, bool parseNextParagraphs, bool parsingBeforeNewParagraph
           , bool drawTreeIfLevelChanged, bool changingLevel, Word.Paragraph par, bool refreshTextFromWordInTreeElem, bool parsingDuringRemoving)
        {
            bool levelChanged = false;
            ParagraphChanged(true, activeParagraphNr, newActiveParagraphNr, setActiveParagraphNr, sel, parseNextParagraphs, parsingBeforeNewParagraph, drawTreeIfLevelChanged, out levelChanged, changingLevel, par, out bool dummy, refreshTextFromWordInTreeElem, parsingDuringRemoving);
        }

        /// <summary>
        /// Builds a paragraph entry from Word and parses it, keeping the selection and, on request,
        /// refreshing the stored active paragraph number and counts. Paragraphs inside tables are
        /// not parsed, but their tree number is still returned.
        /// </summary>
        private int ParagraphChanged(bool setTextOfChangedParagraph, int activeParagraphNr, int newActiveParagraphNr, bool setActiveParagraphNr, Word.Selection sel, bool parseNextParagraphs, bool parsingBeforeNewParagraph
            , bool drawTreeIfLevelChanged, out bool levelChanged, bool changingLevel, Word.Paragraph paragraph, out bool undefinedElem, bool refreshTextFromWordInTreeElem, bool parsingDuringRemoving)
        {
                paragraphChanging = true;
                undefinedElem = false;
                int nrOnTree = 0;
                int selectionStart = 0;
                int selectionEnd = 0;
                // Selection bounds are saved because parsing and rewriting move the selection;
                // they are restored after the parse.
                if (sel != null)
                {
                    selectionStart = sel.Start;
                    selectionEnd = sel.End;
                }

                levelChanged = false;
                
                // A paragraph just created by Enter already has a known tree number, which is used
                // instead of computing one.
                if (enterNewCreatedParagraphNrOnTree > 0 && enterNewCreatedParagraphNr == activeParagraphNr)
                {
                    nrOnTree = enterNewCreatedParagraphNrOnTree;
                }

                IWordParagraph WordParagraph;
                if (paragraph == null)
                {
                    if(nrOnTree == 0)
                        nrOnTree = GetTreeParagraphNr(activeParagraphNr, ActiveDoc);
                    WordParagraph = new WordParagraph(Utils.GetParagraphText(WApplication, ActiveDoc, activeParagraphNr), nrOnTree, activeParagraphNr);
                }
                else
                {
                    if (nrOnTree == 0)
                        nrOnTree = GetTreeParagraphNr(activeParagraphNr, ActiveDoc, paragraph);

                    WordParagraph = new WordParagraph(Utils.GetParagraphText(WApplication, ActiveDoc, paragraph), nrOnTree, activeParagraphNr);
                }

                
                // Text in a table has no tree node, so only non-table paragraphs reach the parser.
                if (WordParagraph.TextFromWord.ParagraphTextInWord.Tables.Count == 0)
                {
                    ParagraphChanged(WordParagraph, parseNextParagraphs, setTextOfChangedParagraph, parsingBeforeNewParagraph
                                , drawTreeIfLevelChanged, changingLevel, refreshTextFromWordInTreeElem, parsingDuringRemoving);

                    if (sel != null)
                    {
                        WApplication.Selection.SetRange(selectionStart, selectionEnd);
                    }
                    if (setActiveParagraphNr)
                    {
                        SetActiveParagraphNumberAndCount(ActiveDoc);
                        activeParagraphNr = newActiveParagraphNr;
                    }

                }

                paragraphChanging = false;
            
            return nrOnTree;
        }

        /// <summary>
        /// The bounds check runs first, so a number past the end returns false without reading any
        /// text.
        /// </summary>
        private bool IsTable(int paragraphNr)
        {
            return paragraphNr <= ActiveDoc.Paragraphs.Count && Utils.GetParagraphText(WApplication, ActiveDoc, paragraphNr).ParagraphTextInWord.Paragraphs.First.Range.Tables.Count > 0;
        }

        /// <summary>
        /// Reacts to a table being added or removed near the selection, which must lie in a table
        /// because Tables[1] is read. An added table is marked on the neighbouring tree node, and
        /// the paragraph after it is parsed, first registering it as new when the paragraph count
        /// changed. Any exception is rethrown with a "CheckTable : " prefix.
        /// </summary>
        private void CheckTable(Word.Selection Sel, int newActiveParagraphNr, bool paragraphsCountChanged)
        {
            try
            {
                int apn = Utils.GetActiveParagraphNr(WApplication, ActiveDoc);

                int tableParCount = Sel.Tables[1].Range.Paragraphs.Count;

                // When the caret moved off newActiveParagraphNr, the paragraph of interest is
                // taken as lying past the table.
                int nextNr = apn != newActiveParagraphNr ? tableParCount + newActiveParagraphNr : newActiveParagraphNr;


                int tablesCount = ActiveDoc.Tables.Count;

                if (tablesCount > this.TablesCount)
                {
                    IParagraphTextInEditor parTextAfter = Utils.GetParagraphText(WApplication, ActiveDoc, nextNr);

                    // If that paragraph is itself in a table, the paragraph before it is marked as
                    // owning a table and the target moves past this table's paragraphs. Otherwise
                    // the paragraph that sits a table's length earlier is marked.
                    if (parTextAfter.ParagraphTextInWord.Paragraphs.First.Range.Tables.Count > 0)
                    {
                        try
                        {
                            Tree.WordMain.SetHasTable(GetTreeParagraphNr(nextNr - 1, activeDoc), true);
                        }
                        catch { }
                        nextNr += tableParCount;
                    }
                    else
                    {
                        try
                        {
                            Tree.WordMain.SetHasTable(GetTreeParagraphNr(nextNr - tableParCount, activeDoc), true);
                        }
                        catch { }
                    }


                    int nextpar = 0;
                    // Word number of the table's last paragraph. The table's first paragraph is
                    // used as the insert point only when more than one paragraph follows the
                    // table; otherwise the insert point stays 0.
                    int par__ = Utils.GetParagraphNr(ActiveDoc, Sel.Tables[1].Range.Paragraphs.Last);

                    if (par__ + 1 < ActiveDoc.Paragraphs.Count)
                        nextpar = Utils.GetParagraphNr(ActiveDoc, Sel.Tables[1].Range.Paragraphs.First);


                    var list = new List<IWordParagraph>();
                    list.Add(new WordParagraph(parTextAfter, GetTreeParagraphNr(par__ + 1, ActiveDoc), par__ + 1));

                    // A paragraph-count change with a moved active paragraph means the paragraph
                    // after the table is new to the tree, so it is added before being parsed.
                    if (paragraphsCountChanged && newActiveParagraphNr != ActiveParagraphNr)
                    {
                        bool levelChanged = false;
                        Tree.WordMain.NewParagraphs(true, nextpar, list, out List<int> pars, out levelChanged, out List<IWordParagraph> pars2, TextAfterParagraphIsEmpty(nextpar, activeDoc), AutoRefreshTree);
                        ParagraphChanged(nextNr, 0, false, null, false, false, true, false, null, true, false);
                    }
                    else
                    {
                        ParagraphChanged(nextNr, 0, false, null, false, false, true, false, null, true, false);
                    }



                   
                }
                else if (tablesCount < this.TablesCount)
                {
                    // A removed table only updates the stored table count.
                    SetTables(ActiveDoc);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("CheckTable : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Tells whether nothing but blank text or a signature follows a paragraph. It returns true
        /// for a number of 0 or below, on any exception, and when the text after the paragraph is
        /// null or whitespace only. Because the loop body always returns, only the first paragraph
        /// of that range is looked at: true if one of its content controls has a tag containing
        /// "podpis", otherwise false.
        /// </summary>
        private bool TextAfterParagraphIsEmpty(int paragraphNr, Word.Document doc)
        {
            if (paragraphNr > 0)
            {
                try
                {
                    Word.Paragraph par = doc.Paragraphs[paragraphNr];
                    Word.Range range = doc.Range(par.Range.End + 1, doc.Paragraphs.Last.Range.End);
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^\\s*$");
                    if (range.Text == null || regex.IsMatch(range.Text))
                        return true;
                    foreach (Word.Paragraph p in range.Paragraphs)
                    {
                        if (range.Text == null || regex.IsMatch(range.Text))
                            return true;

                        foreach(Word.ContentControl cc in Utils.GetContentControlsOfRange(doc, p.Range))
                        {
                            try
                            {
                                if (cc.Tag.Contains("podpis"))
                                    return true;
                            }
                            catch{}
                        }

                        return false;
                    }
                }
                catch { }
            }
            return true;
        }

        /// <summary>
        /// Stores the current table count as the baseline that CheckTable compares against.
        /// </summary>
        private void SetTables(Word.Document document)
        {
            TablesCount = document.Tables.Count;
        }

        /// <summary>
        /// Deletes every paragraph whose text is blank after trimming, keeping those that contain a
        /// page break. The user is asked first when ask is true, and nothing is deleted if they
        /// decline. Automatic tree refresh is off during the deletions and is switched back on only
        /// if the deletion loop completed. The wait form is hidden in every case.
        /// </summary>
        public void RemoveEmptyParagraphs(Word.Document document, bool ask)
        {
            bool treeRefreshed = false;
            try
            {
                // ParagraphsRemoved checks this flag to skip renumbering while these deletions
                // happen.
                removingEmptyPars = true;

                bool delete = true;
                bool wait = true;
                int a = 0;
                int b = 0;

                // Documents for which GeoDocument returns true get no progress form.
                if (GeoDocument(document))
                {
                    wait = false;
                }

                if (ask)
                {
                    delete = SetQuestionText("Czy chcesz usunąć puste wiersze (akapity)?");
                }

                if (delete)
                {
                    Tree.AutoRefreshTree = false;
                    List<Word.Paragraph> paragraphsToRemove = new List<Word.Paragraph>();
                    foreach (Word.Paragraph p in document.Paragraphs)
                    {
                        string ptext = p.Range.Text;
                            if (ptext.Trim().IsNullOrEmpty() && !PageBreakExists(ptext))
                                paragraphsToRemove.Add(p);
                    }
                    // Deleting from the end of the document backwards keeps the ranges of
                    // paragraphs still waiting to be deleted in place.
                    paragraphsToRemove.Reverse();
                    b = paragraphsToRemove.Count;

                    foreach (Word.Paragraph p in paragraphsToRemove)
                    {
                        a++;
                        if (wait)
                        {
                            ShowWaitFormOnLoad("Usuwanie pustych wierszy: " + a + " / " + b);
                        }
                        p.Range.Select();
                        p.Range.Delete();
                    }

                    treeRefreshed = true;
                }
            }
            catch (Exception ex)
            {
                removingEmptyPars = false;
                SetErrorText(true, "", ex);

            }
            finally
            {
                if (treeRefreshed)
                {
                    Tree.AutoRefreshTree = true;
                }
                HideWaitForm();
            }
        }

        /// <summary>
        /// The form feed character is what Word stores for manual page and section breaks, so
        /// paragraphs holding one are kept even when they look blank.
        /// </summary>
        private bool PageBreakExists(string text)
        {
            return text.IsNotNull() && text.Contains("\x000C");
        }

        /// <summary>
        /// Replaces each manual line break (vertical tab) with a paragraph mark, one at a time.
        /// After each replacement the paragraph list is scanned again from the paragraph where the
        /// break was found, because the split changes the paragraph collection. A paragraph without
        /// a break moves paragraphNr on by one. The outer loop ends once paragraphNr reaches the
        /// paragraph count of that pass; for example, three paragraphs with no breaks take
        /// paragraphNr from 1 to 4 and stop. Errors are reported through SetErrorText.
        /// </summary>
        private void RemoveVerticalTabs(Word.Document document)
        {
            int paragraphNr = 1;
            try
            {

                bool found = false;

                bool notreplaced = true;

                do
                {
                    notreplaced = true;
                    int i = 1;
                    int i_count = document.Paragraphs.Count;
                    foreach (Word.Paragraph p in document.Paragraphs)
                    {
                        if (i == paragraphNr)
                        {
                            ShowWaitFormOnLoad("Usuwanie podziałów linii: " + i + " / " + i_count);
                            found = false;
                            found = false;
                            if (p.Range.Text.Contains("\u000B"))
                            {
                                // Word indexes words from 1. The line break is matched as a word
                                // of its own, and only the first one in the paragraph is replaced
                                // per pass.
                                for (int j = 1; j <= p.Range.Words.Count; j++)
                                {
                                    if (p.Range.Words[j].Text == "\u000B")
                                    {
                                        p.Range.Words[j].Text = "\r";
                                        found = true;
                                        paragraphNr = i;
                                        break;
                                    }
                                }
                            }
                            if (found) break;


                        }
                        if (!found) paragraphNr++;

                        i++;

                        // If the user cancels the wait form, the current scan of the paragraphs
                        // stops.
                        if (WaitFormCanceledByUser()) break;

                    }
                    notreplaced = paragraphNr >= i_count;

                } while (!notreplaced);



            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
            }
        }
    }
}
