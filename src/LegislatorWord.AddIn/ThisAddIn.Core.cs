/*
 * Connects the Word add-in's editing state to its document structure tree, which is kept in
 * Tree.WordMain, and to the archive file named in the active document's LegislatorInfo. Validation
 * helpers decide whether the active document carries that info, and they apply protection
 * properties while doing so. Refresh and renumber methods keep the tree and the Word paragraphs in
 * step. For this they share the flags refreshingTree, MRefreshingTree, eventSelectionChanged and
 * paragraphChanging, plus the cached paragraph counts. Footnote and endnote helpers wrap the note
 * marks with configured text, and the key-dispatch and protected-view helpers route keyboard
 * commands to the editing handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Interop.Word;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.AddIn.Behaviour;
using LegislatorWord.AddIn.Properties;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree.TreeElem;
using Path = System.IO.Path;
using LegislatorWord.DocTree.Logic;
using VELVENEX.Editor.Plugins.Core.API;
using LegislatorWord.Common;
using LegislatorWord.Common.Xml;
using LegislatorWord.Document.Main;

namespace LegislatorWord.AddIn
{
    public partial class ThisAddIn : IKeys
    {
        private void InitDocumentGroups()
        {
            try
            {
                // Loading happens only while the group list is still empty, so repeated calls
                // after a successful load do nothing. Document types are loaded for the first
                // group only. If no groups come back, documentTypes keeps its previous value.
                if (documentGroups.Count == 0)
                {
                    documentGroups = _structureElementManager.LoadDocumentGroups();
                    if (documentGroups.Count > 0)
                        documentTypes = _structureElementManager.LoadDocumentTypes(documentGroups[0]);
                    userSettings = _structureElementManager.LoadUserDocTypeSetting();
                }
            }
            catch (Exception ex)
            {
                // Any load failure is only reported through SetErrorText with a false first flag,
                // and documentGroups keeps whatever value it had when the exception was thrown.
                SetErrorText(false, "", ex);
            }
        }

        #region Validations

        private bool LegislatorInfoExists()
        {
            // Delegates to GetLegislatorInfo, which also refreshes the IsLegislatorInfoExists and
            // Template properties as a side effect.
            return GetLegislatorInfo();
        }


        private bool GetLegislatorInfo()
        {
            try
            {
                // Both flags are reset before any check, so every early exit or exception leaves
                // them at false rather than at values from a previously active document.
                IsLegislatorInfoExists = false;
                Template = false;
                if (Globals.ThisAddIn.Application.Documents.Count > 0)
                {
                    Microsoft.Office.Interop.Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
                    if (doc != null)
                    {
                        // Protection properties are applied to the active document before the info
                        // lookup, whether or not the document turns out to carry LegislatorInfo.
                        SetProtectionProperties(doc);
                        bool template = false;
                        IsLegislatorInfoExists = LegislatorInfoControllerInstance.LegislatorInfoExists(doc);
                        template = LegislatorInfoControllerInstance.IsTemplate(doc);
                        Template = template;

                        // The log directory is switched to the Legislator logs path only for
                        // documents that carry the info. Other documents leave ErrorLogDirectory
                        // as it was.
                        if (IsLegislatorInfoExists) ErrorLogDirectory = LegislatorWord.DocTree.Utils.LegislatorUtils.LegislatorLogsPath;
                        return IsLegislatorInfoExists;

                    }
                }
                IsLegislatorInfoExists = false;
                return IsLegislatorInfoExists;
            }
            catch
            {
                // Any failure, including a failing ActiveDocument access, is treated as the
                // document having no info.
                IsLegislatorInfoExists = false;
                return false;
            }
        }

    
        private bool LegislatorInfoTestExists()
        {
            try
            {
                // This variant reports success in every case. It sets IsLegislatorInfoExists to
                // true and returns true on each path, and it only tries to apply protection
                // properties to the active document.
                IsLegislatorInfoExists = true;
                Template = false;
                if (Globals.ThisAddIn.Application.Documents.Count > 0)
                {
                    Microsoft.Office.Interop.Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
                    if (doc != null)
                    {
                        try
                        {
                            // A failure while applying protection properties is swallowed here, so
                            // it cannot change the true result.
                            SetProtectionProperties(doc);
                        }
                        catch
                        {


                        }

                        return true;
                    }
                }
                IsLegislatorInfoExists = true;
                return true;
            }
            catch
            {
                IsLegislatorInfoExists = true;
                return true;
            }
        }
        #endregion


        #region RedactionFile
        public bool IsZipxContainRedactionFile(LegislatorInfo legislatorInfo)
        {
            try
            {
                ILegislatorApiController apiController = LegislatorInfoControllerInstance.ApiController;
                Byte[] redactionFileBinary;
                // When the caller passes no info, it is read from the currently active document
                // instead.
                if (legislatorInfo.IsNull())
                {
                    var document = this.Application.ActiveDocument;
                    legislatorInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(document);
                }
                // Without an archive path, or with a path to a file that does not exist, the
                // document is treated as having no redaction entry.
                if (legislatorInfo.ZipxFilePath.IsNullOrEmpty()) return false;
                if (!legislatorInfo.ZipxFilePath.FileExists()) return false;

                // Reads the entry Properties\Redaction.xml from the archive. The entry counts as
                // present only if a non-null array with at least one byte comes back.
                redactionFileBinary = apiController.GetFile(legislatorInfo.ZipxFilePath, @"Properties\Redaction.xml");
                if (redactionFileBinary.IsNotNull() && (redactionFileBinary.Length > 0)) return true;

                return false;
            }
            catch
            {
                // Errors while reading the archive also yield false, so callers cannot tell a
                // missing entry from a read failure.
                return false;
            }

        }

        #endregion

        #region TreeRefreshed
        bool WaitFormCanceledByUser()
        {
            // With the wait form disabled, cancellation is never reported, so loops that poll this
            // keep running to the end.
            if (WaitForm.IsDisabled()) return false;
            return WaitForm.ClientAbortButtonClicked;
        }


        /// <summary>
        /// Sprawdza poprawność wszystkich elementów drzewa
        /// </summary>
        public bool TreeRefreshed(Microsoft.Office.Interop.Word.Document doc, bool getAttachmentNodes, out List<ITreeElem<IDocumentElement>> attNodes)
        {
            // attNodes starts as an empty list, so callers get a non-null list when AutoAnalysis
            // is off or an exception occurs before CheckTree assigns it.
            attNodes = new List<ITreeElem<IDocumentElement>>();
            try
            {
                // The check runs only while AutoAnalysis is on. Otherwise the tree is reported as
                // not refreshed and callers such as RenumberTree fall back to a full refresh.
                if (Tree.AutoAnalysis)
                {
                    // The active paragraph is reprocessed first, so the tree reflects pending
                    // edits in it before CheckTree compares the whole tree with the document.
                    ParagraphChanged(ActiveParagraphNr, ActiveParagraphNr, false, null, true, false, true, false, null, true, false);
                    if (WordMain.CheckTree(Tree.WordMain.Tree, doc, getAttachmentNodes, out attNodes))
                        return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool TreeRefreshed(Microsoft.Office.Interop.Word.Document doc)
        {
            List<ITreeElem<IDocumentElement>> attNodes;
            // Convenience overload that does not collect attachment nodes and discards the out
            // list.
            return TreeRefreshed(doc, false, out attNodes);
        }
        #endregion



        public void RefreshTreeByUser()
        {
            try
            {
                // refreshingTree works as a re-entrancy guard. A call made while a refresh is
                // already running does nothing.
                if (!refreshingTree)
                {
                    // AutoAnalysis is switched off during the manual refresh. It comes back on
                    // only if the refresh succeeds; after a failed refresh AutoRefreshTree is
                    // turned off instead.
                    Tree.AutoAnalysis = false;
                    refreshingTree = true;
                    // Resolves to the shortFormatting overload: the tree is drawn, short
                    // formatting is off, paragraphs are formatted, it is not on load, and the wait
                    // form is shown.
                    if (RefreshTree(true, false, activeDoc, true, false, false, true))
                        Tree.AutoAnalysis = true;
                    else
                        Tree.AutoRefreshTree = false;
                    // These flags are restored on both the success path and the exception path, so
                    // selection-change handling resumes after either outcome.
                    eventSelectionChanged = true;
                    paragraphChanging = false;
                    refreshingTree = false;
                }
            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
                eventSelectionChanged = true;
                paragraphChanging = false;
                refreshingTree = false;

            }

        }



        /// <summary>
        /// Podstawowy wariant odświeżenia drzewa
        /// </summary>
        /// <param name="drawTreeOnForm">Czy rysować drzewo?</param>
        /// <param name="document">Dokument</param>
        /// <param name="formatParagraphs">Czy formatować akapity?</param>
        /// <param name="formattingParagraphs">Czy już dokonywana jest formatowanie?</param>
        /// <param name="onLoad">Czy odświeżanie odbywa się przy wczytywaniu z pliku?</param>
        /// <param name="showWaitForm">Czy pokazać WaitForm?</param>
        /// <param name="setFields">Czy ustawić Fields?</param>
        private bool RefreshTree(bool drawTreeOnForm, Microsoft.Office.Interop.Word.Document document, bool formatParagraphs,
                                  bool formattingParagraphs, bool onLoad, bool showWaitForm, bool setFields)
        {
            // The setFields argument goes into the first parameter of the eleven-parameter
            // overload. shortFormatting, the eighth and the tenth arguments are fixed to false,
            // and so is refreshToFirstAttachment.
            return RefreshTree(setFields, drawTreeOnForm, false, document, formatParagraphs,
                                formattingParagraphs, onLoad, false, showWaitForm, false, false);
        }

        private bool RefreshTree(bool drawTreeOnForm, Microsoft.Office.Interop.Word.Document document, bool formatParagraphs,
                                  bool formattingParagraphs, bool onLoad, bool showWaitForm, bool setFields,
            bool refreshToFirstAttachment)
        {
            // Same mapping as the previous overload, except that refreshToFirstAttachment is
            // passed through.
            return RefreshTree(setFields, drawTreeOnForm, false, document, formatParagraphs,
                                formattingParagraphs, onLoad, false, showWaitForm, false, refreshToFirstAttachment);
        }



        /// <summary>
        /// Wariant odświeżenia drzewa z podaniem poziomu formatowania (shortFormatting)
        /// </summary>
        /// <param name="drawTreeOnForm">Czy rysować drzewo?</param>
        /// <param name="shortFormatting">Płytkie formatowanie</param>
        /// <param name="document">Dokument</param>
        /// <param name="formatParagraphs">Czy formatować akapity?</param>
        /// <param name="formattingParagraphs">Czy już dokonywana jest formatowanie?</param>
        /// <param name="onLoad">Czy odświeżanie odbywa się przy wczytywaniu z pliku?</param>
        /// <param name="showWaitForm">Czy pokazać WaitForm?</param>
        private bool RefreshTree(bool drawTreeOnForm, bool shortFormatting, Microsoft.Office.Interop.Word.Document document, bool formatParagraphs,
                                  bool formattingParagraphs, bool onLoad, bool showWaitForm)
        {
            // In the shortFormatting variants the first argument of the full overload is always
            // true rather than taken from a caller's setFields.
            return RefreshTree(true, drawTreeOnForm, shortFormatting, document, formatParagraphs,
                                formattingParagraphs, onLoad, false, showWaitForm, false, false);
        }

        private bool RefreshTree(bool drawTreeOnForm, bool shortFormatting, Microsoft.Office.Interop.Word.Document document, bool formatParagraphs,
                                  bool formattingParagraphs, bool onLoad, bool showWaitForm, bool refreshToFirstAttachment)
        {
            // Same as the previous overload, with refreshToFirstAttachment passed through.
            return RefreshTree(true, drawTreeOnForm, shortFormatting, document, formatParagraphs,
                                formattingParagraphs, onLoad, false, showWaitForm, false, refreshToFirstAttachment);
        }



        /// <summary>
        /// Przenumerowanie elementów drzewa
        /// </summary>
        public void RenumberTree(Microsoft.Office.Interop.Word.Document doc)
        {
            List<ITreeElem<IDocumentElement>> attNodesOnWord = new List<ITreeElem<IDocumentElement>>();
            bool parentsMode = false;

            try
            {
                // MRefreshingTree stays true for the whole renumbering and is cleared on both exit
                // paths below.
                MRefreshingTree = true;

                SetWindowActivate();
                try
                {

                    // parentsMode, set by this call, only selects the wording of the confirmation
                    // question. The returned tree paragraph numbers drive the renumbering.
                    List<int> paragrNrs = Tree.WordMain.GetParentsParagraphsNumbersToRenumber(out parentsMode, false);
                    bool wasCanceled = false;
                    if (paragrNrs.Count > 0)
                    {
                        if (SetQuestionText("Czy na pewno chcesz przenumerować jednostki " +
                                            (parentsMode ? "dokumentu głównego" : "wybranych elementów")))
                        {

                            // If the tree is not confirmed current, a full refresh runs first:
                            // tree drawn, no short formatting, no paragraph formatting, wait form
                            // shown.
                            if (!TreeRefreshed(doc))
                            {
                                RefreshTree(true, false, doc, false, false, false, true);
                            }

                            // The flag is set again after the possible refresh, so it is true for
                            // the renumbering itself whatever the refresh left in it.
                            MRefreshingTree = true;

                            ShowWaitFormOnLoad("Przenumerowywanie jednostek");

                            // Returns the nodes whose numbering changed. When the list is empty,
                            // neither Word nor the drawn tree is touched.
                            List<ITreeElem<IDocumentElement>> nodes = Tree.WordMain.RenumberTree(paragrNrs);
                            if (nodes.Count > 0)
                            {

                                ShowWaitFormOnLoad("Aktualizowanie akapitów MS Word");

                                int i = 1;
                                int lcount = nodes.Count;
                                string countStr = lcount.ToString();
                                foreach (ITreeElem<IDocumentElement> elem in nodes)
                                {
                                    ShowWaitFormOnLoad("Odświeżanie akapitów MS Word: " + i.ToString() + " / " + countStr);

                                    // Tree paragraph numbers differ from Word paragraph numbers,
                                    // so each node is mapped to its Word index before the
                                    // paragraph is read.
                                    int paragrNr = Behaviour.Utils.GetWordParagraphNr(elem.ParagraphNumberOnTree, doc);
                                    Range paragrText = Behaviour.Utils.GetParagraphText(WApplication, doc, paragrNr).ParagraphTextInWord;

                                    // The node first takes the current Word text, and only then is
                                    // its new value built, so the rewritten paragraph keeps the
                                    // user's text with the new number.
                                    Tree.WordMain.SetTextFromWordInTreeElem(elem.ParagraphNumberOnTree, paragrText);

                                    IWordParagraph wordParagraph = Tree.WordMain.SetNewValueOfNode(elem);
                                    bool renumbering = false;

                                    Paragraph par = doc.Paragraphs[paragrNr];
                                    // Nodes with either of these two symbols are only collected in
                                    // this pass. They are rewritten in the second loop, where they
                                    // get attachment formatting.
                                    if (elem.Key.StructureElem.Symbol == "zalacznik" ||
                                        elem.Key.StructureElem.Symbol == "zalacznik_zalacznika")
                                    {
                                        attNodesOnWord.Add(elem);
                                        renumbering = true;
                                        wordParagraph.DoNothing = false;
                                    }
                                    else
                                    {
                                        Behaviour.Utils.SetParagraphText(WApplication, doc, paragrNr, wordParagraph, false, true,
                                                                          renumbering);
                                        // After the write the node's text is re-read from Word, so
                                        // the tree holds exactly what Word now contains.
                                        Tree.WordMain.RefreshTextFromWordInTreeElem(elem.ParagraphNumberOnTree, doc.Paragraphs[paragrNr].Range);
                                    }

                                    // Cancelling stops this loop. The attachment loop still runs
                                    // over the nodes collected so far, but the final tree redraw
                                    // is skipped.
                                    if (WaitFormCanceledByUser())
                                    {
                                        wasCanceled = true;
                                        break;
                                    }
                                    ++i;
                                }

                                i = 1;
                                lcount = attNodesOnWord.Count;
                                countStr = lcount.ToString();

                                foreach (ITreeElem<IDocumentElement> elem in attNodesOnWord)
                                {
                                    ShowWaitFormOnLoad("Przenumerowywanie numerów załączników: " + i.ToString() + " / " + countStr);

                                    int paragrNr = Behaviour.Utils.GetWordParagraphNr(elem.ParagraphNumberOnTree, doc);
                                    Range paragrText = Behaviour.Utils.GetParagraphText(WApplication, doc, paragrNr).ParagraphTextInWord;

                                    Tree.WordMain.SetTextFromWordInTreeElem(elem.ParagraphNumberOnTree, paragrText);

                                    IWordParagraph wordParagraph = Tree.WordMain.SetNewValueOfNode(elem);

                                    bool renumbering = false;

                                    renumbering = true;
                                    wordParagraph.DoNothing = false;
                                    // Attachment paragraphs are formatted as attachments with the
                                    // font left unchanged. Paragraph and text formats are cleared
                                    // so that stored formats are not applied again.
                                    wordParagraph.FormatAsAttachment = true;
                                    wordParagraph.NotChangeFont = true;


                                    bool pbfound = false;
                                    Paragraph p2 = doc.Paragraphs[paragrNr];
                                    // The start check is made before the rewrite. A paragraph that
                                    // began with the page-break character "\f" gets a next-page
                                    // section break inserted at its start afterwards.
                                    if (p2.Range.Text.StartsWith("\f")) pbfound = true;
                                    wordParagraph.FormatOfParagraph = null;

                                    try
                                    {
                                        // Clearing the text and value formats may fail when Value
                                        // is empty or Text is null, and such failures are ignored
                                        // so the paragraph is still written.
                                        wordParagraph.Text.FormatOfText = null;
                                        wordParagraph.Value[0].Format = null;

                                    }
                                    catch
                                    {
                                    }

                                    Behaviour.Utils.SetParagraphText(WApplication, doc, paragrNr, wordParagraph, false, true,
                                                                      renumbering);
                                    Tree.WordMain.RefreshTextFromWordInTreeElem(elem.ParagraphNumberOnTree, doc.Paragraphs[paragrNr].Range);


                                    if (pbfound)
                                    {
                                        app.Selection.SetRange(p2.Range.Start, p2.Range.Start);
                                        app.Selection.InsertBreak(WdBreakType.wdSectionBreakNextPage);
                                        // If inserting the break added a Word paragraph, the tree
                                        // is told of a paragraph created after the one before
                                        // paragrNr. The cached counts are then recomputed, so the
                                        // next comparison uses the new total.
                                        if (ParagraphsCount < doc.Paragraphs.Count)
                                        {
                                            int pNrInWord = 0;
                                            bool isTable, isTableEnd, isList;
                                            WordParagraph.BreakType pbt;
                                            int p3InWord;
                                            bool permissionForDM;
                                            ParagraphsCreated(paragrNr - 1, false, true, out pNrInWord, out isTable, out p3InWord,
                                                           out permissionForDM, out isTableEnd, out isList,
                                                           out pbt, false);
                                            SetActiveParagraphNumberAndCount(doc);
                                        }
                                    }

                                    if (WaitFormCanceledByUser())
                                    {
                                        wasCanceled = true;
                                        break;
                                    }
                                    ++i;
                                }

                                if (!wasCanceled)
                                {
                                    ShowWaitFormOnLoad("Odświeżanie drzewa struktury");
                                    // The form is redrawn only once, after both loops have
                                    // finished without cancellation.
                                    DrawTreeOnForm(true);
                                }
                            }


                            if (!wasCanceled)
                            {
                                ShowWaitFormOnLoad("Przenumerowywanie zakończone!");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SetErrorText(true, "", ex);
                }
                finally
                {
                    // The wait form is hidden whether renumbering finished, was cancelled or
                    // failed.
                    HideWaitForm();
                }
                MRefreshingTree = false;
                SetWindowActivateToNull();
                
            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
                MRefreshingTree = false;
                SetWindowActivateToNull();
            }

        }



        /// <summary>
        /// Ustawia ActiveParagraphNr, ParagraphsCount, TablesCount, TableParagraphsCount i NonTableParagraphsCount
        /// </summary>
        private void SetActiveParagraphNumberAndCount(Microsoft.Office.Interop.Word.Document document)
        {
            int step = 1;
            try
            {
                // Counts are refreshed only when the document is the one owning the current
                // selection. For any other document the cached values are left alone.
                if ((document != null) && (WApplication != null) && (WApplication.Selection != null) && 
                    (document == WApplication.Selection.Document))
                {
                    ++step;
                    // An exception part way through leaves the fields already assigned updated and
                    // the remaining ones unchanged. NonTableParagraphsCount, for example 40
                    // paragraphs with 12 inside tables giving 28, is assigned last.
                    ActiveParagraphNr = Behaviour.Utils.GetActiveParagraphNr(WApplication, document);
                    ++step;
                    ParagraphsCount = Behaviour.Utils.GetParagraphsCount(document);
                    ++step;
                    TablesCount = document.Tables.Count;
                    ++step;
                    TableParagraphsCount = Behaviour.Utils.GetTableParagraphsCount(document);
                    ++step;
                    NonTableParagraphsCount = ParagraphsCount - TableParagraphsCount;
                    ++step;
                }
            }
            catch (Exception)
            {
            }
            // The two newly-created-paragraph markers are reset on every call, even when the
            // counts were not updated.
            enterNewCreatedParagraphNr = 0;
            enterNewCreatedParagraphNrOnTree = 0;
        }


        private bool LoadTree()
        {
            XElement el = null;

            LegislatorInfo info = LegislatorInfoControllerInstance.GetLegislatorInfo(this.ActiveDoc);
            // The tree is restored only when the active document names an existing archive file.
            // Otherwise the method returns false and the current tree stays in place.
            if (info.IsNotNull() && info.ZipxFilePath.FileExists())
            {
                // The entry at ZIPX_TREE_INTERNALPATH holds the serialized tree. It is read
                // through the controller's static ApiController and parsed as XML.
                el = LegislatorWord.Templates.LegislatorInfoController.ApiController.GetFile(info.ZipxFilePath, ZIPX_TREE_INTERNALPATH).ToXElement();
                if (el.IsNotNull())
                {
                    using (TreeElemInfoHelper helper = new TreeElemInfoHelper())
                    {
                        using (XSerializer xSer = new XSerializer())
                        {
                            ITreeElemInfo tei = new TreeElemInfo();
                            // The XML is deserialized into a TreeElemInfo, which the helper then
                            // converts into the live tree that replaces Tree.WordMain.Tree before
                            // it is drawn.
                            xSer.Deserialize(el, tei);
                            if (xSer.UnserilizedObject.IsNotNull())
                            {
                                ITreeElem<IDocumentElement> node = helper.Convert(tei);
                                if (node.IsNotNull())
                                {
                                    GetTree().WordMain.Tree = node;
                                    GetTree().WordMain.DrawTreeOnForm();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        private void SaveTree()
        {
            try
            {
                using (TreeElemInfoHelper helper = new TreeElemInfoHelper())
                {
                    // Mirror of LoadTree: the live tree is converted to TreeElemInfo and
                    // serialized to XML, then stored in the archive under the same internal path.
                    ITreeElemInfo infoBase = helper.Convert(GetTree().WordMain.Tree);
                    if (infoBase.IsNotNull())
                    {
                        XElement treeSerialized = null;
                        using (XSerializer xSer = new XSerializer())
                        {
                            if (xSer.Serialize(infoBase))
                                if (xSer.SerializedObject.IsNotNull()) treeSerialized = xSer.SerializedObject;
                        }
                        if (treeSerialized.IsNotNull())
                        {
                            LegislatorInfo info = LegislatorInfoControllerInstance.GetLegislatorInfo(this.ActiveDoc);
                            // Nothing is written when the document has no info or its archive file
                            // does not exist. That case is not reported.
                            if (info.IsNotNull() && info.ZipxFilePath.FileExists())
                            {
                                LegislatorInfoControllerInstance.ApiController.AppendFileAs(info.ZipxFilePath, treeSerialized.ToByteArray(), ZIPX_TREE_INTERNALPATH);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Conversion, serialization and archive errors are all reported with this message
                // and the exception text.
                SetErrorText(true, false, "Błąd podczas zapisu struktury dokumentu! " + ex.Message, ex);
            }
        }
        private bool RefreshTreeIfDocumentChanged(bool refreshToFirstAttachment)
        {
            // The refresh is skipped, and reported as successful, only when the main story text
            // equals the text cached after the last tree refresh and Word reports the document as
            // saved.
            if (documentTextAfterRefreshingTree == ActiveDoc.StoryRanges[WdStoryType.wdMainTextStory].Text && activeDoc.Saved) return true;
            else return RefreshTree(true, activeDoc, false,
                     false, false, true, true, refreshToFirstAttachment);
        }
        public void AddReferences(bool footNotes, Range selection, string bookMark)
        {
            if (Tree.WordMain.NotesSetting != null &&  Tree.WordMain.NotesSetting != null)
            {
                string textAfter = "";
                string textBefore = "";
                // The text placed around the reference comes from the footnote or endnote
                // settings. A space is appended to the after-text, so it is never empty.
                if (footNotes)
                {
                    textAfter = Tree.WordMain.NotesSetting.FootNoteTextAfterValue + " ";
                    textBefore = Tree.WordMain.NotesSetting.FootNoteTextBeforeValue;
                }
                else
                {
                    textAfter = Tree.WordMain.NotesSetting.EndNoteTextAfterValue + " ";
                    textBefore = Tree.WordMain.NotesSetting.EndNoteTextBeforeValue;
                }

                Range sel = app.Selection.Range;
                // The before-text and after-text are placed around the current selection. Worked
                // example: before "[" and after "]" give "[" + selection + "] ".
                sel.InsertBefore(textBefore);
                sel.InsertAfter(textAfter);
                sel.Calculate();

                app.Selection.SetRange(sel.Start, sel.End);
                // In Word interop -1 means true. The whole wrapped span is raised to superscript,
                // and then the last character, the appended space, is set back to normal.
                app.Selection.Range.Font.Superscript = -1;
                app.Selection.Range.Characters[app.Selection.Range.Characters.Count].Font.Superscript = 0;

                // The cursor is moved to just after the before-text, where the reference field is
                // inserted.
                app.Selection.SetRange(sel.Start + textBefore.Length, sel.Start + textBefore.Length);
                sel = app.Selection.Range;

                // Inserts a NOTEREF field for the given bookmark with the \f and \h switches,
                // which Word uses to format the result like a note reference and to make it a
                // hyperlink.
                Field field = ActiveDoc.Fields.Add(sel, WdFieldType.wdFieldNoteRef,
                                                    " " + bookMark + " \\f \\h", true);
                sel.Calculate();
                // The cursor is placed past the field result, the after-text and one more
                // character.
                app.Selection.SetRange(field.Result.End + textAfter.Length + 1, field.Result.End + textAfter.Length + 1);
            }
        }

        public void CheckFootEndNotes(bool footNotes, int noteIndex)
        {
            // The note index is stored before any work, so it is updated even when formatting
            // fails.
            activeNoteNr = noteIndex;
            try
            {
                if (Tree.WordMain.NotesSetting != null)
                {
                    Footnote footNote = null;
                    Endnote endNote = null;
                    string textAfter = "";
                    string textBefore = "";
                    Selection esel = app.Selection;
                    Microsoft.Office.Interop.Word.Range noteRange;
                    if (footNotes)
                    {
                        footNote = ActiveDoc.Footnotes[noteIndex];
                        textAfter = Tree.WordMain.NotesSetting.FootNoteTextAfterValue + " ";
                        textBefore = Tree.WordMain.NotesSetting.FootNoteTextBeforeValue;
                        // The selection covers the two characters before the note's text in the
                        // notes story. Its first paragraph is then edited as the note's own
                        // paragraph.
                        app.Selection.SetRange(footNote.Range.Start - 2, footNote.Range.Start);
                        noteRange = footNote.Reference;
                    }
                    else
                    {
                        endNote = ActiveDoc.Endnotes[noteIndex];
                        textAfter = Tree.WordMain.NotesSetting.EndNoteTextAfterValue + " ";
                        textBefore = Tree.WordMain.NotesSetting.EndNoteTextBeforeValue;
                        app.Selection.SetRange(endNote.Range.Start - 2, endNote.Range.Start);
                        noteRange = endNote.Reference;
                    }
                    Selection sel = app.Selection;

                    // Inside the note, the before-text is inserted at the paragraph start, and the
                    // character at position 2 + length of the before-text is replaced by the
                    // after-text. With a one-character before-text, character 3 is replaced.
                    sel.Paragraphs[1].Range.InsertBefore(textBefore);
                    sel.Paragraphs[1].Range.Characters[2 + textBefore.Length].Text = textAfter;
                    sel.Paragraphs[1].Range.Calculate();

                    // The inserted text in the note is raised to superscript, excluding the
                    // paragraph's last two characters. The before-text characters from 1 up to its
                    // length are raised too, and the final character is reset to normal.
                    for (int i = 2 + textBefore.Length; i < sel.Paragraphs[1].Range.Characters.Count - 1; i++)
                    {
                        sel.Paragraphs[1].Range.Characters[i].Font.Superscript = -1;
                    }
                    for (int i = 1; i <= textBefore.Length; i++)
                    {
                        sel.Paragraphs[1].Range.Characters[i].Font.Superscript = -1;
                    }
                    sel.Paragraphs[1].Range.Characters[sel.Paragraphs[1].Range.Characters.Count].Font.Superscript = 0;

                    // Switches back to the main text story and selects the note's reference mark,
                    // so the same before-text and after-text can be placed around it.
                    ActiveDoc.StoryRanges[WdStoryType.wdMainTextStory].Select();
                    app.Selection.SetRange(noteRange.Start, noteRange.End);
                    Range fsel = app.Selection.Range;
                    fsel.InsertBefore(textBefore);
                    fsel.InsertAfter(textAfter);
                    noteRange.Calculate();

                    if (textAfter.Length > 0)
                    {
                        // Every character after the reference mark except the last one, the
                        // trailing space, is superscripted.
                        app.Selection.SetRange(noteRange.End, noteRange.End + textAfter.Length);

                        for (int i = 1; i < app.Selection.Range.Characters.Count; i++)
                        {
                            app.Selection.Range.Characters[i].Font.Superscript = -1;
                        }
                        app.Selection.Range.Characters[app.Selection.Range.Characters.Count].Font.Superscript = 0;
                    }
                    if (textBefore.Length > 0)
                    {
                        // The before-text in front of the reference mark is superscripted in full.
                        app.Selection.SetRange(noteRange.Start, noteRange.Start + textBefore.Length);

                        for (int i = 1; i <= app.Selection.Range.Characters.Count; i++)
                        {
                            app.Selection.Range.Characters[i].Font.Superscript = -1;
                        }
                    }
                    // Finally the cursor returns to the end of the note text in the footnote or
                    // endnote story, so the user can keep typing the note.
                    if (footNotes)
                    {
                        ActiveDoc.StoryRanges[WdStoryType.wdFootnotesStory].Select();
                        app.Selection.SetRange(footNote.Range.End, footNote.Range.End);
                    }
                    else
                    {
                        ActiveDoc.StoryRanges[WdStoryType.wdEndnotesStory].Select();
                        app.Selection.SetRange(endNote.Range.End, endNote.Range.End);
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }

        private bool FormatNote(Range noteRange, string textBefore, string textAfter)
        {
            // A note range without text is reported as true at once.
            if (noteRange.Text == null)
                return true;

            if (textBefore.Length > 0)
            {
                // With a before-text, the two characters before the note must equal it; any other
                // text gives true.
                app.Selection.SetRange(noteRange.Start - 2, noteRange.Start);
                if (app.Selection.Range.Text != textBefore)
                    return true;
            }
            if (textAfter.Length > 0)
            {
                // When there is a before-text, the check skips the range's first character. The
                // result is false only when the remaining text starts with the after-text.
                if (textBefore.Length == 0)
                    app.Selection.SetRange(noteRange.Start, noteRange.End);
                else
                    app.Selection.SetRange(noteRange.Start + 1, noteRange.End);
                if (app.Selection.Range.Text.StartsWith(textAfter))
                    return false;
            }
            return true;
        }
        public void AddNote(Microsoft.Office.Interop.Word.Document document, bool footnote)
        {
            try
            {
                Globals.ThisAddIn.addingNotes = true;
                Range sel = Globals.ThisAddIn.Application.Selection.Range;

                Range oneBefore = null;
                try
                {
                    // The range holding the character just before the selection end is read. If
                    // building it throws, oneBefore stays null and the content-control adjustment
                    // is skipped.
                    oneBefore = document.Range(sel.End - 1, sel.End);
                }
                catch
                {

                }
                // When that character lies in a content control, the selection ends one character
                // before the paragraph end, and the selection's first character is a paragraph
                // mark, the insertion point moves back one character.
                if (oneBefore != null && oneBefore.ContentControls.Count > 0 && sel.Paragraphs.First.Range.End - 1 == sel.End)
                {
                    Range r = sel.Characters[1];
                    if (r.Text != null && r.Text == "\r")
                    {
                        sel = document.Range(sel.End - 1, sel.End - 1);
                        if (sel == null) return;
                    }
                }


                if (footnote)
                {
                    // The note is created with empty text. CheckFootEndNotes then adds the
                    // configured before-text and after-text around both the note and its
                    // reference.
                    Microsoft.Office.Interop.Word.Footnote f = document.Footnotes.Add(sel, "", "");
                    document.StoryRanges[WdStoryType.wdFootnotesStory].Select();
                    Globals.ThisAddIn.CheckFootEndNotes(footnote, f.Index);

                }
                else
                {
                    Microsoft.Office.Interop.Word.Endnote e = document.Endnotes.Add(sel, "", "");
                    document.StoryRanges[WdStoryType.wdEndnotesStory].Select();
                    Globals.ThisAddIn.CheckFootEndNotes(footnote, e.Index);
                }
                // After the note is added, every NOTEREF field in the document is updated, so
                // references to other notes follow the new numbering.
                RefreshReferences(document);
                // addingNotes is cleared here on the success path; the catch block only reports
                // the error.
                Globals.ThisAddIn.addingNotes = false;
            }
            catch (Exception ex)
            {
                Globals.ThisAddIn.SetErrorText(false, "Wystąpił błąd podczas dodawania przypisu.", ex);

            }
        }

        public void RefreshReferences(Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                // Only NOTEREF fields are updated, and a failure on one field does not stop the
                // others.
                foreach (Microsoft.Office.Interop.Word.Field f in doc.Fields)
                {
                    if (f.Type == WdFieldType.wdFieldNoteRef)
                    {
                        try
                        {
                            f.Update();
                        }
                        catch
                        {

                        }
                    }

                }
            }
            catch
            {


            }
        }
        protected override object RequestComAddInAutomationService()
        {
            // Returns this instance, which implements IKeys, as the object that other COM clients
            // obtain through the add-in's automation object, so they can call methods such as
            // CallKey.
            return this;
        }


        public void InitKeys()
        {
            int step = 0;
            try
            {
                // The template is loaded and its key bindings installed only outside protected or
                // read-only view. templateLoaded is still set to true there.
                if (!ProtectedView())
                {
                    string path = "";
                    path = LegislatorWord.AddIn.Behaviour.TemplateFile.LoadTemplate();
                    ++step;
                    System.IO.FileInfo fi = new System.IO.FileInfo(path);
                    // If the template file does not exist, the method returns before
                    // templateLoaded is set.
                    if (!fi.Exists)
                        return;
                    TemplateFileName = path;
                    // The template is registered with Word as an add-in and installed. Its name is
                    // kept in addInName, and the key bindings are attached to it.
                    this.addinKeys = Application.AddIns.Add(path, System.Type.Missing);
                    addInName = addinKeys.Name;
                    addinKeys.Installed = true;
                    AddKeyBindings(addinKeys);
                }
                templateLoaded = true;
            }
            catch (Exception ex)
            {
                SetErrorText(false, false, "InitKeys", ex);
            }
        }
        public bool Office2007()
        {
            // Takes the major version before the first dot. "12.0" gives 12 and true; "16.0" gives
            // 16 and false.
            return int.Parse(Application.Version.Substring(0, Application.Version.IndexOf("."))) <= 12;
        }
        #region Naciśnięcie klawisza

        private bool ProtectedView()
        {
            try
            {
                // As a side effect, a window in reading layout is switched to print view. Errors
                // during this switch are ignored.
                if (Application.ActiveWindow.IsNotNull() && Application.ActiveWindow.View.ReadingLayout)
                    Application.ActiveWindow.View.Type = WdViewType.wdPrintView;
            }
            catch
            {
            }
            // Version "12.0" is never treated as protected view.
            if (Application.Version == "12.0") return false;
            // While protected-view windows are open, the document counts as protected when it
            // allows reading only. An exception while reading ActiveDocument also counts as
            // protected.
            if (Application.ProtectedViewWindows.Count > 0)
            {
                try
                {
                    return (Application.ActiveDocument.ProtectionType == WdProtectionType.wdAllowOnlyReading);
                }
                catch
                {
                    return true;
                }
            }
            else
            {
                try
                {
                    // Without protected-view windows, only the reading-view state decides, and an
                    // exception there gives false.
                    if (IsInReadingView) return true;
                }
                catch
                {

                }
                return false;
            }
        }
        public void CallKey(int i)
        {
            try
            {

                // Codes 1 to 5 map to Enter, Backspace, Delete, level up and level down. Code 6
                // and any other value do nothing.
                switch (i)
                {
                    case 1:

                        EnterPressed();
                        break;
                    case 2:

                        BackspacePressed();
                        break;
                    case 3:

                        DelPressed();
                        break;
                    case 4:


                        LevelUpPressed();
                        break;
                    case 5:
                        LevelDownPressed();
                        break;
                    case 6:
                        break;
                }
            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
            }
        }

        private bool CheckIfInContentControl(Range range)
        {
            try
            {
                // The content controls are taken from the current selection, and a selection with
                // none gives true.
                List<Microsoft.Office.Interop.Word.ContentControl> ccs = Behaviour.Utils.GetContentControlsOfRange(this.activeDoc, app.Selection.Range);
                if (ccs.Count == 0) return true;
                if (app.Selection.Range.Paragraphs.Last.Range.ContentControls.Count > 0)
                {
                    // The earliest start among the controls, minus one, marks where control
                    // content begins. Example: controls starting at 120 and 95 give 94.
                    int start = int.MaxValue;
                    foreach (Microsoft.Office.Interop.Word.ContentControl cc in ccs)
                    {
                        if (cc.Range.Start < start)
                        {
                            start = cc.Range.Start;
                        }
                    }
                    start--;
                    // The result is false only when the selection's last paragraph holds controls
                    // and its first paragraph starts before that mark. Every other case, including
                    // exceptions, gives true.
                    if (app.Selection.Range.Paragraphs.First.Range.Start < start)
                    {
                        return false;
                    }
                }
            }
            catch
            {
            }

            return true;
        }
        #endregion Naciśnięcie klawisza


    }
}
