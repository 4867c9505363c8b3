/*
 * Signs or blocks a Word document and exports it to PDF, XML, a ZTP report, a metadata form and a
 * list of additional files. Sign saves an unprotected document and rebuilds the tree. It creates
 * the act XML, or extracts it from the zipx when the document is blocked, and protects the
 * document. It then signs or blocks through Tree.WordMain, re-reads the number and date from the
 * zipx XML, writes any changes back and appends the exported PDF to the zipx. The flags
 * MRefreshingTree, mRefreshingTreeDocument and MCreatingXML are set during these steps and reset
 * in finally blocks. DocumentProtected, DocumentSigned and DocumentWithoutNrDateSigned drive
 * ribbon visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using Word = Microsoft.Office.Interop.Word;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Concurrent;
using Solmeren.Common.Interfeces.LegalActs;
using VELVENEX.Editor.Plugins.Core;
using LegislatorWord.Configuration;
using Solmeren.Common;
using LegislatorWord.Common;
using LegislatorWord.Document.Main;
using System.Security.Cryptography;
using LegislatorWord.Document.Main.Attributes;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.AddIn.Behaviour;
using AddinBehaviour = LegislatorWord.AddIn.Behaviour;
using LegislatorWord.DocTree.Logic;
using System.Runtime.InteropServices;
using System.Security;
using LegislatorWord.AddIn.Services;
using LegislatorWord.DocTree;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using Action = System.Action;
using CommonShared;
using System.Security.Authentication.ExtendedProtection;
using Microsoft.VisualBasic;

namespace LegislatorWord.AddIn
{
    public sealed partial class ThisAddIn : AddInBase, IKeys
    {
        #region signature

        /// <summary>
        /// Returns true only when SignDocument or BlockDocument succeeded; a later PDF failure does
        /// not reset it. The withoutNrAndDate flag is only passed on in SignAttributes. Every path,
        /// including early returns, goes through the finally block, which clears the refresh and
        /// XML flags and copies DocumentProtected to the tree.
        /// </summary>
        public bool Sign(bool withoutNrAndDate, bool onlyBlockDocument, Word.Document document)
        {            

            // The refresh flag and the target document are set for the whole run and cleared only
            // in the finally block.
            MRefreshingTree = true;

            mRefreshingTreeDocument = document;

            bool isSigned = false;

            try
            {                
                ShowWaitFormOnLoad("Przygotowanie dokumentu...");

                var dateAndActNumberService = new DateAndActNumberFromXmlService();

                bool success = false;

                bool onlyDateChanged = false, onlyNrOrDateChanged = false;                   

                List<IDocGroupAttribute> attributesInDocument = new List<IDocGroupAttribute>();

                // The starting protection decides three things: whether the document is saved and
                // its tree prepared, whether this method protects it, and whether a failed signing
                // is rolled back below.
                WdProtectionType protectionTypeBeforeSigning = document.ProtectionType;

                bool unprotected = false;

                List<string> attachmentsIdList = new List<string>();

                var legislatorInfoController = LegislatorInfoControllerInstance.ApiController;

                LegislatorInfo legislatorInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(document);                

                if (protectionTypeBeforeSigning == WdProtectionType.wdNoProtection)
                {                   
                    // This overload keeps the wait form open. The legislator info is read again
                    // after a successful save, so later steps use the zipx path and data as they
                    // stand after saving.
                    success = SaveDocumentOnSign(ref attributesInDocument, document, false);                    
                    if (success) legislatorInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(document);
                }
                else
                {
                    // A protected document cannot be saved here, so it counts as ready without
                    // saving.
                    success = true;
                }

                string xmlFilePath = null, pdfFilePath = null;

                if (success)
                {
                    bool xmlCreated = false;
                    // An unblocked document gets fresh XML built from the tree. A blocked one
                    // reuses the act XML already stored in its zipx.
                    if (!Tree.WordMain.IsBlocked(document))
                    {

                        List<IWordSection> pageBreakSections = new List<IWordSection>();

                        if (protectionTypeBeforeSigning == WdProtectionType.wdNoProtection)
                        {                            
                            // PrepareTree runs only for unprotected documents. For protected ones
                            // the attribute and page-break lists stay empty, and CreateXML gets
                            // them that way.
                            PrepareTree(document, out attributesInDocument, out pageBreakSections, false, true);

                            if (!ValidateAttributesBeforeSign(document, attributesInDocument))
                            {
                                // An early return still runs the finally block, so the flags are
                                // cleared and the wait form is hidden.
                                return false;
                            }
                        }

                        string formattingXmlfilePath = null;

                        MCreatingXML = true;
                        // A null result from CreateXML means the XML was not built. Signing stops,
                        // and MCreatingXML is cleared before returning.
                        if (Tree.WordMain.CreateXML(XmlDirectory, Tree.WordMain.Tree, attributesInDocument, pageBreakSections, out xmlFilePath, out attachmentsIdList, document.Paragraphs.Count, legislatorInfo, Tree.WordMain.FirstTable, true, out formattingXmlfilePath) == null)
                        {
                            MCreatingXML = false;
                            return false;
                        }
                        // The formatting XML is stored in the zipx only when that file and the
                        // active document's zipx both exist.
                        SaveFormattingXml(formattingXmlfilePath);

                        MCreatingXML = false;

                        xmlCreated = true;
                       
                        // The document is protected and saved again right after the XML is built.
                        // The unprotected flag records that this method protected it, so the step
                        // can be undone if signing fails.
                        if (document.ProtectionType == WdProtectionType.wdNoProtection)
                        {
                            ProtectWordDocument(document);
                            unprotected = true;
                            success = SaveDocumentOnSign(ref attributesInDocument, document, false);                            
                        }

                        // The JALTAVEL Word copy is generated only when the controller enables it.
                        // Failures there are reported but do not stop signing.
                        if (legislatorInfoController.GetJaltavelMagicEnabled())
                        {
                            GenerateJALTAVELDocumentAndStoreInZipx(document, legislatorInfo);
                        }                       
                    }
                    else
                    {
                        // A fresh GUID folder keeps this extracted copy apart from earlier
                        // extractions of the same file name.
                        xmlFilePath = PrepareXmlFilePathIntTempFolder(AKT_XML_FILE_NAME);
                        legislatorInfoController.ExtractFileFromZipx(legislatorInfo.ZipxFilePath, AKT_XML_FILE_NAME, xmlFilePath);
                    }

                    try
                    {
                        // The number and date as they stand before signing, kept for comparison
                        // with the values read from the zipx after signing.
                        var modelDateAdnActNumber = dateAndActNumberService.ReadDateAndNumberFromXml(xmlFilePath);

                        SignAttributes signAttributes = new SignAttributes
                        {
                            Document = document,
                            Attachments = attachmentsIdList,
                            WithoutNrAndDate = withoutNrAndDate,
                            XmlFilePath = xmlFilePath,
                            Info = legislatorInfo,
                            XmlCreated = xmlCreated
                        };

                        if (onlyBlockDocument)
                        {
                            // Blocking and signing take the same attributes. Only signing is
                            // followed by the number and date update below.
                            success = Tree.WordMain.BlockDocument(ref signAttributes);
                            isSigned = success;                            
                        }
                        else
                        {
                            success = Tree.WordMain.SignDocument(ref signAttributes);
                            isSigned = success;
                        }

                        if (success)
                        {
                            if (!onlyBlockDocument)
                            {
                                ShowWaitFormOnLoad("Uzupełnianie daty i numeru...");

                                // The XML is extracted from the zipx again into a new folder, so
                                // the values read after signing come from the stored act and not
                                // from the copy made before.
                                xmlFilePath = PrepareXmlFilePathIntTempFolder(AKT_XML_FILE_NAME);                                
                                legislatorInfoController.ExtractFileFromZipx(legislatorInfo.ZipxFilePath, AKT_XML_FILE_NAME, xmlFilePath);

                                var modelDateAndActNumberAfterSign = dateAndActNumberService.ReadDateAndNumberFromXml(xmlFilePath);

                                // Example: the date is unchanged but the number goes from empty to
                                // 12, so the change is detected and both values are written into
                                // the document.
                                if (HasDateAndActNumberChanged(modelDateAdnActNumber, modelDateAndActNumberAfterSign))
                                {
                                    // The document is unprotected so the number and date can be
                                    // written; any failure to unprotect is ignored.
                                    TryUnprotectWordDocument(document);

                                    if (SetDocumentNrAndDate(modelDateAndActNumberAfterSign.documentNumber, modelDateAndActNumberAfterSign.documentDate, document))
                                    {
                                        SetNrAndDateInAttachments(document);//aktualizacja tez w zalacznikach

                                        // Pending Windows messages are processed after the
                                        // attachments are updated and before the document is
                                        // protected again.
                                        System.Windows.Forms.Application.DoEvents();

                                        ProtectWordDocument(document);
                                    }
                                }
                            }

                            ShowWaitFormOnLoad("Przygotowanie pliku PDF...");

                            // Passing forceCreate=true means a protected document is unprotected
                            // for the export and protected again in its finally block. Signing
                            // mode and tree refresh are on only for a real signature, not for
                            // blocking.
                            pdfFilePath = ExportToPdf(false, true, document, !onlyBlockDocument, !onlyBlockDocument);

                            
                            string zipxPath = signAttributes.Info.ZipxFilePath;
                            // ExportToPdf returns null when it fails; then no PDF is appended, but
                            // the document still counts as signed.
                            if(pdfFilePath.IsNotNull())
                            {                                
                                LegislatorInfoControllerInstance.ApiController.AppendFileAs(zipxPath, pdfFilePath, AKT_PDF_FILE_NAME);
                            }

                            isSigned = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        HideWaitForm();
                        string calleeMethod = EventTypeDescriptionForSigningDocument(onlyBlockDocument);
                        SetErrorText(false, $"Wystąpił błąd podczas {calleeMethod}", ex);
                    }
                    ShowWaitFormOnLoad("Ustawianie właściwości dokumentu...");
                    // Rollback happens only when signing failed, this method had protected the
                    // document itself, and it started unprotected. It unprotects the document and
                    // saves it again, so the user gets back an editable file.
                    if (!success && unprotected && protectionTypeBeforeSigning == WdProtectionType.wdNoProtection)
                    {
                        Tree.WordMain.UnprotectWordDocument(document);

                        LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(
                            document, 
                            Tree?.WordMain?.Tree, 
                            ref onlyDateChanged, 
                            ref onlyNrOrDateChanged, 
                            attributesInDocument, 
                            false, 
                            AddFileToMruList(legislatorInfo)
                        );
                    }
                    HideWaitForm();

                    // The ribbon is refreshed only when the protection and signature flags could
                    // be recomputed.
                    if (SetProtectionProperties(document))
                    {
                        SetRibbonGroupsVisibility(true, true, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);                        
                    }

                    // A read-only document can no longer be edited, so its error task pane is
                    // removed; failures while doing so are ignored.
                    if (document.ProtectionType == WdProtectionType.wdAllowOnlyReading)
                    {
                        try
                        {
                            if (ErrorPanel.IsNotNull())
                            {

                                Microsoft.Office.Tools.CustomTaskPane errorPanel;
                                AddinBehaviour.Utils.GetErrorPanel(CustomTaskPanes, document, out errorPanel);

                                if (errorPanel != null) CustomTaskPanes.Remove(errorPanel);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                HideWaitForm();
                string calleeMethod = EventTypeDescriptionForSigningDocument(onlyBlockDocument);
                SetErrorText(false, $"Wystąpił błąd podczas {calleeMethod}", ex);
            }
            finally
            {
                HideWaitForm();
                Tree.DocumentProtected = DocumentProtected;
                MRefreshingTree = false;
                mRefreshingTreeDocument = null;
                MCreatingXML = false;
            }
            return isSigned;
        }        

        /// <summary>
        /// Returns false only for a null list. Otherwise it returns true, or throws when a required
        /// nr_dokumentu or data_dokumentu field has no matching attribute in the document. The
        /// throw reaches Sign's outer catch, so the user sees the message and Sign returns false.
        /// </summary>
        private bool ValidateAttributesBeforeSign(Word.Document document, List<IDocGroupAttribute> attributesInDocument)
        {
            if(attributesInDocument.IsNotNull())
            {
                // The required fields come from the document type's definition, not from the
                // document. The document's own attributes are only searched by symbol.
                foreach(var attribute in this.Tree.WordMain.DocumentType.Attributes)
                {
                    if(attribute.Required)
                    {
                        if(attribute.DocGroupAttribute.Symbol == "nr_dokumentu" 
                            || attribute.DocGroupAttribute.Symbol == "data_dokumentu"
                            )
                        {
                            // Comparing Count() with default means "no attribute in the document
                            // has this symbol". Example: the type requires data_dokumentu, but the
                            // document holds only nr_dokumentu, so the count is 0 and the message
                            // is raised.
                            if (attributesInDocument.Where(x => x.Symbol == attribute.DocGroupAttribute.Symbol).Count() == default)
                            {
                                string message = $"W dokumencie brakuje wymaganego pola '{attribute.DocGroupAttribute.Name}'. Dodaj pole za pomocą menu kontekstowego lub z poziomu zakładki 'Dokument', menu 'Wstaw pole'. Szczegółowe informacje znajdziesz w podręczniku użytkownika Legislator Magic.";

                                if (attribute.DocGroupAttribute.Symbol == "podpis")
                                {
                                    var messageAnswer = LegislatorInfoControllerInstance.ApiController.ShowWarningQuestion($"{message} Czy kontynuować pomimo braku pola 'Podpis'?");

                                    if (messageAnswer == DialogResult.Yes)
                                    {                                        
                                    }
                                }
                                else
                                {
                                    throw new Exception(message);
                                }
                            }
                        }
                    }
                }                
                return true;
            }

            return false;
        }

        /// <summary>
        /// This builds the JALTAVEL translation, saves it as a temporary DOCX, appends it to the zipx
        /// and deletes the temp file. Errors are reported and not rethrown.
        /// </summary>
        private void GenerateJALTAVELDocumentAndStoreInZipx(Word.Document document, LegislatorInfo legislatorInfo)
        {
            try
            {
                string documentType = Tree.WordMain.DocumentType.Name;

                JALTAVEL.JaltavelExportService jaltavelExportService = new JALTAVEL.JaltavelExportService();
                // The export builds a separate Word document from the current tree and the
                // document type name.
                var docJaltavel = jaltavelExportService.ExportDocument(Tree.WordMain.Tree, document, documentType);

                object objMissing = System.Reflection.Missing.Value;

                // The temp name gets a .docx suffix, so Word saves the copy in the format that
                // matches wdFormatXMLDocument.
                string tempFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"{System.IO.Path.GetTempFileName()}.docx");

                //in order to add generated JALTAVEL translation to ZIPX as DOCX, the file has to be saved before hand, because SaveAs2 works only with real file paths.
                docJaltavel.SaveAs2(
                    tempFileName,
                    WdSaveFormat.wdFormatXMLDocument,
                    LockComments: false);

                // The JALTAVEL document is closed before the file is appended, because Word keeps a
                // lock on an open file.
                docJaltavel.Close(ref objMissing, ref objMissing, ref objMissing);

                // The zipx path is taken from the info read now, not from the argument, so it
                // matches the document's state after the preceding saves.
                legislatorInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(document);

                LegislatorInfoControllerInstance.ApiController.AppendFileAs(legislatorInfo.ZipxFilePath, tempFileName.ToString(), AKT_JALTAVEL_FILE_NAME);

                // The temp copy is deleted only after a successful append. If an earlier step
                // throws, the catch reports the error and the file stays.
                File.Delete(tempFileName);
            }
            catch(Exception exception)
            {
                SetErrorText(false, "Wystąpił błąd podczas generowania dokumentu JALTAVEL", exception);
            }            
        }

        /// <summary>
        /// Does nothing when the formatting file or the zipx is missing. The zipx is looked up from
        /// the active document, and the file is stored under a fixed path inside it.
        /// </summary>
        private void SaveFormattingXml(string formattingXmlfilePath)
        {            
            if (formattingXmlfilePath.FileExists())
            {
                LegislatorInfo legislatorInfo = LegislatorInfoControllerInstance.GetLegislatorInfo(Application.ActiveDocument);
                if (legislatorInfo.ZipxFilePath.FileExists())
                {
                    LegislatorWord.Templates.LegislatorInfoController.ApiController.AppendFileAs(legislatorInfo.ZipxFilePath, formattingXmlfilePath, "Properties/WordFormatting.xml");
                }
            }
        }

        /// <summary>
        /// Each call creates a new GUID subfolder under XmlDirectory and returns the path of
        /// fileName inside it. Each call therefore gets its own path.
        /// </summary>
        private static string PrepareXmlFilePathIntTempFolder(string fileName)
        {
            var newFolderDestination = System.IO.Path.Combine(XmlDirectory, Guid.NewGuid().ToString());
            Directory.CreateDirectory(newFolderDestination);

            return System.IO.Path.Combine(newFolderDestination, fileName);
        }                

        /// <summary>
        /// Returns the phrase that completes the shared error message, chosen by whether the run
        /// was blocking or signing.
        /// </summary>
        private static string EventTypeDescriptionForSigningDocument(bool onlyBlockDocument)
        {
            if (onlyBlockDocument)
            {
                return "blokowania dokumentu";
            }
            else
            {
                return "podpisywania dokumentu.";
            }
        }

        /// <summary>
        /// This overload hides the wait form after saving; Sign uses the three-argument form with
        /// false so the form stays up.
        /// </summary>
        private bool SaveDocumentOnSign(ref List<IDocGroupAttribute> attributes, Word.Document document)
        {
            return SaveDocumentOnSign(ref attributes, document, true);
        }

        /// <summary>
        /// Replaces the caller's attribute list with a fresh read from activeDoc and returns the
        /// result of OnDocumentBeforeSave. The document argument is used only to build the MRU
        /// entry.
        /// </summary>
        private bool SaveDocumentOnSign(ref List<IDocGroupAttribute> attributes, Word.Document document, bool hideWaitForm)
        {
            bool onlyDateChanged = false;

            bool onlyNrOrDateChanged = false;

            attributes = GetAttributesOfDocument(activeDoc);

            bool success = LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(activeDoc, Tree?.WordMain?.Tree, ref onlyDateChanged, ref onlyNrOrDateChanged, attributes, false, null, hideWaitForm, AddFileToMruList(document));                 
            
            return success;
        }

        private void ProtectWordDocument(Word.Document document)
        {
            Tree.WordMain.ProtectWordDocument(document);
        }

        /// <summary>
        /// Any exception from unprotecting is swallowed, so callers carry on whatever the current
        /// protection is.
        /// </summary>
        private void TryUnprotectWordDocument(Word.Document doc)
        {
            try
            {
                Tree.WordMain.UnprotectWordDocument(doc);
            }
            catch{}
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. The result is true when the date changed to a value
        /// that is not DateTime.MinValue, or when the number changed at all. Example: a date that
        /// changes to one converting to MinValue, with the same number, gives false.
        /// </summary>
        private static bool HasDateAndActNumberChanged(DateAndActNumberModel modelDateAdnActNumber, DateAndActNumberModel modelDateAndActNumberAfterSign)
        {
            return modelDateAdnActNumber.documentDate != modelDateAndActNumberAfterSign.documentDate && modelDateAndActNumberAfterSign.documentDate.ToDateTime() != DateTime.MinValue || modelDateAdnActNumber.documentNumber != modelDateAndActNumberAfterSign.documentNumber;
        }

        public void RemoveSignatures()
        {
            try
            {
                // Nothing is removed unless the user confirms the question.
                bool retVal = SetQuestionText("Czy na pewno chcesz usunąć podpisy z tego dokumentu?");

                if (retVal)
                {
                    Tree.WordMain.RemoveSignatures(activeDoc);
                    // After removal the flags are recomputed and the ribbon groups are refreshed
                    // to match.
                    SetProtectionProperties(activeDoc);
                    SetRibbonGroupsVisibility(true, true, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas usuwania podpisów.", ex);
            }
        }

        public void VerifySignatures()
        {
            try
            {
                Tree.WordMain.VerifySignatures(activeDoc);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas weryfikacji podpisów.", ex);
            }
        }

        public void ShowSignaturesInfo()
        {
            try
            {
                Tree.WordMain.ShowSignatureInfo(activeDoc);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas pobierania informacji o podpisach.", ex);
            }
        }

        /// <summary>
        /// Sets DocumentProtected only for read-only protection. Returns true only when doc, Tree
        /// and WordMain are all non-null and no exception escapes. A failing signature check counts
        /// as not signed rather than failing the whole call.
        /// </summary>
        public bool SetProtectionProperties(Word.Document doc)
        {
            try
            {
                if (doc.IsNotNull())
                {
                    DocumentProtected = doc.ProtectionType == WdProtectionType.wdAllowOnlyReading;

                    if (Tree.IsNotNull() && Tree.WordMain.IsNotNull())
                    {
                        try
                        {
                            DocumentSigned = Tree.WordMain.IsSigned(doc);
                        }
                        catch
                        {
                            DocumentSigned = false;
                        }
                        try
                        {
                            DocumentWithoutNrDateSigned = Tree.WordMain.IsSignedPartial(doc);
                        }
                        catch
                        {
                            DocumentWithoutNrDateSigned = false;
                        }
                        // Invalidating the ribbon makes its controls re-query the signature and
                        // protection flags just set.
                        if (this.AddinRibbon.IsNotNull()) AddinRibbon.InvalidateAll();
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Clears the tables, refreshes the tree if needed, registers every table with the tree,
        /// then fills the attribute and section lists. The out lists are always assigned, and stay
        /// empty when the method returns false. Errors are reported and give false.
        /// </summary>
        private bool PrepareTree(Word.Document document, out List<IDocGroupAttribute> attributes, out List<IWordSection> sections, bool refreshTreeOnlyIfTreeNotRefreseh, bool getAttributeParahraphs)
        {
            attributes = new List<IDocGroupAttribute>();
            sections = new List<IWordSection>();            

            try
            {
                Tree.WordMain.ClearTables();

                bool operationSuccesfull = true;

                // With the first flag set and the tree already refreshed, no refresh runs.
                // Otherwise it refreshes only when the main text differs from the text cached
                // after the last refresh or the document has unsaved changes. If neither holds,
                // the tree is kept and the run counts as a success.
                if (refreshTreeOnlyIfTreeNotRefreseh && TreeRefreshed(document))
                {
                    operationSuccesfull = true;
                }
                else if (documentTextAfterRefreshingTree != document.StoryRanges[WdStoryType.wdMainTextStory].Text || !document.Saved)                
                {
                    operationSuccesfull = RefreshTree(true, document, false, false, false, true, true);
                }

                if (operationSuccesfull)
                {
                    foreach (Word.Table table in document.Tables)
                    {
                        //UWAGA: po wczytaniu dokumentu XML dodawany jest parametr PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints, co
                        //skutkuje domyslnie niedopasowaniem tabeli do szerokości okna. Zabieg poniżej ma za zadanie uniknąć tego problemu
                        if (table.Columns.PreferredWidthType != WdPreferredWidthType.wdPreferredWidthPoints) table.AutoFitBehavior(Word.WdAutoFitBehavior.wdAutoFitFixed);

                        //SPLITTING TABLE SIGN CHECK START
                        bool containsSignInContentControlPartially = false;
                        // The table counts as holding a signature if any of its content controls
                        // resolves to an attribute symbol containing "podpis". Controls whose tag
                        // cannot be resolved are skipped.
                        List<ContentControl> contentControlsInTable = new List<ContentControl>();
                        try
                        {                                                        
                            if (table.Range.ContentControls.Count > 0)
                            {
                                contentControlsInTable = AddinBehaviour.Utils.GetContentControlsOfRange(document, table.Range);
                            }
                        }
                        catch { }

                        foreach (var contentControl in contentControlsInTable)
                        {
                            try
                            {
                                string symbolByTag = AddinBehaviour.Utils.GetAttributeSymbolByTag(contentControl.Tag, true);

                                if (symbolByTag != null && symbolByTag.ToLower().Contains("podpis"))
                                {
                                    containsSignInContentControlPartially = true;
                                    break;
                                }
                            }
                            catch { }
                        }
                        //SPLITTING TABLE SIGN CHECK END

                        Word.Paragraph paragraphOfFirstCell = table.Range.Paragraphs.First;
                        // A table is attached to the tree paragraph just before its first cell.
                        // Example: a first cell at paragraph 5 maps the tree index of paragraph 4.
                        // A table that starts the document is registered at index 0 with the
                        // first-table flag set.
                        int paragraphNr = AddinBehaviour.Utils.GetParagraphNr(document, paragraphOfFirstCell);

                        if (paragraphNr > 1)
                        {
                            int treeParagraphIndex = GetTreeParagraphNr(paragraphNr - 1, document);

                            Tree.WordMain.SetTable(treeParagraphIndex, table, false, containsSignInContentControlPartially);
                        }
                        else
                        {
                            Tree.WordMain.SetTable(0, table, true, containsSignInContentControlPartially);
                        }
                    }

                    // Attributes and page-break sections are read only after every table is
                    // registered.
                    attributes = GetAttributesOfDocument(document, true, getAttributeParahraphs);
                    sections = GetPageBreakSections(document);
                    return true;                    
                }
            }
            catch(Exception ex)
            {
                SetErrorText(false, "", ex);
            }

            return false;
        }

        #endregion

        #region export

        /// <summary>
        /// This overload always refreshes the tree when needed.
        /// </summary>
        internal string ExportToPdf(bool openFile, bool forceCreate, Word.Document doc, bool signing)
        {
            return ExportToPdf(openFile, forceCreate, doc, signing, true);
        }

        /// <summary>
        /// Returns the path of the PDF, or null on failure or when there is nothing to export. A
        /// protected document takes one of two paths. With forceCreate it is unprotected and
        /// rebuilt; otherwise the PDF stored in the zipx is opened, and only if it is absent is the
        /// PDF rebuilt and stored. Whenever this method unprotected the document, its finally block
        /// protects it again.
        /// </summary>
        internal string ExportToPdf(bool openFile, bool forceCreate, Word.Document doc, bool signing, bool refreshTree)
        {            
            LegislatorWord.Document.ZTP.ZTPReport.GetAsposeLicenses();
            bool unprotectWordDocument = false, storePdfInZipx = false;

            try
            {
                bool onlyDateChanged = false;

                bool onlyNrOrDateChanged = false;

                List<IDocGroupAttribute> attributes = new List<IDocGroupAttribute>();

                WdProtectionType protectionTypeBeforeSigning = doc.ProtectionType;

                bool updateFileName = true;

                LegislatorInfo info = LegislatorInfoControllerInstance.GetLegislatorInfo(doc);

                #region saving unprotected document

                // An unprotected document is saved first; if that save is refused, the method
                // returns null below.
                if (protectionTypeBeforeSigning == WdProtectionType.wdNoProtection)
                {
                    ShowWaitFormOnLoad("Przygotowanie do utworzenia dokumentu PDF");

                    onlyDateChanged = false;

                    onlyNrOrDateChanged = false;

                    attributes = GetAttributesOfDocument(doc);

                    updateFileName = LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(
                        doc, 
                        Tree?.WordMain?.Tree, 
                        ref onlyDateChanged, 
                        ref onlyNrOrDateChanged, 
                        attributes, 
                        false, 
                        AddFileToMruList(info)
                    );
                }
                else if (forceCreate)
                {
                    TryUnprotectWordDocument(doc);
                    unprotectWordDocument = true;
                }
                else
                {
                    VELVENEX.Editor.Plugins.Core.API.ILegislatorApiController controller = LegislatorInfoControllerInstance.ApiController;

                    var tempFile = System.IO.Path.Combine(LegislatorWord.Xml.XmlExportController.GetTempFolder(), LegislatorWord.Xml.XmlExportController.GenerateId() + ".pdf");

                    ShowWaitFormOnLoad("Pobieranie dokumentu PDF");

                    // When the zipx already holds a PDF, it is opened and returned at once,
                    // without touching protection or the tree.
                    if (controller.ExtractFileFromZipx(info.ZipxFilePath, AKT_PDF_FILE_NAME, tempFile))
                    {
                        ShowWaitFormOnLoad("Otwieranie dokumentu PDF");

                        Process.Start(tempFile);

                        HideWaitForm();

                        return tempFile;
                    }
                    // No stored PDF was found, so the PDF is rebuilt and added to the zipx
                    // afterwards.
                    TryUnprotectWordDocument(doc);
                    storePdfInZipx = true;
                    unprotectWordDocument = true;
                }
                #endregion

                if (!updateFileName) return null;

                #region TreeRefresh
                //refresh aktualnego drzewa
                if (refreshTree)
                {
                    // The refresh result replaces the flag. A failed refresh skips export, and the
                    // method returns null without an error.
                    if (documentTextAfterRefreshingTree != doc.StoryRanges[WdStoryType.wdMainTextStory].Text || !doc.Saved)                                          
                    {
                        refreshTree = RefreshTree(true, doc, false, false, false, true, true);                        
                    }
                }
                else
                {
                    refreshTree = true;
                }

                #endregion

                if (refreshTree) 
                {
                    #region create document
                    ShowWaitFormOnLoad("Przygotowanie dokumentu PDF");

                    // An empty or null list of PDF fragments also ends with a null result and no
                    // message.
                    List<ILegalActPdfFragmentInfo> files = _documentManager.GetFilesOfDocument(doc, Tree.WordMain.Tree, XmlDirectory);

                    if (files.IsNotNull() && files.Count > 0)
                    {
                        var exportPath = System.IO.Path.Combine(LegislatorWord.Xml.XmlExportController.GetTempFolder(), LegislatorWord.Xml.XmlExportController.GenerateId() + ".pdf");
                        Tree.WordMain.MergePdfFiles(doc, files, exportPath);
                        if (exportPath.FileExists())
                        {
                            if (signing)
                            {
                                VELVENEX.Editor.Plugins.Core.API.ILegislatorApiController controller = LegislatorInfoControllerInstance.ApiController;
                                if (controller.IsNotNull())
                                {
                                    VELVENEX.Editor.Plugins.Core.API.MarkInfo markInfo = controller.GetMarkInfo(info.ZipxFilePath);
                                    if (markInfo.IsNotNull())
                                    {
                                        HideWaitForm();
                                        // In signing mode the merged PDF gets a PAdES signature,
                                        // using the date from the zipx mark info. The wait form is
                                        // hidden first, and the step is skipped when there is no
                                        // controller or no mark info.
                                        controller.SignPdfPades(markInfo.FullTitle.Date, exportPath);
                                    }
                                }
                            }

                            if (storePdfInZipx)
                            {
                                VELVENEX.Editor.Plugins.Core.API.ILegislatorApiController controller = LegislatorInfoControllerInstance.ApiController;
                                if (controller.IsNotNull())
                                {
                                    // Only the rebuilt copy for a protected document is stored
                                    // here. Sign appends its own PDF itself.
                                    controller.AppendFileAs(info.ZipxFilePath, exportPath, AKT_PDF_FILE_NAME);
                                }
                            }

                            if (openFile)
                            {
                                ShowWaitFormOnLoad("Otwieranie dokumentu PDF");

                                Process.Start(exportPath);
                            }

                            return exportPath;
                        }
                        else
                        {
                            // A merge that leaves no file is raised as an error, so the catch
                            // reports it and null is returned.
                            throw new Exception("Brak pliku PDF");
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                HideWaitForm();
                SetErrorText(false, "Wystapił błąd podczas generowania podglądu PDF", ex);
            }
            finally
            {
                if (unprotectWordDocument)
                {
                    ProtectWordDocument(doc);
                }
                HideWaitForm();
            }
            return null;
        }
        #endregion

        #region xml

        /// <summary>
        /// For a read-only blocked document, the XML is taken from its zipx instead of being
        /// rebuilt. Otherwise the tree is prepared, reusing an already refreshed tree, and the XML
        /// is created. An unprotected document whose save is refused produces nothing.
        /// </summary>
        public void CreateXML(Word.Document document)
        {                                    
            try
            {
                ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");

                bool onlyDateChanged = false;

                bool onlyNrOrDateChanged = false;

                List<IDocGroupAttribute> attributes = new List<IDocGroupAttribute>();

                WdProtectionType protectionTypeBeforeSigning = document.ProtectionType;

                bool updateDocumentProperties = true;

                if (protectionTypeBeforeSigning == WdProtectionType.wdNoProtection)
                {
                    onlyDateChanged = false;

                    onlyNrOrDateChanged = false;

                    attributes = GetAttributesOfDocument(document);

                    updateDocumentProperties = LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(document, Tree?.WordMain?.Tree, ref onlyDateChanged, ref onlyNrOrDateChanged, attributes, false, null, false);
                }
                if (!updateDocumentProperties)
                {
                    return;
                }

                bool refreshTree = true;

                if (document.ProtectionType == WdProtectionType.wdAllowOnlyReading && Tree.WordMain.IsBlocked(document))
                {
                    refreshTree = false;
                    Tree.WordMain.GetXmlFromZipx(document, XmlDirectory);                    
                }

                if (refreshTree)
                {
                    ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");

                    attributes = new List<IDocGroupAttribute>();
                    List<IWordSection> sections;

                    if (PrepareTree(document, out attributes, out sections, true, true))
                    {
                        ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");

                        // MCreatingXML is set around the build and cleared again in the finally
                        // block, so an exception cannot leave it set.
                        MCreatingXML = true;

                        Tree.WordMain.CreateXML(XmlDirectory, attributes, sections, NonTableParagraphsCount, LegislatorInfoControllerInstance.GetLegislatorInfo(document), Tree.WordMain.FirstTable);

                        MCreatingXML = false;
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas tworzenia XML.", ex);                
            }
            finally
            {
                MCreatingXML = false;
                HideWaitForm();
            }
        }

        #endregion

        #region metadata

        public void ShowMetadataForm()
        {
            try
            {
                // The attributes are read from the active document at the moment the form opens.
                Tree.WordMain.ShowMetadataForm(GetAttributesOfDocument(activeDoc), activeDoc);
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas wyświetlania metadanych dokumentu.", ex);
            }
        }

        public void ShowAdditionalFiles(Word.Document doc)
        {
            Tree.WordMain.ShowZipxFiles(doc);
        }

        #endregion


        #region raport ZTP


        /// <summary>
        /// The creatingZTPReport flag is set only while the report is built, and the finally block
        /// clears it. The tree is always refreshed first. If the refresh fails, no report is made.
        /// </summary>
        public void ShowReportZTP(Word.Document doc, bool tableReport)
        {          

            try
            {                
                this.creatingZTPReport = true;

                if (RefreshTree(true, doc, false, false, false, true, true))
                {
                    string zftReportFileName = LegislatorWord.Document.ZTP.ZTPReport.CreateZTPReport(
                        Tree.WordMain.Tree, 
                        GetAttributesOfDocument(doc), 
                        doc.Name, 
                        tableReport
                    );

                    // A report file path, when returned, is opened through the shell with its
                    // associated program.
                    if (zftReportFileName.IsNotNull()) Process.Start(zftReportFileName);
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas tworzenia raportu:", ex);
            }
            finally
            {
                this.creatingZTPReport= false;
            }
        }

        /// <summary>
        /// Refreshes the tree, prepares the tables and attributes on the already refreshed tree,
        /// builds the act XML with the last flag false, and loads the result as an XElement. Any
        /// exception is reported with the same report error text.
        /// </summary>
        public void ShowReportZTP_Nadzor(Word.Document doc, bool tableReport)
        {
            try
            {
                if (RefreshTree(true, doc, false, false, false, true, true))
                {
                    #region parameters
                    List<IDocGroupAttribute> attributes = new List<IDocGroupAttribute>();
                    List<IWordSection> sections = new List<IWordSection>();
                    string xmlFilePath = "";
                    List<string> attachmentsIdList = new List<string>();
                    string formattingXmlfilePath = "";
                    #endregion                    
                    

                    if (PrepareTree(doc, out attributes, out sections, true, true))
                    {
                        ShowWaitFormOnLoad("Przygotowanie do tworzenia treści XML");

                        Tree.WordMain.CreateXML(
                            XmlDirectory, 
                            Tree.WordMain.Tree, 
                            attributes, 
                            sections, 
                            out xmlFilePath, 
                            out attachmentsIdList, 
                            NonTableParagraphsCount, 
                            LegislatorInfoControllerInstance.GetLegislatorInfo(doc), 
                            Tree.WordMain.FirstTable,
                            false, 
                            out formattingXmlfilePath);
                    }  

                    var rootEl = XElement.Load(xmlFilePath);
                }

            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas tworzenia raportu:", ex);
            }
        }
        #endregion
    }
}
