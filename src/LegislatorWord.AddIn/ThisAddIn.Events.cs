/*
 * Event handlers and helpers of the add-in class that connect the structure tree pane and the
 * error-control pane to the active Word document. Tree and error-panel events (node clicks,
 * legal-basis requests, fix buttons, auto-refresh and auto-analysis toggles) select the matching
 * Word paragraph, pass it to ParagraphChanged, or write corrected text back into the document.
 * Shared flags such as treeItemClicked, eventSelectionChanged, fixingError and fixingAllErrors are
 * set while these operations run and reset afterwards. Exceptions are sent to SetErrorText, which
 * hides the wait form, can switch off automatic analysis, shows a message and writes a
 * per-document error log.
 */
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.UserControls;
using LegislatorWord.Document.UserControls.Views;
using Microsoft.Office.Tools;
using System;
using System.Linq;
using System.Windows.Forms;
using WordApp = Microsoft.Office.Interop.Word.Application;
using WordDocument = Microsoft.Office.Interop.Word.Document;
using SysWindowsForms = System.Windows.Forms;
using System.Collections.Generic;
using LegislatorWord.DocTree.Logic;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Win32;

namespace LegislatorWord.AddIn
{
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// Reports a failure to the user and to the log. Each stage sits in its own try block so
        /// that a failure in one stage does not stop the later ones, and the outer catch keeps the
        /// method from throwing back into the event handler that called it.
        /// </summary>
        public void SetErrorText(
             bool stopAutoAnalysis = false,
             bool showMessageBox = true,
             string txt = null,
             Exception ex = null)
        {
            try
            {
                // Documents accepted by GeoDocument never get a message box, but the panel update
                // and logging below still run for them.
                if (showMessageBox && GeoDocument(activeDoc))
                {
                    showMessageBox = false;
                }

                // The wait form is hidden before anything is shown, and a failure while hiding it
                // is ignored.
                try { HideWaitForm(); }
                catch { }
                try
                {
                    // Stopping analysis turns off AutoAnalysis and both auto-refresh flags, and
                    // restores eventSelectionChanged to true and paragraphChanging to false. This
                    // leaves the add-in in its idle state after the error.
                    if (stopAutoAnalysis && Tree != null)
                    {
                        Tree.AutoAnalysis = false;
                        paragraphChanging = false;
                        eventSelectionChanged = true;

                        if (ErrorPanel != null)
                            ErrorPanel.ErrorText = txt + ex.Message;

                        Tree.AutoRefreshTree = false;
                        AutoRefreshTree = false;
                    }

                }
                catch { }

                if (showMessageBox)
                {

                    // With an empty txt a fixed default message is used. For example, txt null and
                    // ex = InvalidOperationException("x") gives that default message, then a new
                    // line, then the description prefix followed by "x".
                    if (string.IsNullOrEmpty(txt))
                        txt = "Wystąpił błąd.";

                    // For a TargetInvocationException the inner exception's message is used,
                    // because the outer exception only wraps the failure raised inside the invoked
                    // method.
                    if (ex.IsNotNull() && ex is System.Reflection.TargetInvocationException &&
                        ex.InnerException.IsNotNull())
                        txt += Environment.NewLine + "Opis błędu: " + ex.InnerException.Message;
                    else if (ex.IsNotNull())
                        txt += Environment.NewLine + "Opis błędu: " + ex.Message;

                    // The templates controller shows the exception, or a warning when there is
                    // none. If that call throws, a plain MessageBox with the product name as
                    // caption is shown instead.
                    try
                    {
                        if (ex.IsNotNull())
                            LegislatorWord.Templates.LegislatorInfoController.ApiController.ShowException(ex);
                        else
                            LegislatorWord.Templates.LegislatorInfoController.ApiController.ShowWarning(txt);

                    }
                    catch
                    {
                        MessageBox.Show(txt, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }

                // The log file is the document name plus ".log" inside ErrorLogDirectory, for
                // example "Ustawa.docx" becomes "Ustawa.docx.log". A fixed file name is used when
                // no document is active.
                if (!string.IsNullOrEmpty(ErrorLogDirectory))
                {
                    var errorLogName = System.IO.Path.Combine(ErrorLogDirectory,
                      activeDoc != null ? activeDoc.Name + ".log" : "brakNazwyPliku.log");
                    LegislatorWord.AddIn.Behaviour.ErrorLog.LogException(ex.Message, ex, errorLogName);
                }
                else
                    SetMessageText("Pusty errorLog");

            }
            catch
            { }
        }

        public ILTreeView GetTree()
        {
            return Tree;
        }

        public ILTreeView GetTreeVariable => Tree;

        /// <summary>
        /// Makes the Word active document current and binds it to its task panes. If a tree pane
        /// already exists for it, that tree and its error panel are reused and their visibility,
        /// key bindings, protection state and AutoRefreshTree are taken from them. Otherwise a new
        /// tree is created with AddTree.
        /// </summary>
        private void AddTreeToActiveDocument()
        {
            if (ActiveDocumentExists())
                if (WApplication.ActiveDocument != null)
                {
                    activeDoc = WApplication.ActiveDocument;

                    CustomTaskPane treePane;
                    CustomTaskPane errorPanelPane;

                    LTree t = Utils.GetTree(CustomTaskPanes, ActiveDoc, out treePane);
                    var ept = Utils.GetErrorPanel(CustomTaskPanes, activeDoc, out errorPanelPane);
                    if (t.IsNull())
                    {
                        var v = false;
                        AddTree(v);

                        // For documents accepted by GeoDocument the method returns right after
                        // creating the tree. This skips the paragraph-count and note-numbering
                        // steps below.
                        if (GeoDocument(ActiveDoc))
                            return;
                    }
                    else
                    {
                        Tree = t;
                        if (treePane.IsNotNull())
                            Tree.TaskPaneFromWordVisible = treePane.Visible;

                        ErrorPanel = ept;
                        if (ErrorPanel.IsNotNull() && errorPanelPane.IsNotNull())
                            ErrorPanel.TaskPaneFromWordVisible = errorPanelPane.Visible;

                        SetKeyBindings(t.TaskPaneFromWordVisible);
                        SetProtectionProperties(activeDoc);
                        Tree.DocumentProtected = DocumentProtected;

                        if (ErrorPanel.IsNotNull())
                        {
                            SetTree_ErrorPanelButtonsOfRibbon(Tree.TaskPaneFromWordVisible,
                                ErrorPanel.TaskPaneFromWordVisible);
                        }
                        AutoRefreshTree = Tree.AutoRefreshTree;
                    }

                    // This step runs for both the reused and the newly created tree.
                    SetActiveParagraphNumberAndCount(ActiveDoc);

                    // Footnotes and endnotes are both set to Arabic numbering. Any failure while
                    // doing so is ignored.
                    try
                    {
                        var footnotes = ActiveDoc.Footnotes;
                        var endnotes = ActiveDoc.Endnotes;

                        Word.WdNoteNumberStyle noteStyle = Word.WdNoteNumberStyle.wdNoteNumberStyleArabic;

                        endnotes.NumberStyle = noteStyle;
                        footnotes.NumberStyle = noteStyle;
                    }
                    catch { }
                }
        }

        public void SetTree_ErrorPanelButtonsOfRibbon(bool treeVisible, bool errorPanelvisible)
        {
        }

        private void lTree_SetVisibilityOfErrorPanel(object sender, EventArgs e)
        {
            try
            {
                SetVisibilityOfErrorPanel(true);
            }
            catch { }
        }

        /// <summary>
        /// Gets the legal-basis text for the event's entity from the tree and replaces the
        /// legal-basis content control's text with it.
        /// </summary>
        private void lTree_RebuiltLegalBasis(object sender, EventArgs<object> e)
        {
            try
            {
                var lb = Tree.GetLegalBasis(e.Entity);
                SetLegalBasisText(lb);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Like lTree_RebuiltLegalBasis, but the text is appended to the existing content and the
        /// tree then runs DoRecognize.
        /// </summary>
        private void lTree_AddLegalBasis(object sender, EventArgs<object> e)
        {
            try
            {
                var lb = Tree.GetLegalBasis(e.Entity);
                SetLegalBasisText(lb, true);
                Tree.DoRecognize();
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Writes into the first content control whose Tag contains "podstawa_prawna", then runs
        /// RemoveOrphansAndWidows on that control's first paragraph. A null legalBasis changes
        /// nothing, and controls whose Tag or Range access throws are skipped.
        /// </summary>
        private void SetLegalBasisText(string legalBasis, bool append = false)
        {
            Word.Paragraph paragraph = null;
            if (legalBasis.IsNotNull())
            {

                foreach (Word.ContentControl cr in activeDoc.ContentControls)
                {
                    try
                    {
                        if (cr.Tag.Contains("podstawa_prawna"))
                        {
                            if (append)
                            {
                                // When appending, the joiner " i " goes before the new text only
                                // if the control already holds real text. For example, "art. 5"
                                // plus "art. 7" gives "art. 5 i art. 7". Whitespace-only text or
                                // the placeholder prompt gets no joiner.
                                if (cr.Range.Text.IsNotNullOrWhiteSpace() && !cr.Range.Text.Equals("wprowadź podstawę prawną"))
                                    legalBasis = " i " + legalBasis;

                                cr.Range.Text += legalBasis;
                            }
                            else
                                cr.Range.Text = legalBasis;

                            // Only the first matching control is changed, and its paragraph is
                            // remembered for the widow/orphan pass.
                            paragraph = cr.Range.Paragraphs.First;
                            break;
                        }

                    }
                    catch { }
                }

                if (paragraph != null)
                    RemoveOrphansAndWidows(activeDoc, paragraph);
            }
        }

        /// <summary>
        /// Finds the document attribute whose Symbol is "podstawa_prawna" and passes its
        /// ValueInDocument to the tree. An empty string is passed when no such attribute exists.
        /// </summary>
        private void lTree_RecognizeLegalBasis(object sender, EventArgs<object> e)
        {
            try
            {
                var lb = "";

                foreach (var attr in GetAttributesOfDocument(activeDoc))
                {
                    if (attr.Symbol == "podstawa_prawna")
                    {
                        lb = attr.ValueInDocument;
                        break;
                    }
                }

                Tree.SetLegalBasis(e.Entity, lb);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        private void lTree_Node_MouseDown(object sender, EventArgs<ITreeElem<IDocumentElement>, bool> e)
        {

            try
            {
                // AddFile is called with the node and the event's flag only while the tree
                // refreshes automatically.
                if (Tree.AutoRefreshTree)
                    AddFile(e.Entity, e.Entity2);

            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Toggles are ignored while a tree is being added or during initialisation. Turning
        /// auto-refresh on rebuilds the tree unless a refresh is already running.
        /// </summary>
        private void lTree_AutoRefreshCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!addingTree && !onInit)
                {
                    AutoRefreshTree = Tree.AutoRefreshTree;

                    if (AutoRefreshTree && !MRefreshingTree)
                        RefreshTreeByUser();

                }
            }
            catch { }
        }

        /// <summary>
        /// A double click first selects the node's paragraph, like a single click. It then opens
        /// the fix-error form for the node and applies whatever corrections the form returns.
        /// </summary>
        private void lTree_NodeMouseDblClick(object sender, EventArgs<ITreeElem<IDocumentElement>> e)
        {
            if (Tree.AutoRefreshTree)
            {
                // treeItemClicked is set and eventSelectionChanged cleared while the add-in moves
                // the selection. Both are restored at the end.
                treeItemClicked = true;

                eventSelectionChanged = false;

                Word.Paragraph p;
                // The paragraph returned through out is selected when found. Otherwise number n is
                // selected, or the last paragraph when n exceeds the count, for example n = 120 in
                // a 100-paragraph document.
                var n = Utils.GetWordParagraphNr(e.Entity.ParagraphNumberOnTree, ActiveDoc, out p, true);
                if (p != null) p.Range.Select();
                else if (n <= ActiveDoc.Paragraphs.Count)
                    ActiveDoc.Paragraphs[n].Range.Select();
                else
                    ActiveDoc.Paragraphs.Last.Range.Select();

                ActiveParagraphNr = n;

                try
                {
                    // A second lookup, without the out parameter, gives the paragraph number used
                    // to read the text. That paragraph is passed to ParagraphChanged before the
                    // form opens.
                    var n2 = Utils.GetWordParagraphNr(e.Entity.ParagraphNumberOnTree, ActiveDoc);
                    var wp = new WordParagraph(Utils.GetParagraphText(app, activeDoc, n2),
                        e.Entity.ParagraphNumberOnTree, n2);

                    ParagraphChanged(wp);

                    var list = Tree.WordMain.ShowFixErrorForm(e.Entity);

                    // A non-empty list holds the chosen corrections. A mergeWithUnit error merges
                    // paragraphs, and any other error replaces the paragraph text. An empty list
                    // just reselects the paragraph.
                    if (list.Count > 0)
                    {
                        if (e.Entity.Key.Error != null &&
                            e.Entity.Key.Error.Type == ErrorType.mergeWithUnit)
                        {
                            MergeParagraphs(list);
                        }
                        else
                        {
                            SetFixedErrorParagraphText(list, false);
                        }

                    }
                    else
                    {
                        try
                        {
                            var pr = activeDoc.Paragraphs[n2];
                            if (pr != null)
                                pr.Range.Select();
                        }
                        catch { }

                    }
                }
                catch { }

                eventSelectionChanged = true;

                treeItemClicked = false;
            }
        }

        private void treeTaskPane_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the error pane's visibility, after the user changes it, into ErrorPanel and
        /// updates the tree's removing-errors button. Changes are ignored during initialisation or
        /// without an active document.
        /// </summary>
        private void errorTaskPane_VisibleChanged(object sender, EventArgs e)
        {
            if (ActiveDocumentExists())
            {
                if (onInit) return;

                var cusTaskPane = sender as CustomTaskPane;

                var vis = cusTaskPane.Visible;

                var old = ErrorPanel.TaskPaneFromWordVisible;

                ErrorPanel.TaskPaneFromWordVisible = vis;
                Tree.SetRemovingErrorsButton();
            }
        }

        /// <summary>
        /// Reuses the error panel already attached to doc, or creates a new LErrorPanel. A new
        /// panel gets its fix, item-click and fix-all-punctuation events wired up and is added as a
        /// task pane on the document's active window.
        /// </summary>
        private void AddErrorPanel(WordDocument doc, IWordMain wMain, bool visible)
        {
            try
            {

                CustomTaskPane panel;

                LErrorPanel ep = Utils.GetErrorPanel(CustomTaskPanes, doc, out panel);

                if (ep.IsNotNull())
                {
                    ErrorPanel = ep;
                }
                else
                {
                    ILErrorPanel errorPanel = new LErrorPanel(wMain);

                    ErrorPanel = errorPanel;

                    errorPanel.FixButtonClicked +=
                        new EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>>(
                            lEPanel_FixButtonClicked);

                    errorPanel.ErrorItemClicked +=
                        new EventHandler<EventArgs<ITreeElem<IDocumentElement>>>(
                            lEPanel_ErrorItemClicked);

                    errorPanel.FixAllPunctErrorsClicked += lEPanel_FixAllPunctErrorsClicked;

                    panel = CustomTaskPanes.Add((SysWindowsForms.UserControl)errorPanel, "Kontrola błędów",
                        doc.ActiveWindow);

                    // The visible argument sets both the Word pane and the panel's own
                    // TaskPaneFromWordVisible flag, so the two start out matching.
                    panel.Visible = visible;

                    panel.VisibleChanged += new EventHandler(errorTaskPane_VisibleChanged);

                    ErrorPanel.TaskPaneFromWordVisible = visible;

                    errorPanel.WordWindow = doc.ActiveWindow;

                }
            }
            catch (Exception ex)
            {
                // A failure reports the error but does not stop automatic analysis.
                HideWaitForm();
                SetErrorText(false, "Błąd podczas tworzenia panelu kontroli błędów: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Fixing all punctuation errors needs an up-to-date tree with auto-refresh on. The user is
        /// asked to refresh the tree first and then to confirm the fix. Exceptions are swallowed,
        /// and the finally block always clears fixingAllErrors and hides the wait form.
        /// </summary>
        private void lEPanel_FixAllPunctErrorsClicked(object sender, EventArgs e)
        {
            try
            {
                if (!Tree.AutoRefreshTree ||
                    !TreeRefreshed(activeDoc))
                {
                    if (SetQuestionText("Aby usuwać błędy, musisz zaktualizować drzewo struktury. Czy chcesz wykonać tę operację?"))
                        RefreshTreeByUser();
                    else return;
                }

                // This is checked again after the possible refresh. While auto-refresh is still
                // off, nothing is fixed.
                if (Tree.AutoRefreshTree)
                {
                    if (SetQuestionText("Czy na pewno chcesz poprawić wszystkie błędy interpunkcyjne?"))
                    {
                        ShowWaitFormOnLoad("Poprawianie błędów interpunkcyjnych");
                        // While fixingAllErrors is set, lEPanel_FixButtonClicked skips its own
                        // refresh prompt for each individual fix.
                        fixingAllErrors = true;
                        ErrorPanel.FixAllPuctErrors();
                    }
                }
            }
            catch
            {

            }
            finally
            {
                fixingAllErrors = false;
                HideWaitForm();
            }
        }

        private void lEPanel_ErrorItemClicked(object sender, EventArgs<ITreeElem<IDocumentElement>> e)
        {
            // Skipped while treeItemClicked is set. lTree_NodeMouseClick sets that flag around its
            // own call to ErrorPanel.ClickError, and this handler forwards to
            // lTree_NodeMouseClick.
            if (!treeItemClicked)
                try
                {
                    errorItemClicked = true;

                    lTree_NodeMouseClick(sender, e);

                    errorItemClicked = false;
                }
                catch (Exception ex)
                {
                    fixingError = false;
                    errorItemClicked = false;

                    SetErrorText(false, "", ex);
                }
        }

        /// <summary>
        /// Fixes one error. Unless this runs inside a fix-all, auto-refresh must be on. The
        /// paragraph is passed to ParagraphChanged with the last flag true before FixError computes
        /// the corrected text.
        /// </summary>
        private void lEPanel_FixButtonClicked(object sender,
            EventArgs<ITreeElem<IDocumentElement>, IErrorObject> e)
        {
            try
            {
                if (!fixingAllErrors &&
                    !Tree.AutoRefreshTree)
                {
                    if (SetQuestionText("Aby usuwać błędy, musisz zaktualizować drzewo struktury. Czy chcesz wykonać tę operację?"))
                        RefreshTreeByUser();
                    else return;
                }

                // fixingError stays true during the fix and is cleared on both the success and the
                // exception path.
                fixingError = true;

                var pnr = Utils.GetWordParagraphNr(e.Entity.ParagraphNumberOnTree, ActiveDoc);

                var wp = new WordParagraph(Utils.GetParagraphText(app, activeDoc, pnr),
                    e.Entity.ParagraphNumberOnTree, pnr);

                ParagraphChanged(wp, false, false, false, false, false, true);

                var list = Tree.WordMain.FixError(e.Entity, e.Entity2);

                // A mergeWithUnit error merges the returned paragraphs. Any other error writes the
                // returned text back.
                if (e.Entity2 != null &&
                        e.Entity2.Type == ErrorType.mergeWithUnit)
                {
                    MergeParagraphs(list);
                }
                else
                {
                    SetFixedErrorParagraphText(list, false);
                }

                fixingError = false;
            }
            catch (Exception ex)
            {
                fixingError = false;
                SetErrorText(false, "", ex);
            }
        }

        /// <summary>
        /// Selects the node's Word paragraph, records it in ActiveParagraphNr and highlights the
        /// node's error in the error panel. Nothing happens while nodeFromWordClicked is set.
        /// </summary>
        private void lTree_NodeMouseClick(object sender, EventArgs<ITreeElem<IDocumentElement>> e)
        {
            try
            {
                if (nodeFromWordClicked) return;

                treeItemClicked = true;

                eventSelectionChanged = false;

                Word.Paragraph p;

                var n = Utils.GetWordParagraphNr(e.Entity.ParagraphNumberOnTree, ActiveDoc, out p, true);

                if (p != null) p.Range.Select();
                else
                {
                    if (n <= ActiveDoc.Paragraphs.Count)
                        ActiveDoc.Paragraphs[n].Range.Select();
                    else ActiveDoc.Paragraphs.Last.Range.Select();
                }
                    
                ActiveParagraphNr = n;

                try
                {
                    if (ErrorPanel != null)
                        ErrorPanel.ClickError(e.Entity);
                }
                catch { }

                eventSelectionChanged = true;

                treeItemClicked = false;
            }
            catch (Exception ex)
            {
                // On failure, treeItemClicked and eventSelectionChanged are reset so that later
                // selection events are handled normally.
                treeItemClicked = false;
                SetErrorText(false, "", ex);
                eventSelectionChanged = true;
            }
        }

        private void lTree_RefreshAllTree(object sender, EventArgs e)
        {
            RefreshTreeByUser();
        }

        /// <summary>
        /// Turning analysis off calls ProtectedView. Turning it on while no refresh is running
        /// first resets the flag to false and asks the user to generate the tree. AutoAnalysis
        /// becomes true only after RefreshTree returns, so declining leaves it off.
        /// </summary>
        private void lTree_AutoAnalysisCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!Tree.AutoAnalysis)
                {
                    ProtectedView();
                }

                if (Tree.AutoAnalysis && !refreshingTree)
                {
                    Tree.AutoAnalysis = false;
                    if (SetQuestionText("Aby włączyć analizę tekstu, system musi wygenerować drzewo struktury. Czy chcesz wygenerować drzewo struktury?"))
                    {
                        // refreshingTree is set during the rebuild. It is reset together with
                        // eventSelectionChanged and paragraphChanging whether or not the user
                        // agreed.
                        refreshingTree = true;

                        RefreshTree(true, false, activeDoc, true, false, false, true);

                        Tree.AutoAnalysis = true;
                    }

                    eventSelectionChanged = true;
                    paragraphChanging = false;
                    refreshingTree = false;
                }
            }
            catch (Exception ex)
            {
                // Errors here stop automatic analysis through SetErrorText.
                SetErrorText(true, "", ex);
                eventSelectionChanged = true;
                paragraphChanging = false;
                refreshingTree = false;
            }
        }

        private void lTree_RemoveEmptyParagraphs(object sender, EventArgs e)
        {
            try
            {
                // Any failure while removing empty paragraphs stops automatic analysis and resets
                // the selection and paragraph flags.
                RemoveEmptyParagraphs(activeDoc, true);
            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
                eventSelectionChanged = true;
                paragraphChanging = false;
            }
        }

        private void DrawTreeOnForm(bool drawTree = false)
        {
            // The tree is drawn when forced, or when auto-refresh is on.
            if (drawTree || AutoRefreshTree)
                Tree.DrawTreeOnForm();
        }

        /// <summary>
        /// Shows or hides the active document's error pane. Showing it docks the pane at the bottom
        /// with height 307. Both the found panel and the ErrorPanel field record the new state.
        /// Without a pane, a new panel is created hidden.
        /// </summary>
        public void SetVisibilityOfErrorPanel(bool visible)
        {
            CustomTaskPane errorTP;

            LErrorPanel errorPanel = Utils.GetErrorPanel(CustomTaskPanes, ActiveDoc, out errorTP);

            if (errorTP != null)
            {
                if (errorTP.Visible != visible)
                {
                    if (visible)
                    {
                        if (errorTP.DockPosition !=
                            Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionBottom)
                            errorTP.DockPosition =
                                Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionBottom;

                        if (errorTP.Height != 307)
                            errorTP.Height = 307;
                    }

                    errorTP.Visible = visible;
                    errorPanel.TaskPaneFromWordVisible = visible;
                    ErrorPanel = errorPanel;
                    ErrorPanel.TaskPaneFromWordVisible = visible;
                }
            }
            else
            {
                try
                {
                    AddErrorPanel(ActiveDoc, Tree.WordMain, false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows or hides the active document's tree pane. When the pane exists, the error pane is
        /// always hidden as well. When it does not exist, a new tree is created with AddTree.
        /// </summary>
        public void SetVisibilityOfTree(bool visible)
        {
            CustomTaskPane treeTP;

            LTree tree = Utils.GetTree(CustomTaskPanes, ActiveDoc, out treeTP);

            if (treeTP.IsNotNull())
            {
                if (visible != treeTP.Visible)
                    treeTP.Visible = visible;

                tree.TaskPaneFromWordVisible = visible;

                Utils.GetErrorPanel(CustomTaskPanes, ActiveDoc, out treeTP);

                SetVisibilityOfErrorPanel(false);


            }
            else
                AddTree(false);
        }

        /// <summary>
        /// Removes doc's tree task pane, if it has one.
        /// </summary>
        public void CloseTreeTaskpane(WordDocument doc)
        {
            CustomTaskPane treeTP;
            Utils.GetTree(CustomTaskPanes, doc, out treeTP);
            if (treeTP != null)
                CustomTaskPanes.Remove(treeTP);
        }

        /// <summary>
        /// Removes doc's error task pane, if it has one.
        /// </summary>
        public void CloseErrorTaskpane(WordDocument doc)
        {
            CustomTaskPane treeTP;
            Utils.GetErrorPanel(CustomTaskPanes, doc, out treeTP);
            if (treeTP != null)
                CustomTaskPanes.Remove(treeTP);
        }

        /// <summary>
        /// Forwards to the ParagraphsCreated overload, passing the current AutoRefreshTree value as
        /// its final argument.
        /// </summary>
        private int ParagraphsCreated(int afterParagraphNumber, bool createNextEnterParagraph,
            bool paragraphWithText, out int beforeParagraphNumber, out bool levelChanged,
            out int pCount, out bool manyParagraphs, out bool changedParagraphWithFormatting, 
            out bool cursor, out WordParagraph.BreakType breakType)
        {
            return ParagraphsCreated(afterParagraphNumber, createNextEnterParagraph, paragraphWithText, out beforeParagraphNumber,
                out levelChanged, out pCount, out manyParagraphs, out changedParagraphWithFormatting, out cursor, out breakType, AutoRefreshTree);
        }
    }
}
