/*
 * Keeps the Word document and the add-in's structure tree in step while paragraphs are merged,
 * split, corrected and reassigned to other unit types. Merging joins paragraphs the tree reports
 * as wrongly split. Reformatting either joins each unit's paragraphs or splits the unit number
 * from its text. Text corrections from LegalActFormatting are applied through Word's Find and
 * Selection. Changing a unit assigns a new structure symbol to the selected paragraphs. The public
 * entry points usually ask a yes/no question, set MRefreshingTree or show the wait form while they
 * run, and report exceptions through SetErrorText instead of rethrowing. After the edits, either
 * RefreshTree rebuilds the tree or ParagraphChanged reparses the paragraphs concerned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solmeren.Recognition.LegalBasis;
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.Common;
using LegislatorWord.Configuration;
using LegislatorWord.Document.Main;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.LegalActs.Formatting;
using LegislatorWord.JALTAVEL;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using System.Linq;
using System.Xml;
using Solmeren.Common;
using DWord = DocumentFormat.OpenXml.Wordprocessing;
using LegislatorWord.Templates;
using System.Reflection;
using LegislatorWord.AddIn.Properties;
using System.Drawing;
using System.Drawing.Text;
using Microsoft.Win32;
using Solmeren.WindowsForms.Splash;
using System.Threading.Tasks;
using CommonShared;
using LegislatorWord.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Office.Interop.Word;
using Task = System.Threading.Tasks.Task;

namespace LegislatorWord.AddIn
{
    public partial class ThisAddIn : IKeys
    {
        #region Merging

        /// <summary>
        /// When ask is false the confirmation is skipped. Every node that the refresh records in
        /// nodeswithUnitError is merged, and then the paragraphs after legalBasisNode are merged if
        /// the refresh set it. The user is offered formatting, and the tree is refreshed a second
        /// time, only when at least one node was merged.
        /// </summary>
        public void MergeAllUnits(bool ask)
        {
            bool showWaitForm = true;
            // For documents that GeoDocument accepts, no progress messages are shown. The same
            // flag is also passed to the first RefreshTree call.
            if (GeoDocument(activeDoc))
                showWaitForm = false;
            try
            {
                if (!ask || SetQuestionText("Czy na pewno chcesz usunąć znaki końca akapitu w całym dokumencie?"))
                {
                    // Both fields are reset here so that only what the following refresh records
                    // is handled. A null legalBasisNode means no trailing legal-basis merge is
                    // done.
                    nodeswithUnitError = new List<ITreeElem<IDocumentElement>>();
                    legalBasisNode = null;
                    // The tree is refreshed on every call, also a silent one or one on a refreshed
                    // tree, because only this refresh fills nodeswithUnitError.
                    RefreshTree(false, false, false, ActiveDoc, false, false, false, false, showWaitForm, true, false);
                    if (showWaitForm)
                        ShowWaitFormOnLoad("Usuwanie znaków końca akapitu");
                    int counter = 1;
                    // The total is taken once for the progress text, for example "2/5" on the
                    // second of five nodes.
                    string errorCount = nodeswithUnitError.Count.ToString();
                    // The nodes are walked from last to first because merging removes paragraph
                    // marks. With errors at paragraphs 4 and 9, handling 9 first leaves 4 where it
                    // was. Handling 4 first would move the other error to paragraph 8.
                    for (int i = nodeswithUnitError.Count - 1; i >= 0; i--)
                    {
                        if (showWaitForm)
                            ShowWaitFormOnLoad("Usuwanie znaków końca akapitu: " + counter.ToString() + "/" + errorCount);
                        ITreeElem<IDocumentElement> node = nodeswithUnitError[i];
                        // FixError returns the paragraphs that belong to this node's error, and
                        // MergeParagraphs joins them in Word.
                        List<IWordParagraph> paragraphs = Tree.WordMain.FixError(node, node.Key.Error);
                        MergeParagraphs(paragraphs);
                        counter++;
                    }
                    // This merge runs after the loop, so it sees the document as it is once every
                    // error node has been merged.
                    if (legalBasisNode != null)
                        MergeParagraphs(Tree.WordMain.GetMetricsParagraphsAfterLegalBasisToMerge(legalBasisNode));
                    HideWaitForm();
                    bool format = false;
                    // With nothing merged, the document is unchanged and the second refresh is not
                    // needed. The user's answer sets both formatting flags of that refresh.
                    if (nodeswithUnitError.Count > 0)
                    {
                        if (SetQuestionText("Usuwanie znaków końca akapitu zostało zakończone. Teraz nastąpi odświeżenie drzewa struktury. Czy chcesz sformatować tekst?"))
                            format = true;
                        RefreshTree(true, true, true, ActiveDoc, format, format, false, false, true, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(true, "Wystąpił błąd podczas scalania akapitów!", ex);
            }
        }

        private void SaveSignatureAttributes(Word.Document doc)
        {
        }

        /// <summary>
        /// Uses refreshRange false and skips copying text back to the tree; the AutoFormatting
        /// setting decides whether text is formatted.
        /// </summary>
        private void SetTextOfChangedParagraphs(List<IWordParagraph> paragraphs)
        {
            SetTextOfChangedParagraphs(false, paragraphs, false, AutoFormatting);
        }

        private void SetTextOfChangedParagraph(IWordParagraph paragraph)
        {
            SetTextOfChangedParagraph(paragraph, false);
        }

        /// <summary>
        /// When enterPressed is set, formatting is always on. Otherwise it is on if AutoFormatting,
        /// changingLevel or paragraphRemoving is set.
        /// </summary>
        private void SetTextOfChangedParagraph(IWordParagraph paragraph, bool refreshTextFromWordOnTree)
        {

            if (enterPressed)
                SetTextOfChangedParagraph(paragraph, refreshTextFromWordOnTree, true, ActiveDoc);
            else
                SetTextOfChangedParagraph(paragraph, refreshTextFromWordOnTree, AutoFormatting || changingLevel || paragraphRemoving, ActiveDoc);

        }

        /// <summary>
        /// Writes the tree's text of the paragraph into Word at paragraph.NrInWord. When
        /// refreshTextFromWordOnTree is set, the resulting Word range is then copied back into the
        /// tree element at paragraph.NrOnTree. A null paragraph changes nothing but still leaves
        /// eventSelectionChanged set.
        /// </summary>
        private void SetTextOfChangedParagraph(IWordParagraph paragraph, bool refreshTextFromWordOnTree, bool withFormatting, Word.Document doc)
        {
            // Cleared for the duration of the write and set back on every path, including before
            // the rethrow below.
            eventSelectionChanged = false;
            if (paragraph != null)
            {
                try
                {
                    // A set changingLevel turns formatting on even when the caller passed false.
                    Behaviour.Utils.SetParagraphText(WApplication, doc, paragraph.NrInWord, paragraph, false, withFormatting || changingLevel);
                    if (refreshTextFromWordOnTree)
                        Tree.WordMain.SetTextFromWordInTreeElem(paragraph.NrOnTree, doc.Paragraphs[paragraph.NrInWord].Range);
                }
                catch (Exception e)
                {
                    eventSelectionChanged = true;
                    // The wrapper adds the Word paragraph number to the message and keeps the
                    // original as the inner exception.
                    throw new Exception("SetTextOfChangedParagraph: " + paragraph.NrInWord + " " + e.Message, e);
                }
            }
            eventSelectionChanged = true;
        }

        /// <summary>
        /// Same as the list overload below, but with refreshRange set to true.
        /// </summary>
        private void SetTextOfChangedParagraphs(List<IWordParagraph> paragraphs, bool refreshTextFromWordOnTree, bool withFormatting)
        {
            SetTextOfChangedParagraphs(true, paragraphs, refreshTextFromWordOnTree, withFormatting);
        }

        /// <summary>
        /// Writes each paragraph of the list in order, with the same flag handling and optional
        /// tree update as the single-paragraph version. The first failure stops the loop and is
        /// rethrown with a prefix; paragraphs already written keep their new text.
        /// </summary>
        private void SetTextOfChangedParagraphs(bool refreshRange, List<IWordParagraph> paragraphs, bool refreshTextFromWordOnTree, bool withFormatting)
        {

            try
            {
                eventSelectionChanged = false;
                foreach (IWordParagraph paragraph in paragraphs)
                {
                    int paragraphNrInWord = paragraph.NrInWord;
                    // An NrInWord of 0 is treated as unknown, and the Word number is looked up
                    // from the paragraph's tree number.
                    if (paragraphNrInWord == 0)
                        paragraphNrInWord = Behaviour.Utils.GetWordParagraphNr(paragraph.NrOnTree, ActiveDoc);

                    Behaviour.Utils.SetParagraphText(WApplication, ActiveDoc, paragraphNrInWord, paragraph, refreshRange, withFormatting || changingLevel);
                    if (refreshTextFromWordOnTree)
                    {

                        ActiveDoc.Paragraphs[paragraphNrInWord].Range.Calculate();

                        Tree.WordMain.SetTextFromWordInTreeElem(paragraph.NrOnTree, ActiveDoc.Paragraphs[paragraphNrInWord].Range);
                    }
                }
                eventSelectionChanged = true;
            }
            catch (Exception e)
            {
                eventSelectionChanged = true;
                throw new Exception("SetTextOfChangedParagraphs: " + e.Message, e);
            }
        }

        /// <summary>
        /// The AutoFormatting setting decides whether text is formatted.
        /// </summary>
        private void SetTextOfChangedParagraphs(List<IWordParagraph> paragraphs, bool refreshTextFromWordOnTree)
        {
            SetTextOfChangedParagraphs(paragraphs, refreshTextFromWordOnTree, AutoFormatting);
        }

        #endregion

        #region Formatting

        /// <summary>
        /// With asEmpty false, each unit paragraph returned by the tree is joined to the following
        /// paragraph. With asEmpty true, a paragraph mark is inserted after each unit's number so
        /// that the number and the text become separate paragraphs. The tree is then rebuilt, or
        /// patched when only element 0 was processed.
        /// </summary>
        public void FormatUnits(Word.Document doc, bool asEmpty)
        {
            // While question is true the later confirmation is skipped. It is cleared only on the
            // path that first had to refresh the tree, so that path asks twice.
            bool question = true;
            if (Tree.AutoAnalysis == false)
            {
                if (!SetQuestionText("Aby przeformatować paragrafy należy odświeżyć drzewo struktury. Czy chcesz wykonać tę operację?"))
                    return;
                // A false result from the refresh ends the call before anything is edited.
                if (!RefreshTreeIfDocumentChanged(true))
                    return;
                question = false;
            }
            else
                ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, false, null, true, false, true, false, null, true, false); // fix of merging paragraphs by hand

            bool mainlegalbasisprovision = false;
            try
            {
                // Set for the whole operation and cleared on both the normal and the outer failure
                // path.
                MRefreshingTree = true;
                SetWindowActivate();
                try
                {
                    // The out flag only chooses the wording of the confirmation: the main document
                    // or the selected elements.
                    List<int> parentelements = Tree.WordMain.GetParentsParagraphsNumbersToRenumber(out mainlegalbasisprovision, true);
                    // The count before editing is used later to work out how many paragraphs were
                    // added. For example, 120 before and 126 after gives 6.
                    int paragraphCount = doc.Paragraphs.Count;

                    if (parentelements.Count > 0)
                    {
                        if (question || SetQuestionText("Czy na pewno chcesz przeformatować paragrafy " + (mainlegalbasisprovision ? "dokumentu głównego" : "wybranych elementów")))
                        {
                            #region Tree

                            ShowWaitFormOnLoad("Przeformatowywanie jednostek");
                            // Returns tree paragraph numbers, which are converted to Word numbers
                            // one by one below.
                            List<int> paragraphNrs = Tree.WordMain.FormatUnits_Paragraphs(parentelements, asEmpty);
                            if (!asEmpty)
                            {
                                // Last to first, so joining a paragraph does not renumber the
                                // paragraphs that are still to be handled.
                                for (int i = paragraphNrs.Count - 1; i >= 0; i--)
                                {
                                    int paragraphNr = paragraphNrs[i];
                                    Word.Paragraph paragraph = ActiveDoc.Paragraphs[Behaviour.Utils.GetWordParagraphNr(paragraphNr, doc)];

                                    if (paragraph != null)
                                    {
                                        #region Code

                                        try
                                        {

                                            // A space is typed just before the paragraph mark if
                                            // none is there. When the mark is then removed, the
                                            // joined texts stay separated, for example "ust. 1\r"
                                            // + "text" gives "ust. 1 text".
                                            if (!paragraph.Range.Text.EndsWith(" \r"))
                                            {
                                                app.Selection.SetRange(paragraph.Range.End - 1, paragraph.Range.End - 1);
                                                app.Selection.TypeText(" ");
                                                paragraph.Range.Calculate();
                                            }
                                        }
                                        catch { }

                                        // Replaces the first "\r" found in the paragraph's range
                                        // with nothing, which removes its end mark.
                                        paragraph.Range.Find.Execute("\r", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                                Missing.Value, Missing.Value, Missing.Value, "", Word.WdReplace.wdReplaceOne, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                                        #endregion
                                    }
                                }
                            }
                            else
                            {
                                // This flag stays set while paragraphs are split, and is put back
                                // to -1 at the end and in both catches.
                                paragraphsAsEmpty = 1;
                                // Computed once for the whole document and handed to each parse as
                                // checkNoteReferences.
                                bool NoteReferenceExist = this.NoteReferenceExist(doc.Content);
                                List<int> nextParagraphsToParse = null;
                                bool renumberFromHere = false;
                                for (int i = paragraphNrs.Count - 1; i >= 0; i--)
                                {
                                    int paragraphNr = paragraphNrs[i];
                                    int wordParagraphNr = Behaviour.Utils.GetWordParagraphNr(paragraphNr, doc);
                                    Word.Paragraph paragraph = ActiveDoc.Paragraphs[wordParagraphNr];
                                    if (paragraph != null)
                                    {
                                        // Built from the paragraph's current Word text together
                                        // with both its tree number and its Word number.
                                        IWordParagraph wordParagraph = new WordParagraph(Behaviour.Utils.GetParagraphText(app, doc, wordParagraphNr), paragraphNr, wordParagraphNr);

                                        // Only parsingDuringRemoving is turned on, so just this
                                        // paragraph is parsed, not the paragraphs after it.
                                        IParsingArgs parsingArgs = new ParsingArgs();
                                        parsingArgs.parseNextParagraphs = false;
                                        parsingArgs.parsingBeforeNewParagraph = false;
                                        parsingArgs.parsingAsNextParagraph = false;
                                        parsingArgs.changingLevel = false;
                                        parsingArgs.parsingDuringRemoving = true;
                                        parsingArgs.checkNoteReferences = NoteReferenceExist;

                                        var elementNumberOffset = Tree.WordMain.ParagraphChanged(wordParagraph, out nextParagraphsToParse, out renumberFromHere, parsingArgs);


                                        if (elementNumberOffset != null)
                                        {
                                            // A start of text greater than 0 means something (the
                                            // unit number) comes before the text. Only such
                                            // paragraphs are split.
                                            if (elementNumberOffset.Text.StartRangeOfText > 0)
                                            {
                                                paragraph.Range.Calculate();

                                                var start = 0;
                                                // StartRangeOfValue2 is preferred when it is
                                                // positive. For example, with a paragraph starting
                                                // at 1000, StartRangeOfValue2 0 and StartRangeOfText
                                                // 6, start becomes 1006.
                                                var charactersBefore = elementNumberOffset.Text.StartRangeOfValue2 > 0 ? elementNumberOffset.Text.StartRangeOfValue2 : elementNumberOffset.Text.StartRangeOfText;

                                                start = paragraph.Range.Start + charactersBefore;

                                                bool spaceIsFound = false;
                                                // Moves forward one character at a time, past
                                                // superscript, bookmarked or whitespace characters.
                                                // It stops at the first other character, or at the
                                                // paragraph mark.
                                                while (!spaceIsFound)
                                                {
                                                    try
                                                    {
                                                        app.Selection.SetRange(start, start + 1);
                                                        if (app.Selection.Text == "\r")
                                                            break;
                                                        else if (app.Selection.Range.Font.Superscript != 0 || app.Selection.Bookmarks.Count > 0 || string.IsNullOrWhiteSpace(app.Selection.Text))
                                                            start++;
                                                        else
                                                            spaceIsFound = true;
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }

                                                app.Selection.SetRange(start, start);

                                                // Typing a paragraph mark at the found position
                                                // splits the paragraph there.
                                                app.Selection.TypeText("\r");
                                            }
                                        }

                                    }
                                }
                            }
                            Solmeren.WindowsForms.Splash.WaitForm.Hide();
                            bool isToRefresh = false;
                            // The tree is patched instead of rebuilt from scratch only when the
                            // single element processed is element 0.
                            if (parentelements.Count == 1 && parentelements[0] == 0)
                                isToRefresh = true;


                            if (parentelements.Count > 1 || !isToRefresh)
                                RefreshTree(true, false, doc, true, true, false, true);
                            else
                            {
                                int paragraphAddingNumber = doc.Paragraphs.Count - paragraphCount;
                                if (isToRefresh)
                                {
                                    // This node is found in the tree before the refresh. It is the
                                    // first next element after element 0 whose symbol contains
                                    // "zalacznik".
                                    ITreeElem<IDocumentElement> lastAnnexElemBeforeMainSidePosts = null;
                                    foreach (ITreeElem<IDocumentElement> nextElemOnTree in Tree.WordMain.Tree.GetNextElems())
                                    {
                                        if (nextElemOnTree.Key.StructureElem.Symbol.Contains("zalacznik") && nextElemOnTree.ParagraphNumberOnTree > parentelements[0])
                                        {
                                            lastAnnexElemBeforeMainSidePosts = nextElemOnTree;
                                            break;
                                        }
                                    }
                                    // This call passes an eighth argument (true) that the other
                                    // RefreshTree call does not.
                                    RefreshTree(true, false, doc, true, true, false, true, true);
                                    if (lastAnnexElemBeforeMainSidePosts != null)
                                    {
                                        // The found node's children and following nodes are
                                        // attached to the refreshed tree's last next element.
                                        // Their paragraph numbers are then shifted by the number
                                        // of paragraphs the split added, for example by 6 when the
                                        // count grew from 120 to 126.
                                        ITreeElem<IDocumentElement> lastElemOfNode = Tree.WordMain.Tree.GetLastNextElemOfNode();
                                        lastElemOfNode.Child = lastAnnexElemBeforeMainSidePosts.Child;
                                        lastElemOfNode.Next = lastAnnexElemBeforeMainSidePosts.Next;

                                        List<ITreeElem<IDocumentElement>> l = new List<ITreeElem<IDocumentElement>>();
                                        Tree.WordMain.Tree.ParagraphNrPlus(lastAnnexElemBeforeMainSidePosts.ParagraphNumberOnTree, paragraphAddingNumber, ref l);
                                        DrawTreeOnForm(true);
                                    }
                                }
                            }
                            // Put back to -1 here, in the inner catch and in the outer catch, so
                            // the value 1 lasts only while paragraphs are being split.
                            paragraphsAsEmpty = -1;

                            #endregion
                        }
                    }
                }
                catch (Exception ex)
                {
                    paragraphsAsEmpty = -1;
                    SetErrorText(false, ex.Message, ex);
                }
                finally
                {
                    // Runs whether or not formatting failed, so the wait form never stays open
                    // after an error.
                    HideWaitForm();
                }

                MRefreshingTree = false;
                SetWindowActivateToNull();
            }
            catch (Exception ex)
            {
                paragraphsAsEmpty = -1;
                SetErrorText(true, "", ex);
                MRefreshingTree = false;
                SetWindowActivateToNull();
            }
        }

        /// <summary>
        /// Returns true at the first field of type wdFieldNoteRef in the range, and false when the
        /// range has no such field.
        /// </summary>
        private bool NoteReferenceExist(Word.Range range)
        {
            foreach (Word.Field field in range.Fields)
            {
                if (field.Type == Word.WdFieldType.wdFieldNoteRef)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Applies FormatError to each paragraph of activeDoc in document order, with a progress
        /// counter.
        /// </summary>
        public void FormatErrors(Word.Document doc)
        {
            try
            {
                if (!SetQuestionText("Czy na pewno chcesz sformatować treści przepisów w dokumencie?"))
                    return;
                MRefreshingTree = true;
                string paragraphCount = doc.Paragraphs.Count.ToString();
                int counter = 1;
                foreach (Word.Paragraph paragraph in activeDoc.Paragraphs)
                {
                    ShowWaitFormOnLoad("Formatowanie treści przepisów: " + counter.ToString() + " / " + paragraphCount);
                    FormatError(doc, paragraph);
                    // Checked after the current paragraph has been handled, so a cancel stops
                    // before the next one.
                    if (WaitFormCanceledByUser())
                        break;
                    counter++;
                }

            }
            catch (Exception ex)
            {
                SetErrorText(false, "Błąd podczas formatowania treści przepisów. ", ex);
            }
            finally
            {
                MRefreshingTree = false;
                HideWaitForm();
            }
        }

        /// <summary>
        /// Finds the error units in the paragraph's text and applies their corrections without
        /// asking. Failures are reported rather than thrown, so a loop of callers goes on to the
        /// next paragraph.
        /// </summary>
        public void FormatError(Word.Document doc, Word.Paragraph p)
        {
            try
            {
                List<UnitText> errtexts = LegalActFormatting.GetErrorUnitsOfText(p.Range.Text);
                FixErrors(doc, errtexts, p, false);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        public void RemoveOrphansAndWidows(Word.Document doc)
        {
            try
            {
                // Any answer other than Yes, including Cancel, ends the call.
                if (MessageBox.Show("Czy na pewno chcesz usunąć sieroty i wdowy w dokumencie?", "Legislator Magic", MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                MRefreshingTree = true;
                string paragraphCount = doc.Paragraphs.Count.ToString();
                int counter = 1;
                foreach (Word.Paragraph paragraph in activeDoc.Paragraphs)
                {
                    ShowWaitFormOnLoad("Usuwanie sierot i wdów " + counter.ToString() + " / " + paragraphCount);
                    RemoveOrphansAndWidows(doc, paragraph);
                    if (WaitFormCanceledByUser())
                        break;
                    counter++;
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Błąd podczas usuwania sierot i wdów: ", ex);
            }
            finally
            {
                MRefreshingTree = false;
                HideWaitForm();
            }
        }

        /// <summary>
        /// Makes two passes over the paragraph. The first applies RemoveOrphansAndWidows, the
        /// second RemoveHardSpaces. Each pass rereads the paragraph text after every correction and
        /// asks for the next one.
        /// </summary>
        public void RemoveOrphansAndWidows(Word.Document doc, Word.Paragraph p)
        {
            try
            {
                bool isReady = false;
                string oldText = "";
                p.Range.Calculate();
                List<string> avoidParagraphsInLoop = new List<string>();
                while (!isReady)
                {
                    UnitText unittext = LegalActFormatting.RemoveOrphansAndWidows(p.Range.Text);
                    p.Range.Calculate();

                    // A pass ends when no correction is returned or its source text has already
                    // been handled. For example, corrections A, B and then A again stop at the
                    // second A, which prevents cycling between two fixes.
                    if (unittext == null || oldText == unittext.SourceText || avoidParagraphsInLoop.Contains(unittext.SourceText))
                        break;
                    avoidParagraphsInLoop.Add(unittext.SourceText);

                    oldText = unittext.SourceText;
                    List<UnitText> fixes = new List<UnitText>(new UnitText[] { unittext });
                    FixErrors(doc, fixes, p, false);
                }

                isReady = false;
                oldText = "";
                avoidParagraphsInLoop = new List<string>();
                p.Range.Calculate();
                while (!isReady)
                {
                    p.Range.Calculate();
                    UnitText unittext = LegalActFormatting.RemoveHardSpaces(p.Range.Text);

                    // A null result here ends the method; in the first pass it only ended that
                    // pass.
                    if (unittext == null)
                        return;
                    if (oldText == unittext.SourceText || avoidParagraphsInLoop.Contains(unittext.SourceText))
                        break;

                    avoidParagraphsInLoop.Add(unittext.SourceText);
                    oldText = unittext.SourceText;
                    List<UnitText> fixes = new List<UnitText>(new UnitText[] { unittext });
                    FixErrors(doc, fixes, p, false);
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Tries each correction in turn within the paragraph p. A correction is skipped if its
        /// source text is not found, is 255 characters or longer, or if the paragraph holds
        /// footnotes or endnotes. With showFixErrorForm set, the user decides for each correction.
        /// </summary>
        public void FixErrors(Word.Document doc, List<UnitText> errors, Word.Paragraph p, bool showFixErrorForm)
        {
            try
            {
                foreach (UnitText fixerr in errors)
                {
                    Word.Range tempRange = p.Range;
                    // When SourceText ends with "\r" or "\v", every occurrence of that character
                    // is removed, not just the last. This changes the UnitText object the caller
                    // passed in.
                    if (fixerr.SourceText.EndsWith("\r"))
                        fixerr.SourceText = fixerr.SourceText.Replace("\r", "");
                    if (fixerr.SourceText.EndsWith("\v"))
                        fixerr.SourceText = fixerr.SourceText.Replace("\v", "");
                    bool found;
                    // Word's Find accepts at most 255 characters of search text, so longer source
                    // texts are treated as not found.
                    if (fixerr.SourceText.Length < 255)
                        found = tempRange.Find.Execute(FindText: fixerr.SourceText);
                    else
                        found = false;
                    if (found)
                    {
                        // The whole paragraph is selected so that the footnote and endnote check
                        // and the replacement below act on it.
                        p.Range.Select();

                        if (app.Selection.Range.Footnotes.Count == 0 && app.Selection.Range.Endnotes.Count == 0)
                        {
                            var fixtype = FormattingErrorForm.FixType.fix;
                            if (showFixErrorForm)
                                fixtype = FormattingErrorForm.FixError(doc);
                            // Cancel stops the remaining corrections as well. Any answer other
                            // than fix or cancel skips only this correction.
                            if (fixtype == FormattingErrorForm.FixType.cancel)
                                return;
                            else
                            {
                                if (fixtype == FormattingErrorForm.FixType.fix)
                                {
                                    app.Selection.Find.Execute(FindText: fixerr.SourceText, ReplaceWith: fixerr.Correcttext, Replace: Word.WdReplace.wdReplaceAll);
                                    p.Range.Calculate();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        #endregion

        #region Forms

        /// <summary>
        /// The current settings are handed to the form, and the result replaces them only when it
        /// is not null.
        /// </summary>
        public void ShowFormattingForm()
        {
            try
            {
                if (Tree != null)
                {
                    IFormattingSettings ff = Tree.WordMain.ShowFormattingForm(this.formattingSettings);
                    if (ff != null)
                        this.formattingSettings = ff;
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        #endregion

        #region Change Units

        /// <summary>
        /// Assigns the given structure symbol to the selected paragraphs, or centers and reparses
        /// them for "srodtytul". For three symbols it also aligns the first selected paragraph's
        /// indent with a related unit.
        /// </summary>
        public void ChangeUnit(string unitsymbol)
        {

            string refUnitSymbol = unitsymbol;
            // The tree is changed with "pkt_czesc_wpolna_wylicz". refUnitSymbol keeps the original
            // value so that the indent step below still runs.
            if (unitsymbol == "pkt_czesc_wpolna_wylicz2")
                unitsymbol = "pkt_czesc_wpolna_wylicz";
            // Zmiana jednostek
            try
            {
                if (Tree != null)
                {
                    Word.Paragraph sp = app.Selection.Range.Paragraphs.First;
                    Word.Paragraph ep = app.Selection.Range.Paragraphs.Last;

                    var spNr = Behaviour.Utils.GetParagraphNr(activeDoc, sp);
                    var ePNr = Behaviour.Utils.GetParagraphNr(activeDoc, ep);

                    int activeParagraphNr = Behaviour.Utils.GetActiveParagraphNr(app, activeDoc);
                    // A selection inside a single paragraph is reparsed first.
                    if (spNr == ePNr)
                        ParagraphChanged(activeParagraphNr, activeParagraphNr, false, null, true, false, true, false, null, true, false); // fix of merging paragraphs by hand

                    // For "srodtytul" no symbol change is made; each selected paragraph is
                    // centered and reparsed on its own.
                    if (unitsymbol == "srodtytul")
                    {
                        foreach (Word.Paragraph paragraph in app.Selection.Paragraphs)
                        {
                            paragraph.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                            ParagraphChanged(Behaviour.Utils.GetParagraphNr(activeDoc, paragraph), 0, false,
                                null, true, false, true,
                                false, paragraph, true, true);
                        }
                    }
                    else
                    {
                        int activeParagraphNIndex = activeParagraphNr;

                        Word.Paragraph activeParagraph = activeDoc.Paragraphs[activeParagraphNIndex];

                        // The selection is collapsed to just before the active paragraph's mark,
                        // so the loop below sees only that one paragraph.
                        if (spNr == ePNr)
                        {
                            app.Selection.SetRange(activeParagraph.Range.End - 1, activeParagraph.Range.End - 1);
                        }

                        List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();

                        bool first = true;

                        ITreeElem<IDocumentElement> referenceElem = null;

                        // The first selected paragraph's node becomes the reference element, and
                        // the rest are collected in nodes.
                        foreach (Word.Paragraph p in app.Selection.Paragraphs)
                        {

                            ITreeElem<IDocumentElement> nodeOfC = Tree.WordMain.GetNode(GetTreeParagraphNr((Behaviour.Utils.GetParagraphNr(activeDoc, p)), activeDoc));
                            // If any non-empty selected paragraph is an undefined element, the
                            // whole call returns before any change is made.
                            if (!nodeOfC.TextOnTreeNode.Equals("[pusta linia]"))
                            {
                                if (nodeOfC.Key.IsUndefinedElement())
                                    return;
                            }
                            if (!first)
                                nodes.Add(nodeOfC);
                            else
                                referenceElem = nodeOfC;


                            first = false;
                        }
                        // Returns the paragraphs whose text the change altered. Their text is
                        // written back to Word, and then the active paragraph is reparsed.
                        List<IWordParagraph> es = Tree.WordMain.ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(referenceElem, unitsymbol, nodes);

                        if (es.Count > 0)
                        {
                            SetFixedErrorParagraphText(es, true);
                            ParagraphChanged(activeParagraphNr, activeParagraphNr, false, null, true, false, true, false, null, true, false); // fix of merging paragraphs by hand
                        }

                        if (referenceElem != null && (refUnitSymbol == "pkt_czesc_wpolna_wylicz2" || refUnitSymbol == "lit_czesc_wpolna_kropka" || refUnitSymbol == "tiret_czesc_wpolna_kropka"))
                        {
                            float indent = 0;

                            ITreeElem<IDocumentElement> nodeOfParagraph = null;
                            try
                            {
                                // Chooses the node whose indent the changed paragraph should take.
                                // The parent is used for tiret to lit or lit to pkt. The
                                // grandparent is used for tiret to pkt. The previous element's
                                // first child, or the child of that child's last next element, is
                                // used when moving down to lit or tiret.
                                if (referenceElem.Parent != null && referenceElem.Key.StructureElem.GetMainBaseElementSymbol() == "tiret_czesc_wpolna_kropka" &&
                                    unitsymbol == "lit_czesc_wpolna_kropka" &&
                                    referenceElem.Parent.Key.StructureElem.GetMainBaseElementSymbol() == "lit")
                                {
                                    nodeOfParagraph = referenceElem.Parent;
                                }
                                else if (referenceElem.Parent != null && referenceElem.Key.StructureElem.GetMainBaseElementSymbol() == "lit_czesc_wpolna_kropka" &&
                                    unitsymbol == "pkt_czesc_wpolna_wylicz" &&
                                    referenceElem.Parent.Key.StructureElem.GetMainBaseElementSymbol() == "pkt")
                                {
                                    nodeOfParagraph = referenceElem.Parent;
                                }
                                else if (referenceElem.Parent != null && referenceElem.Parent.Parent != null && referenceElem.Key.StructureElem.GetMainBaseElementSymbol() == "tiret_czesc_wpolna_kropka" &&
                                    unitsymbol == "pkt_czesc_wpolna_wylicz" &&
                                    referenceElem.Parent.Parent.Key.StructureElem.GetMainBaseElementSymbol() == "pkt")
                                {
                                    nodeOfParagraph = referenceElem.Parent.Parent;
                                }
                                else if (referenceElem.Previous != null && referenceElem.Previous.Child != null && referenceElem.Key.StructureElem.GetMainBaseElementSymbol() == "pkt_czesc_wpolna_wylicz" &&
                                    unitsymbol == "lit_czesc_wpolna_kropka" &&
                                    referenceElem.Previous.Child.Key.StructureElem.GetMainBaseElementSymbol() == "lit")
                                {
                                    nodeOfParagraph = referenceElem.Previous.Child;
                                }
                                else if (referenceElem.Previous != null && referenceElem.Previous.Child != null && referenceElem.Key.StructureElem.GetMainBaseElementSymbol() == "lit_czesc_wpolna_kropka" &&
                                    unitsymbol == "tiret_czesc_wpolna_kropka" &&
                                    referenceElem.Previous.Child.Key.StructureElem.GetMainBaseElementSymbol() == "tiret")
                                {
                                    nodeOfParagraph = referenceElem.Previous.Child;
                                }
                                else if (referenceElem.Previous != null && referenceElem.Previous.Child != null && referenceElem.Previous.Child.GetLastNextElemOfNode() != null &&
                                    referenceElem.Previous.Child.GetLastNextElemOfNode().Child != null && referenceElem.Key.StructureElem.GetMainBaseElementSymbol() == "pkt_czesc_wpolna_wylicz" &&
                                    unitsymbol == "tiret_czesc_wpolna_kropka" &&
                                    referenceElem.Previous.Child.GetLastNextElemOfNode().Child.Key.StructureElem.GetMainBaseElementSymbol() == "tiret")
                                {
                                    nodeOfParagraph = referenceElem.Previous.Child.GetLastNextElemOfNode().Child;
                                }
                            }
                            catch { }
                            if (nodeOfParagraph != null)
                            {
                                // The new left indent is where the chosen node's first line
                                // starts, for example LeftIndent 36 with FirstLineIndent -18 gives
                                // 18. The selection's first line indent is then set to 0, so its
                                // whole text starts there.
                                indent = nodeOfParagraph.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First.LeftIndent + nodeOfParagraph.Key.ParagraphTextInWord.ParagraphTextInWord.Paragraphs.First.FirstLineIndent;

                                app.Selection.Paragraphs.First.LeftIndent = indent;
                                app.Selection.Paragraphs.First.FirstLineIndent = 0;

                                // The active paragraph is reparsed again so that the tree picks up
                                // the new indent.
                                ParagraphChanged(activeParagraphNr, activeParagraphNr, false, null, true, false, true, false, null, true, false);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);

            }
        }
        #endregion

    }
}
