/*
 * Handles what happens around closing a Word document, saving agreement documents back into their
 * archive, exporting to the JALTAVEL .docx format, and entering and leaving redaction mode. On
 * close, the VSTO wrapper is recorded and its Shutdown event hooked; the lock file is removed, the
 * archive's edit file is finalised, and agreement changes may be saved. After Word finishes
 * closing, the Shutdown handler pushes the stored info through the API controller. Redaction work
 * unblocks the document and applies formatting once, marking this with a document variable.
 * Closing redaction work signs the document, sets the shared IsNeedToRefreshZipxInRedaction flag
 * that the close handler later reads, and closes without saving.
 */
using VELVENEX.Editor.Plugins.Core.API;
using Solmeren.Common;
using Solmeren.ImageSpliter;
using LegislatorWord.JALTAVEL;


using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using LegislatorWord.Common;
using LegislatorWord.Configuration;
using System.Xml.XPath;


using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Solmeren.Recognition.LegalBasis;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.AddIn.Behaviour;
using Utils = LegislatorWord.AddIn.Behaviour.Utils;
using LegislatorWord.AddIn.Services;
using LegislatorWord.AddIn.Services.RedactionMetric;
using System.Xml.Serialization;

namespace LegislatorWord.AddIn
{
    public sealed partial class ThisAddIn: IKeys
    {
        /// <summary>
        /// For each content control whose tag starts with "copy" in any letter case, stores the
        /// control's text in the template settings under the symbol derived from the tag. A null or
        /// empty templateID or a null collection does nothing, and any exception silently ends the
        /// loop for the remaining controls.
        /// </summary>
        private static void SaveAttributes(string templateID, Microsoft.Office.Interop.Word.ContentControls cControls)
        {
            try
            {
                if (!(templateID == null || templateID.Length == 0)
                    && cControls != null)
                {
                    foreach (Microsoft.Office.Interop.Word.ContentControl cControl in cControls)
                    {
                        if (cControl.Tag != null
                            && cControl.Tag.ToLower().StartsWith("copy"))
                        {
                            string symbol = cControl.Tag;
                            symbol = Utils.GetAttributeSymbolByTag(symbol, false);

                            bool isDefaultValue = false;
                            try
                            {
                                // The comparison ignores case, so a placeholder "Name" with text
                                // "name" counts as default. If reading the placeholder throws, the
                                // flag stays false and the text is saved as entered.
                                isDefaultValue = cControl.PlaceholderText.Value.ToLower() == cControl.Range.Text.ToLower();
                            }
                            catch { }
                            // An empty string is stored for a control that still shows its
                            // placeholder, so the placeholder is not saved as a value.
                            LegislatorWord.Document.UserSettings.SettingsFile.SaveTemplateSettings(templateID, symbol, isDefaultValue ? "" : cControl.Range.Text);
                        }
                    }
                }
            }
            catch { }
        }

        //===========================================================================
        private void app_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document Doc, ref bool Cancel)
        {
            {
                try
                {
                    // The Shutdown handler later finds the recorded entry in ClosedDocuments by
                    // comparing against this same VSTO object, so the subscription and the record
                    // are made together.
                    Microsoft.Office.Tools.Word.Document doc = Globals.Factory.GetVstoObject(Doc);
                    if (doc.IsNotNull())
                    {
                        doc.Shutdown += vstoDocument_Shutdown;
                        AddToClosedDocuments(Doc, doc, LegislatorInfoControllerInstance);
                    }
                }
                catch { }

                // These steps run whether or not the VSTO step above failed, but only when a tree
                // with its WordMain is loaded.
                if (Tree != null && Tree.WordMain != null && Doc != null)
                {
                    Tree.WordMain.RemoveLockFile(Doc);
                    // The flag is set to true by CloseRedactionWork after a successful sign;
                    // otherwise the edit file is only closed.
                    UpdateRedactionEditFile(Doc, IsNeedToRefreshZipxInRedaction);
                    app_DocumentBeforeClose_SaveAgreementChanges(Doc);// umowy
                }
            }
        }

        /// <summary>
        /// Runs after the VSTO document has shut down, using the entry recorded by
        /// app_DocumentBeforeClose; every exception is swallowed.
        /// </summary>
        private void vstoDocument_Shutdown(object sender, EventArgs e)
        {
            try
            {
                var document = sender as Microsoft.Office.Tools.Word.Document;
                if (document.IsNotNull() && ClosedDocuments.IsNotNull())
                {
                    var closedDocumentInfo = ClosedDocuments.Where(x => x.ThisDocument == document).FirstOrDefault();
                    // Nothing is sent unless both the command-line file and the archive file still
                    // exist on disk.
                    if (closedDocumentInfo.IsNotNull() && closedDocumentInfo.Info.CommandLineFilePath.FileExists() && closedDocumentInfo.Info.ZipxFilePath.FileExists())
                    {
                        // The path is held aside and blanked in the stored info, so
                        // SetLegislatorInfo and OnWordDocumentSave both see an empty command-line
                        // path. The held path is then passed to SaveCommandLineFilePath together
                        // with the archive path.
                        string tempCommandLineFilePath = closedDocumentInfo.Info.CommandLineFilePath;
                        closedDocumentInfo.Info.CommandLineFilePath = string.Empty;
                        LegislatorInfoControllerInstance.SetLegislatorInfo(closedDocumentInfo.FullName, closedDocumentInfo.Info);
                        LegislatorInfoControllerInstance.ApiController.OnWordDocumentSave(closedDocumentInfo.Info, null, false);
                        LegislatorInfoControllerInstance.ApiController.SaveCommandLineFilePath(tempCommandLineFilePath, closedDocumentInfo.Info.ZipxFilePath, true);
                    }
                }
            }
            catch { }
        }

        //===========================================================================

        private void app_DocumentBeforeClose_SaveAgreementChanges(Microsoft.Office.Interop.Word.Document Doc)
        {
            // Set only once the user has agreed to save, so the catch block can tell a failed save
            // from a failed check.
            bool saving = false;
            try
            {
                //sprawdzić czy umowa
                if (Tree.WordMain.DocumentType.Symbol == "POROZUMIENIE" && Doc.ProtectionType == Microsoft.Office.Interop.Word.WdProtectionType.wdNoProtection)
                {
                    // Reached only for documents whose type symbol is POROZUMIENIE and that carry
                    // no Word protection.
                    var info = LegislatorInfoControllerInstance.GetLegislatorInfo(Doc);
                    // The question is asked only when the archive file exists; declining skips the
                    // whole save.
                    if (info.ZipxFilePath.FileExists() && SetQuestionText("Czy zapisać zmiany w pliku XML, tak aby możliwa była jego dalsza edycja w programie Legislator?"))
                    {
                        saving = true;
                        List<IWordSection> tableTree = new List<IWordSection>();
                        List<IDocGroupAttribute> documentAttributes = new List<IDocGroupAttribute>();
                        // This generated name is overwritten, because CreateXML returns the real
                        // path through its out parameter.
                        string xmlFilePath = Path.Combine(XmlDirectory, string.Empty.GenerateId() + ".xml");
                        List<string> attFiles = new List<string>();

                        var legislatorController = LegislatorInfoControllerInstance.ApiController;
                        string formattingSettings = null;

                        // Przygotować drzewo (z załącznikami)
                        PrepareTree(Doc, out documentAttributes, out tableTree, true, true);
                        
                        //Zapisac do XML.zipx
                        if (Tree.WordMain.CreateXML(XmlDirectory, Tree.WordMain.Tree, documentAttributes, tableTree, out xmlFilePath, out attFiles, Doc.Paragraphs.Count, info, Tree.WordMain.FirstTable, true, out formattingSettings) != null)
                        {
                            // A non-null result from CreateXML means the XML file exists at
                            // xmlFilePath. Its root gets the attribute finalny="tak" before it
                            // goes into the archive.
                            XElement xml = XElement.Load(xmlFilePath);
                            xml.Add(new XAttribute("finalny", "tak"));
                            xml.Save(xmlFilePath);


                            // Attachments already in the archive are cleared first. Then the new
                            // XML and the attachment files produced by CreateXML are appended.
                            legislatorController.ClearAttachments(info.ZipxFilePath);
                            legislatorController.AppendFiles(info.ZipxFilePath, xmlFilePath, attFiles.ToArray());
                            // formattingSettings comes from CreateXML's out parameter.
                            SaveFormattingXml(formattingSettings);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only a failed save the user asked for is reported; a failed check is not.
                if (saving)
                    SetErrorText(false, "Wystąpił błąd podczas zapisywania zmian porozumienia. " + e.Message, e);
            }
            finally
            {
                // The wait form is hidden even when the user declines or an exception is
                // caught.
                HideWaitForm();
            }
        }

        //===========================================================================
        internal void ExportToJALTAVEL(Microsoft.Office.Interop.Word.Document Doc)
        {
            try
            {
                if (Environment.UserName == "user.first" || Environment.UserName == "user.second")
                {
                    StartRedactionWork(Doc);
                    return;
                }

                // The wait form is hidden in finally. CreateJaltavelDocumentAndSaveAs also hides
                // it before its save dialog.
                ShowWaitFormOnLoad("Eksportowanie dokumentu do formatu JALTAVEL");

                // A protected document first tries the JALTAVEL file already stored in the archive; an
                // unprotected one is always exported anew from the tree.
                if (Doc.ProtectionType != WdProtectionType.wdNoProtection)
                {
                    SaveJaltavelDocumentAs(Doc);
                }
                else
                {
                    CreateJaltavelDocumentAndSaveAs(Doc);
                }  
            }
            catch (Exception e)
            {
                // Any exception from either export path ends here and is reported together with
                // its message.
                SetErrorText(false, "Wystąpił wyjątek przy eksportowaniu dokuemntu. " + e.Message, e);
            }
            finally
            {
                HideWaitForm();
            }
        }

        /// <summary>
        /// There are three outcomes. If the archive holds a stored JALTAVEL file, that file is
        /// extracted to the chosen path. If there is no archive, or the archive lacks that file, a
        /// new document is built from the tree.
        /// </summary>
        private void SaveJaltavelDocumentAs(Microsoft.Office.Interop.Word.Document Doc) 
        {
            var info = LegislatorInfoControllerInstance.GetLegislatorInfo(Doc);
            if (info.ZipxFilePath.FileExists()) 
            {        
                 var legislatorController =  LegislatorInfoControllerInstance.ApiController;
                // When the archive has no stored JALTAVEL file, the export falls back to building a new
                // one.
                if (legislatorController.FileExistsInArchive(info.ZipxFilePath, AKT_JALTAVEL_FILE_NAME))
                {
                    // If the user cancels this dialog, nothing is saved and no new export is
                    // built.
                    using (SaveFileDialog saveDialog = new SaveFileDialog())
                    {
                        saveDialog.Filter = "Dokument programu Word (*.docx)|*.docx";
                        saveDialog.DefaultExt = "*.docx" ;
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The stored JALTAVEL file is copied out of the archive as-is to the
                            // path the user chose.
                            legislatorController.ExtractFileFromZipx(info.ZipxFilePath,AKT_JALTAVEL_FILE_NAME, saveDialog.FileName);
                            SetMessageText("Zakończono zapisywanie dokumentu");
                        }
                    }
                }
                else
                {
                    CreateJaltavelDocumentAndSaveAs(Doc);
                    return;
                }
            }
            else
            {
                CreateJaltavelDocumentAndSaveAs(Doc);
            }
        }

        /// <summary>
        /// Does nothing unless the tree, its WordMain and the document are present. A null result
        /// from ExportDocument also ends quietly, without any dialog.
        /// </summary>
        private void CreateJaltavelDocumentAndSaveAs(Microsoft.Office.Interop.Word.Document Doc)
        {
            if (Tree.IsNotNull() && Tree.WordMain.IsNotNull() && Doc.IsNotNull())
            {
                string documentType = Tree.WordMain.DocumentType.Name;
                var jaltavelExportService = new JaltavelExportService();
                var jaltavelDocument = jaltavelExportService.ExportDocument(Tree.WordMain.Tree, Doc, documentType);
                if (jaltavelDocument != null)
                {
                    // The wait form is hidden before the modal save dialog opens.
                    HideWaitForm();

                    using (SaveFileDialog saveDialog = new SaveFileDialog())
                    {
                        saveDialog.Filter = "Dokument programu Word (*.docx)|*.docx";
                        saveDialog.DefaultExt = "*.docx";
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            object missing = Missing.Value;
                            // wdFormatXMLDocument writes the .docx format chosen in the filter.
                            // The false argument is LockComments, and every other option is left
                            // at Word's default.
                            jaltavelDocument.SaveAs2(saveDialog.FileName, WdSaveFormat.wdFormatXMLDocument
                                 , false, Missing.Value, Missing.Value, Missing.Value
                                 , Missing.Value, Missing.Value, Missing.Value, Missing.Value
                                 , Missing.Value, Missing.Value, Missing.Value, Missing.Value
                                 , Missing.Value, Missing.Value);
                            // The exported document is closed only after a successful save, with
                            // the close options left at their defaults.
                            jaltavelDocument.Close(ref missing, ref missing, ref missing);
                            SetMessageText("Zakończono zapisywanie dokumentu");
                        }
                    }
                }
            }
        }
        
        //=== Funkcja do testowania szukania sygnatur w tekście ===
        private void Sygnatury(string p)
        {
            var service = new RecognitionController(null);
            var result = service.GetLegalBasisWithDerogations(p);
        }

        /// <summary>
        /// Unprotected documents skip the unblocking step. Formatting is applied at most once per
        /// document, because the variable checked here is stored in the document itself.
        /// </summary>
        public void StartRedactionWork(Microsoft.Office.Interop.Word.Document document) 
        {
            try
            { 
                if (DocumentProtected)
                {
                                
                    UnBlock(false);
                }
                if (!IsRedactionFormatingApplied(document))
                {
                    // The marker is added only after formatting succeeds. If
                    // ApplayRedactionFormating throws, the next call tries the formatting again.
                    ApplayRedactionFormating(document);
                    SetRedactionFormatingApplied(document);
                   
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "Wystąpił błąd podczas odblokowywania dokumentu.", ex);
            }
        }

        /// <summary>
        /// The metric replacement runs first, using the model read from the settings XML and the
        /// current Tree. Then come the first paragraph, the page margins, and the spacing of metric
        /// paragraphs.
        /// </summary>
        private void ApplayRedactionFormating(Microsoft.Office.Interop.Word.Document document)
        {
            var xmlExtracterService = new RedactionSettingsXmlFileExtracterService(LegislatorInfoControllerInstance);
            var redactionMetricModel = xmlExtracterService.GetRedactionMetric(document);
            var metricReplacer = new RedactionMetricReplacer();
            metricReplacer. ChangeMetricForDocumentsWitHeaderAndEagel(document, Tree,redactionMetricModel);
            var formattingService = new Services.RedactionFormatingModeService();
            formattingService.SetFirstParagraphForRedactionMode(document);
            formattingService.SetPageMarginForRedaction(document);
            formattingService.SetSpacesForMetricsParagraphs(document);
        }

        /// <summary>
        /// Scans every document variable and returns true at the first one whose name matches; a
        /// null document gives false.
        /// </summary>
        public bool IsRedactionFormatingApplied(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc.IsNotNull())
            {
                foreach (var variable in doc.Variables)
                {
                    if ((variable as Microsoft.Office.Interop.Word.Variable).Name == RedactionVariableName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        private void SetRedactionFormatingApplied(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc.IsNotNull() && !IsRedactionFormatingApplied(doc))
            {
                // Only the variable's presence marks the state, so it is added with a name and no
                // value; the check above stops a second call from adding it again.
                doc.Variables.Add(RedactionVariableName);
                
            }
        }

        /// <summary>
        /// Signs the document and, on success, refreshes the archive's edit file. It then detaches
        /// the side task pane and closes the document without saving.
        /// </summary>
        public void CloseRedactionWork(Microsoft.Office.Interop.Word.Document activeDoc)
        {
            var result = Sign(false,true, activeDoc);
            if (result)
            {
                // The field is not reset here, so it stays true for later app_DocumentBeforeClose
                // calls, which then also take the refresh path.
                IsNeedToRefreshZipxInRedaction = result;
                UpdateRedactionEditFile(activeDoc, IsNeedToRefreshZipxInRedaction);
            }
            // The three objects are passed to Close as SaveChanges (do not save), OriginalFormat
            // (keep the document's format) and RouteDocument (false).
            object missing = WdOriginalFormat.wdOriginalDocumentFormat;
            object noSaveChanges = false;
            object doNotSaveChanges = WdSaveOptions.wdDoNotSaveChanges;

            // odpinanie bocznego panelu od dokumentu
            try
            {
                // If finding or removing the pane throws, the Close call below is skipped as well,
                // because both steps share one catch.
                var currentTaskPane = Utils.GetTaskPaneFromAttachedToDocument(CustomTaskPanes, activeDoc);
                if (currentTaskPane != null)
                {
                    CustomTaskPanes.Remove(currentTaskPane);
                }

                activeDoc.Close(ref doNotSaveChanges, ref missing, ref noSaveChanges);
            }
            catch { }
        }

        /// <summary>
        /// The edit file's path is the archive path with "e" appended, so "akt.zipx" gives
        /// "akt.zipxe". Nothing happens when there is no info or no such file.
        /// </summary>
        private void UpdateRedactionEditFile(Microsoft.Office.Interop.Word.Document Doc, Boolean refreshZipxInRedaction)
        {
            var info = LegislatorInfoControllerInstance.GetLegislatorInfo(Doc);
            if (info != null)
            {
                string editFile = $"{info.ZipxFilePath}e";
                if (File.Exists(editFile))
                {
                    // True finishes the editing session and refreshes the archive in redaction;
                    // false only closes the editor's file.
                    if (refreshZipxInRedaction)
                    {
                        LegislatorInfoControllerInstance.SaveZipxEditiorFinishAndRefreshInRedaction(editFile);
                    }
                    else
                    {
                        LegislatorInfoControllerInstance.SaveZipxEditiorOnlyClose(editFile);
                    }
                }
            }
        }

    }
}
