/*
 * Serves as the COM callback target for the add-in's custom ribbon. Office calls GetLabel,
 * GetVisible, GetImage, GetContent and GetPressed to draw each control by its id, and calls
 * OnAction or OnCheckBoxAction when the user clicks one. Nearly every action is passed on to
 * Globals.ThisAddIn with the active document. Visibility comes from protected flags that
 * InvalidateAll recomputes from ribbonEnabled, isTemplate and the document's live protection
 * state. The usual order is a document change or tree event, then IsLegislatorDocument, then
 * InvalidateAll, then ribbon.Invalidate, after which Office queries every get callback again. The
 * ribbon field must be set before InvalidateAll first runs, because that method dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Office = Microsoft.Office.Core;
using System.Drawing;
using System.Diagnostics;
using Microsoft.Office.Interop.Word;
using LegislatorWord.Configuration;
using LegislatorWord.Templates;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.DocTree;
using LegislatorWord.AddIn;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Xml;
using LegislatorWord.LegalActs;
using LegislatorWord.AddIn.Properties;
using CommonShared;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// ComVisible lets Office reach these public callbacks through COM by the method names written
    /// in the ribbon XML. Renaming or changing the signature of GetLabel, GetVisible, OnAction and
    /// the others breaks that binding without a compile error.
    /// </summary>
    [ComVisible(true)]
    public class LegislatorRibbonBase
    {
        // Store Ribbon object.
        protected Office.IRibbonUI ribbon;
        /// <summary>
        /// Set only by IsLegislatorDocument from LegislatorInfo.IsTemplate. InvalidateAll reads it
        /// to decide whether the template tab is shown.
        /// </summary>
        private bool isTemplate = false;
        /// <summary>
        /// Holds the cached answer of IsWord2013. It stays null until the first call, so the
        /// executable's version is read only once.
        /// </summary>
        private bool? m_IsWord2013;
        /// <summary>
        /// Backing cache for IsFreeVersion. After the first query the stored value is reused for
        /// the life of this object.
        /// </summary>
        private bool? m_IsFreeVersion;
        /// <summary>
        /// GetVisible reads this and the following visibility flags, and InvalidateAll rewrites
        /// them. They are protected so a derived ribbon class can see or preset them.
        /// </summary>
        protected bool m_GroupDocumentFormattingVisible;
        protected bool m_GroupActionsVisible;
        protected bool m_GroupLevelsVisible;
        protected bool m_TabMagicUnitsVisible;
        protected bool m_TabFormattingVisible;
        protected bool m_TabMagicDocumentVisible;
        /// <summary>
        /// Not recomputed by InvalidateAll. Only OnCheckBoxAction changes it, and it decides the
        /// label of the ZTP pane toggle.
        /// </summary>
        protected bool m_ZtpVisible;
        protected bool m_TemplateEditVisible;
        /// <summary>
        /// Starts true, so until the first document-change pass the Legislator tabs count as
        /// enabled. IsLegislatorDocument sets it false when the active document has no
        /// LegislatorInfo.
        /// </summary>
        private bool ribbonEnabled = true;
        /// <summary>
        /// Starts true and InvalidateAll then sets it to the opposite of ribbonEnabled. As a
        /// result, Word's standard tabs and groups are hidden on Legislator documents and shown on
        /// any other document.
        /// </summary>
        protected bool m_TabHomeVisible = true;


        /// <summary>
        /// Asks the API controller once and caches the result. Later calls return the cached answer
        /// even if the controller would now reply differently.
        /// </summary>
        public bool IsFreeVersion { get { if (!m_IsFreeVersion.HasValue) m_IsFreeVersion = LegislatorInfoController.ApiController.IsFreeVersion(); return m_IsFreeVersion.Value; } }
        /// <summary>
        /// Refreshed in IsLegislatorDocument from the document's LegislatorInfo. It is reset to
        /// false when the document has no such info.
        /// </summary>
        private bool m_IsZipxContainRedactionFile;

        public bool IsZipxContainRedactionFile
        {
            get { return m_IsZipxContainRedactionFile; }
        }

        /// <summary>
        /// Returns Word's active document, or null if reading ActiveDocument throws, which Word
        /// does when no document is open. Most action handlers pass this value straight to the
        /// add-in without a null check.
        /// </summary>
        protected Microsoft.Office.Interop.Word.Document Document
        {
            get
            {
                try
                {
                    return Globals.ThisAddIn.Application.ActiveDocument;
                }
                catch { }
                return null;
            }
        }

        /// <summary>
        /// Not a pure read. In the free version, an unprotected document is protected through
        /// WordMain.ProtectWordDocument before the check, so every label, image or visibility query
        /// that reads this property also enforces protection. Any protection type counts as
        /// blocked. Any exception yields false.
        /// </summary>
        protected  bool IsBlocked
        {
            get
            {
                try
                {
                    if (IsFreeVersion && Globals.ThisAddIn.Application.ActiveDocument.ProtectionType == WdProtectionType.wdNoProtection)
                        Globals.ThisAddIn.Tree.WordMain.ProtectWordDocument(Globals.ThisAddIn.Application.ActiveDocument);
                    return Globals.ThisAddIn.Application.ActiveDocument.ProtectionType != WdProtectionType.wdNoProtection;
                }
                catch { }
                return false;
            }
        }
        /// <summary>
        /// Has no side effect, unlike IsBlocked. It is also not the plain negation of IsBlocked,
        /// because both properties return false when Word throws.
        /// </summary>
        protected bool IsUnprotected
        {
            get
            {
                try
                {
                    return Globals.ThisAddIn.Application.ActiveDocument.ProtectionType == WdProtectionType.wdNoProtection;
                }
                catch { }
                return false;
            }
        }
        /// <summary>
        /// Reads the add-in's flag for a fully signed document.
        /// </summary>
        protected bool IsSigned
        {
            get
            {
                return Globals.ThisAddIn.DocumentSigned;
            }
        }
        /// <summary>
        /// Reads the add-in's flag for a document signed without number and date. Several
        /// GetVisible cases treat it together with IsSigned.
        /// </summary>
        protected bool IsPartialSigned
        {
            get
            {
                return Globals.ThisAddIn.DocumentWithoutNrDateSigned;
            }
        }

        /// <summary>
        /// Office calls this for each control whose XML declares getLabel. Tab captions are
        /// uppercased when the host's major version is 15. The ZTP and lock captions follow the
        /// current state. Any other id gets an empty string.
        /// </summary>
        public string GetLabel(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "TabFormatting":
                    if (IsWord2013())
                        return "FORMATOWANIE";
                    else
                        return "Formatowanie";
                case "TabMagicUnits":
                    if (IsWord2013())
                        return "JEDNOSTKI";
                    else
                        return "Jednostki";
                case "TabMagicDocument":
                    if (!IsWord2013())
                        return "Dokument";
                    else return "DOKUMENT";
                // The caption follows m_ZtpVisible, so it flips only after OnCheckBoxAction
                // handles the toggle and calls InvalidateAll.
                case "btnShowOrHideControlPane":
                    if (m_ZtpVisible)
                        return "Ukryj kontrolę błędów ZTP";
                    else
                        return "Wyświetl kontrolę błędów ZTP";
                // Because this reads IsBlocked, a free-version document gets protected here, and
                // the caption then offers unlocking.
                case "btnLockDocument":
                    if (IsBlocked)
                        return "Odblokuj dokument";
                    else
                        return "Zablokuj dokument";
                case "TabMagicTemplates":
                    if (IsWord2013())
                        return "SZABLONY";
                    else
                        return "Szablony";

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Office calls this for every control with getVisible. Most answers come from the flags
        /// set in InvalidateAll. Signature, lock and redaction controls are evaluated live from the
        /// protection and signature state. Any id not listed falls to the default and is hidden.
        /// </summary>
        public bool GetVisible(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "GroupDocumentFormatting":
                    return m_GroupDocumentFormattingVisible;
                case "GroupActions":
                    return m_GroupActionsVisible;
                case "GroupLevels":
                    return m_GroupLevelsVisible;
                case "TabMagicUnits":
                    return m_TabMagicUnitsVisible;
                case "TabFormatting":
                    return m_TabFormattingVisible;
                case "GroupReferences":
                    return m_TabFormattingVisible;
                case "GroupUnitAttachments":
                    return m_TabFormattingVisible;
                // Insert stays visible on non-Legislator documents through m_TabHomeVisible. On
                // Legislator documents it follows the formatting tab, which needs an enabled
                // ribbon and an unprotected document.
                case "TabInsert":
                    if (m_TabHomeVisible) return true;
                    return m_TabFormattingVisible;
                case "TabMagicDocument":
                    return m_TabMagicDocumentVisible;
                // These groups and tabs follow m_TabHomeVisible alone, so they are hidden whenever
                // the ribbon is enabled for a Legislator document.
                case "GroupInsertBarcode":
                case "GroupInsertText":
                case "GroupHeaderFooter":
                case "GroupOfficeExtension":
                case "GroupMedia":
                case "TabWordDesign":
                case "GroupArrange":
                case "TabReferences":
                case "TabMailings":
                case "TabDeveloper":
                case "TabHome":
                    return m_TabHomeVisible;
                case "TabReviewWord":
                case "TabPageLayoutWord":
                case "TabView":
                    if (m_TabHomeVisible) return true; return m_TabFormattingVisible;
                // Hidden in the free version, whatever the document state.
                case "GroupView":
                case "btnExportDOCX":
                case "btnExportJALTAVEL":
                case "btnCreateTemplate":
                case "GroupMetadata":
                    return !IsFreeVersion;
                // Shown only when the document is unprotected and the current tree reports
                // attachments. A null tree, a protected document or any exception hides the group.
                case "GroupAttachments":
                                    try
                                     {
                                        if (!IsBlocked)
                                        {
                                                ILTreeView tree = Globals.ThisAddIn.GetTree();
                                                if (tree.IsNotNull())
                                                return tree.HasAttachments();
               
                                        }
                                       }
                                        catch { }
                                        return false;
                case "btnTechnicalDocumentOptions":
                    // The document options button needs an unprotected document that carries no
                    // full or partial signature.
                    return (!IsBlocked && !IsSigned && !IsPartialSigned);
                case "btnRemoveSignatures":
                case "btnSignaturesInfo":
                case "btnVerifySignatures":
                    // The signature inspection and removal buttons appear as soon as either kind
                    // of signature exists.
                    return IsSigned || IsPartialSigned;
                case "btnSignDocumentWithoutNumberAndDate":
                    return !IsSigned;
                case "TabMagicTemplates":
                    return m_TemplateEditVisible;
                case "btnLockDocumentSeparator":
                case "btnLockDocument":
                    // The lock button and its separator disappear once any signature is present,
                    // so a signed document cannot be toggled here.
                    return (!IsSigned && !IsPartialSigned);
                case "ControlProperties":
                case "btnAttributesNadzor":
                case "btnXMLNadzor":
                case "btnZTPReportNadzor":
                case "DesignMode":
                    // These diagnostic controls appear only when the Windows user name,
                    // lowercased, equals one of two fixed account names. For every other user they
                    // are hidden.
                    return Environment.UserName.ToLower() == "developer.one" || Environment.UserName.ToLower() == "developer.two";

                case "btnTechnicalWordML":
                    // Shown for a single fixed account name, compared in lowercase.
                    return Environment.UserName.ToLower() == "developer.three";
                case "RedactionSettingsGroup":
                    return IsZipxContainRedactionFile;
                case "btnCloseRedactionWork":
                    return IsUnprotected;
                case "btnStartRedactionWork":
                    // Start is offered when redaction formatting is not yet applied, or when the
                    // document is protected even if formatting is applied.
                    return !Globals.ThisAddIn.IsRedactionFormatingApplied(Document) || IsBlocked;
                case "GroupSignatures":
                    // Signatures and the redaction settings group are mutually exclusive, because
                    // both read IsZipxContainRedactionFile with opposite sense.
                    return !IsZipxContainRedactionFile;
                case "btnRenumerateUnits":
                    // The three renumbering controls are hidden for Geopolis documents that the
                    // add-in reports as published.
                    return !Globals.ThisAddIn.GeoPublishedDocument(Document);
                case "btnRenumerateUnit":
                    return !Globals.ThisAddIn.GeoPublishedDocument(Document);
                case "chkAutorenumbering":
                    return !Globals.ThisAddIn.GeoPublishedDocument(Document);
                case "GeopolisGroup":
                    return Globals.ThisAddIn.IsGeopolisDocument(Document);
                case "btnAdditionalFiles":
                    return true;
                case "btnZTPReport":
                    return true;
                case "AttributesGroup":
                    return !IsBlocked && !IsSigned && !IsPartialSigned;
                case "OtherOptions":
                    return !IsBlocked && !IsSigned && !IsPartialSigned;
                default:
                    // Any control id not listed above stays hidden, so a new control using
                    // getVisible needs its own case.
                    return false;
            }
        }

        /// <summary>
        /// Dispatches a button click by control id. Handlers that change protection, signatures or
        /// template state call InvalidateAll afterwards, because visibility and captions depend on
        /// IsBlocked, IsSigned and IsPartialSigned. Dynamic attribute buttons built by GetContent
        /// have no case of their own and are handled in the default branch.
        /// </summary>
        public void OnAction(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "btnSetFormatting":
                    SetFormatting(false);
                    break;
                case "btnSetFormattingFromCursor":
                    SetFormatting(true);
                    break;
                case "btnFormatUnits":
                    SetUnitsFormatting();
                    break;
                case "btnRemoveOrphans":
                    RemoveOrphans();
                    break;
                case "btnParagraphSymbolLeft":
                    Globals.ThisAddIn.FormatUnits(Document, false);
                    break;
                case "btnParagraphSymbolCenter":
                    Globals.ThisAddIn.FormatUnits(Document, true);
                    break;
                case "btnRemoveEmptyLines":
                    Globals.ThisAddIn.RemoveEmptyParagraphs(Document, true);
                    break;
                case "btnShowFormattingForm":
                    Globals.ThisAddIn.ShowFormattingForm();
                    break;
                case "btnInsertNewParagraphUnit":
                    // Types the paragraph sign at the current selection, replacing any selected
                    // text as Word's TypeText does.
                    Globals.ThisAddIn.Application.Selection.TypeText("§");
                    break;
                case "btnRenumerateUnits":
                    Globals.ThisAddIn.RenumberTree(Document);
                    break;
                case "btnRenumerateUnit":
                    Globals.ThisAddIn.RenumberNodesOfSelectedParagraphOrArticle();
                    break;
                case "btnMergeAllUnits":
                    Globals.ThisAddIn.MergeAllUnits(true);
                    break;
                case "btnLevelUp":
                    Globals.ThisAddIn.LevelUpPressed();
                    break;
                case "btnLevelDown":
                    Globals.ThisAddIn.LevelDownPressed();
                    break;
                case "btnAddUnit_Part":
                case "btnAddUnit_Book":
                case "btnAddUnit_Title":
                case "btnAddUnit_Chapter":
                case "btnAddUnit_Section":
                case "btnAddUnit_SubSection":
                case "btnInsertJustification":
                    // The unit kind comes from the control's tag in the ribbon XML, not from its
                    // id, so every id in this group must carry the right tag.
                    Globals.ThisAddIn.CreateNewUnit(control.Tag);
                    break;
                case "UnitsChange_Article":
                case "UnitsChange_Paragraph":
                case "UnitsChange_UpperLetter":
                case "UnitsChange_RomanNumber":
                case "UnitsChange_SubParagraph":
                case "UnitsChange_Point":
                case "UnitsChange_Letter":
                case "UnitsChange_Dash":
                case "UnitsChange_Subtitle":
                case "UnitsChange_SubNumbering":
                    // Same tag-driven dispatch as the add-unit buttons. The three SubNumbering
                    // cases below do exactly the same call.
                    Globals.ThisAddIn.ChangeUnit(control.Tag);
                    break;
                case "UnitsChange_SubNumbering_Point":
                    Globals.ThisAddIn.ChangeUnit(control.Tag);
                    break;
                case "UnitsChange_SubNumbering_Letter":
                    Globals.ThisAddIn.ChangeUnit(control.Tag);
                    break;
                case "UnitsChange_SubNumbering_Dash":
                    Globals.ThisAddIn.ChangeUnit(control.Tag);
                    break;
                case "btnInsertSignature":
                    Globals.ThisAddIn.AddNewSignature(true ,true);
                    break;
                case "btnInsertStandardSignature":
                    Globals.ThisAddIn.AddNewSignature(false,true);
                    break;
                case "btnDocumentMetadata":
                    Globals.ThisAddIn.ShowMetadataForm();
                    break;
                case "btnAdditionalFiles":
                    Globals.ThisAddIn.ShowAdditionalFiles(Document);
                    break;
                case "btnViewPDF":
                    Globals.ThisAddIn.ExportToPdf(true, false,Document, false);
                    break;
                case "btnTechnicalPDF":
                // Both technical buttons run XML creation. The separate PDF-from-XML action sits
                // under btnTechnicalPDF2.
                case "btnTechnicalXml":
                    Globals.ThisAddIn.CreateXML(Document);
                    break;
                case "btnTechnicalPDF2":
                    Globals.ThisAddIn.CreatePdfFromXml(Document, true);
                    break;
                case "btnTechnicalDocumentOptions":
                    Globals.ThisAddIn.EditDocumentOptionsData(Document);
                    break;
                case "btnCreateTemplate":
                  Globals.ThisAddIn.CreateTemplate(Document);
                 
                    break;
                case "btnExportJALTAVEL":
                    Globals.ThisAddIn.ExportToJALTAVEL(Document);
                    break;
                case "btnExportDOCX":
                    Globals.ThisAddIn.ExportToDocx(Document);
                    break;
                case "btnUpdateAttachmentHeaders":
                    Globals.ThisAddIn.SetNrAndDateInAttachments(Document);
                    break;
                case "btnFormatAttachments" :
                    // An empty list is passed as the set of tree elements.
                    Globals.ThisAddIn.FormatAttachments(Document, new List<DocTree.ITreeElem<IDocumentElement>>());
                    break ;
                case "btnLockDocument":
                    // When the document is unprotected, Sign is called with the second flag set.
                    // Otherwise the document is unlocked, except in the free version. Since
                    // IsBlocked protects a free-version document before answering, a free-version
                    // click always reaches the error message branch.
                    if (!IsBlocked)
                    {
                        Globals.ThisAddIn.Sign(false, true, Document);
                    }
                    else
                    {
                        if (this.IsFreeVersion)
                            Globals.ThisAddIn.SetErrorText(false, true, "Legislator Magic uruchomiono w trybie Przeglądarki Aktów Prawnych. Edycja dokumentu nie jest możliwa!", null);
                        else
                        {
                            Globals.ThisAddIn.UnBlock(true);
                        }
                    }
                    // Refresh runs whatever the branch, so the lock caption, image and the
                    // dependent groups follow the new protection state.
                    InvalidateAll();
                    break;
                case "btnSignDocument":
                    // The first flag of Sign is false here and true for the variant without number
                    // and date. Both then refresh the ribbon, because signature visibility rules
                    // change.
                    Globals.ThisAddIn.Sign(false, false, Document);
                    InvalidateAll();
                    break;
                case "btnSignDocumentWithoutNumberAndDate":
                    Globals.ThisAddIn.Sign(true, false,  Document);
                    InvalidateAll();
                    break;
                case "btnVerifySignatures":
                    Globals.ThisAddIn.VerifySignatures();
                    break;
                case "btnSignaturesInfo":
                    Globals.ThisAddIn.ShowSignaturesInfo();
                    break;
                case "btnRemoveSignatures":
                    Globals.ThisAddIn.RemoveSignatures();
                    InvalidateAll();
                    break;
                case "btnNewAtt":
                    // The second flag separates the plain attachment button from the binary
                    // attachment button. A null first argument is passed in both cases.
                    Globals.ThisAddIn.AddFile(null, false,false,false);
                    break;
                case "btnNewBinAtt":
                    Globals.ThisAddIn.AddFile(null, true,false,false);
                    break;
                case "btnInsertSplitImage":
                    Globals.ThisAddIn.AddFileImageWithSplit(Document);
                    break;
                case "btnInsertFootnote":
                    Globals.ThisAddIn.AddNote(Document, true);
                    break;
                case "btnInsertEndnote":
                    Globals.ThisAddIn.AddNote(Document, false);
                    break;
                case "btnInsertEndnoteReference":
                    Globals.ThisAddIn.AddNoteReference(Document, false);
                    break;
                case "btnInsertFootnoteReference":
                    Globals.ThisAddIn.AddNoteReference(Document, true);
                    break;
                case "btnEditTemplate":
                    Globals.ThisAddIn.EditTemplate(Document);
                    break;
                case "btnSavaAsNewTemplate":
                    Globals.ThisAddIn.CreateTemplate(Document);
                    InvalidateAll();
                    break;
                case "btnAttributes":
                case "btnAttributes2":
                    // These are dynamic-menu anchors. Their items are built in GetContent, so a
                    // click on the anchor itself does nothing.
                    break;

                case "btnContentControlProperties":
                    Globals.ThisAddIn.SetContentControlProperties();
                    break;

                case "btnCloseRedactionWork":
                    Globals.ThisAddIn.CloseRedactionWork(Document);
                    break;

                case "btnStartRedactionWork":
                    Globals.ThisAddIn.StartRedactionWork(Document);
                    InvalidateAll();
                    break;

                case "btnCloseGeopolisRedactionWork":
                    // The document is saved first, then closed with saveChanges false. That avoids
                    // a second save prompt once the task panes are gone. A failed save is reported
                    // and the document is left open.
                    if (Globals.ThisAddIn.CloseGeopolisRedactionWork(Document))
                    {
                        Globals.ThisAddIn.SetMessageText("Pomyślnie zamknięto prace redakcyjne Geopolis.");
                        try
                        {
                            Document.Save();
                        }
                        catch (Exception ex)
                        {
                            Globals.ThisAddIn.SetErrorText(true, "", ex);
                            break;
                        }
                        Globals.ThisAddIn.CloseErrorTaskpane(Document);
                        Globals.ThisAddIn.CloseTreeTaskpane(Document);
                        // Close takes optional COM parameters by reference. Type.Missing leaves
                        // the other two at Word's defaults. The cast to _Document selects the
                        // Close method, because on the Document interface the name Close also
                        // refers to an event.
                        object saveChanges = false;
                        object missingValue = System.Type.Missing;
                        ((_Document)Document).Close(ref saveChanges, ref missingValue, ref missingValue);
                    }
                    break;
                case "btnResetSelectedContentControl":
                    Globals.ThisAddIn.ResetSelectedContentControl();
                    break;
                case "btnRemoveSelectedContentControl":
                    Globals.ThisAddIn.RemoveSelectedContentControl();
                    break;
                case "btnDeleteSelectedContentControl":
                    Globals.ThisAddIn.DeleteSelectedContentControl();
                    break;
                case "btnZTPReport":
                    Globals.ThisAddIn.ShowReportZTP(Document, true);
                    break;
                case "btnZTPReportFull":
                    Globals.ThisAddIn.ShowReportZTP(Document, false);
                    break;
                case "btnXMLNadzor":
                    Globals.ThisAddIn.CreateXMLENadzor(Document);
                    break;

                case "btnZTPReportNadzor":
                    Globals.ThisAddIn.ShowReportZTP_Nadzor(Document, false);
                    break;
                
                default:
                    // Items generated by GetContent arrive here. Their tag is "symbol;name", so
                    // splitting on ';' gives the attribute symbol and its display name. A tag
                    // without ';' makes the second index throw, which the catch reports through
                    // SetErrorText.
                    if (control.Id.StartsWith("btnAttribute_") || control.Id.StartsWith("btnAttribute2_"))
                    {
                        try
                        {
                            bool s = false;
                            var ssss = control.Tag.Split(';');
                            var symbol = ssss[0];
                            var name = ssss[1];
                            // True when the selection is collapsed to a caret, meaning Start
                            // equals End.
                            bool ccc = Document.Application.Selection.Range.Start == Document.Application.Selection.Range.End;
                            // The "podpis" symbol with a caret inserts a new signature element.
                            // Any other case applies the attribute through attribute_Click, and
                            // the last argument is false only for "podpis" applied over a
                            // non-empty selection.
                            if (symbol == "podpis" && ccc)
                            {
                                Globals.ThisAddIn.AddNewSignature(true, false);
                            }
                            else
                                Globals.ThisAddIn.attribute_Click(symbol, false, name, ref s, symbol != "podpis");
                        }
                        catch (Exception ex) { Globals.ThisAddIn.SetErrorText(true, "", ex); }
                    }
                    break;
            }
        }

        /// <summary>
        /// Office calls this when a toggle control changes, passing its new state. Ids not listed
        /// are ignored.
        /// </summary>
        public void OnCheckBoxAction(Office.IRibbonControl control, bool pressed)
        {
            switch (control.Id)
            {
                case "chkAutorenumbering":
                    Globals.ThisAddIn.AutoRenumbering = pressed;
                    break;
                case "btnShowOrHideControlPane":
                    // The pressed state is kept in m_ZtpVisible as well as passed to the add-in,
                    // because GetLabel reads it to flip the caption. InvalidateAll then makes
                    // Office ask for that caption again.
                    Globals.ThisAddIn.SetVisibilityOfErrorPanel(pressed);
                    this.m_ZtpVisible = pressed;
                    InvalidateAll();
                    break;
                case "chkUnitErrors":
                    // Both analysis toggles are stored per document through the add-in, which
                    // GetPressed reads back.
                    Globals.ThisAddIn.SetUnitErrors(pressed, Document);
                    break;
                case "chkAnalyzeSpaces":
                    Globals.ThisAddIn.SetAnalyzeWhiteSpaces(pressed, Document);
                    break;

            }
        }

        /// <summary>
        /// Reports toggle state per document from the add-in. Any other id, including the
        /// autorenumbering and ZTP toggles, reports false.
        /// </summary>
        public bool GetPressed(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "chkUnitErrors":
                    return Globals.ThisAddIn.AllowUnitText(Document);
                case "chkAnalyzeSpaces":
                    return Globals.ThisAddIn.AnalyzeWhiteSpaces(Document);
                    
            }
            return false;
        }
        /// <summary>
        /// Returns the bitmap resource for a control id. Only the lock button's image depends on
        /// state. Every dynamic attribute button shares one icon, and unknown ids return null, so
        /// Office shows no image for them.
        /// </summary>
        public Bitmap GetImage(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "GroupDocumentFormatting":
                    return Resources.Formatting16;
                case "btnSetFormatting":
                    return Resources.ApplyFormatting32;
                case "btnFormatUnits":
                    return Resources.FormatUnits32;
                case "btnRemoveOrphans":
                    return Resources.RemoveOrphansAndWidows32;
                case "btnParagraphSymbolLeft":
                    return Resources.ParagraphLeft16;
                case "btnParagraphSymbolCenter":
                    return Resources.ParagraphCenter16;
                case "btnRemoveEmptyLines":
                    return Resources.RemoveEmptyParagraphs32;
                case "btnShowFormattingForm":
                    return Properties.Resources.opcje_formatowania;
                case "GroupActions":
                    return Resources.Actions16;
                case "btnInsertNewParagraphUnit":
                    return Resources.InsertParagraph32;
                case "btnRenumerateUnits":
                    return Resources.Renumerate32;
                case "btnRenumerateUnit":
                    return Resources.RenumerateParagraphItems32;
                case "btnMergeAllUnits":
                    return Resources.RemoveParagraphBreaks32;
                case "btnLevelUp":
                    return Resources.LevelUp32;
                case "btnLevelDown":
                    return Resources.LevelDown32;
                case "btnAddUnit_Part":
                    return Resources.czesc;
                case "btnAddUnit_Book":
                    return Resources.ksiega;
                case "btnAddUnit_Title":
                    return Resources.tytul;
                case "btnAddUnit_Chapter":
                    return Resources.rozdzial;
                case "btnAddUnit_Section":
                    return Resources.dzial;
                case "btnAddUnit_SubSection":
                    return Resources.oddzial;
                case "UnitsChange_Article":
                    return Resources.artykul;
                case "UnitsChange_Paragraph":
                    return Resources.paragraf;
                case "UnitsChange_UpperLetter":
                    return Resources.capitalik;
                case "UnitsChange_RomanNumber":
                    return Resources.CyfraRzymska;
                case "UnitsChange_SubParagraph":
                    return Resources.ustep;
                case "UnitsChange_Point":
                    return Resources.punkt;
                case "UnitsChange_Letter":
                    return Resources.litera;
                case "UnitsChange_Dash":
                    return Resources.tiret;
                case "UnitsChange_Subtitle":
                    return Resources.srodtytul;
                case "UnitsChange_SubNumbering":
                    return Resources.pausa2;
                case "btnInsertJustification":
                    return Resources.uzasadnienie;
                case "btnInsertSignature":
                    return Resources.podpis_element;
                case "btnInsertStandardSignature":
                    return Resources.podpis_element;
                case "btnDocumentMetadata":
                    return Resources.DocumentMetadata32;
                case "btnAdditionalFiles":
                    return Resources.AdditionalImages32;
                case "btnViewPDF":
                    return Resources.PDF32;
                case "btnTechnicalPDF":
                    return Resources.XML32;
                case "btnTechnicalPDF2":
                    return Resources.PDF16;
                case "btnTechnicalXml":
                    return Resources.xml16;
                case "btnTechnicalDocumentOptions":
                    return Resources.Autoformat16;
                case "btnCreateTemplate":
                    return Resources.ExportWord32;
                case "btnExportJALTAVEL":
                    return Resources.ExportJALTAVEL32;
                case "btnShowOrHideControlPane":
                    return Resources.ZTP32;
                case "btnExportDOCX":
                    return Resources.ExportToDocx32;
                case "btnUpdateAttachmentHeaders":
                    return Resources.UpdateAttachmentHeader32;
                case "btnFormatAttachments":
                    return Resources.ApplyFullFormatting32;
                case "btnLockDocument":
                    // Reading IsBlocked here has the same free-version protection side effect as
                    // in GetLabel.
                    if (!IsBlocked)
                        return Resources.BlockDocument;
                    else
                        return Resources.UnblockDocument;
                case "btnSignDocument":
                    return Resources.podpisz;
                case "btnSignDocumentWithoutNumberAndDate":
                    return Resources.podpisBezDaty;
                case "btnVerifySignatures":
                    return Resources.podpisWeryfikuj;
                case "btnSignaturesInfo":
                    return Resources.podpisInfo;
                case "btnRemoveSignatures":
                    return Resources.podpis_usun;
                case "btnStartRedactionWork":
                    return Resources.podpis_usun;
                case "btnNewAtt":
                    return Resources.Attachment32;
                case "btnNewBinAtt":
                    return Resources.BinaryAttachment32;
                case "btnInsertSplitImage":
                    return Resources.InsertImage32;
                case "btnInsertFootnote":
                    return Resources.Footnote32;
                case "btnInsertEndnote":
                    return Resources.Endnote16;
                case "btnInsertEndnoteReference":
                    return Resources.EndnoteReference16;
                case "GroupReferences":
                case "btnInsertFootnoteReference":
                    return Resources.FootnoteReference16;
                case "GroupUnitAttachments":
                    return Resources.Attachment16;
                case "GroupTemplate":
                    return Resources.Templates16;
                case "btnEditTemplate":
                    return Resources.EditTemplate32;
                case "btnSavaAsNewTemplate":
                    return Resources.ExportWord32;
                case "btnAttributes2":
                case "btnAttributes":
                    return Resources.Attributes32;
                case "GroupAttachments":
                    return Resources.Attachment16;
                case "GroupMetadata":
                    return Resources.DocumentMetadata16;
                case "GroupExport":
                    return Resources.Export16;
                case "GroupView":
                    return Resources.Actions16;
                case "GroupSignatures":
                    return Resources.Sign16;
                case "GroupMagicUnitsAdd2":
                case "GroupMagicUnitsAdd":
                    return Resources.Add16;
                case "GroupMagicUnitsChange":
                    return Resources.Change16;
                case "btnZTPReportNadzor":
                    return Resources.Sign16;
                case "btnXMLNadzor":
                    return Resources.Sign16;
                case "btnAttributesNadzor":
                    return Resources.Sign16;
                case "btnZTPReport":
                    return Resources.ZtpReport32;
                default:
                    if (control.Id.StartsWith("btnAttribute_") || control.Id.StartsWith("btnAttribute2_"))
                    {
                        return Resources.Attribute16;
                    }
                    return null;
            }
        }

        /// <summary>
        /// Builds customUI menu XML for the dynamic menus on demand. Each qualifying attribute
        /// becomes a button whose callbacks point back at OnAction and GetImage in this class. For
        /// example, an attribute with symbol S and name N yields id "btnAttribute2_S", label N and
        /// tag "S;N", which the default branch of OnAction splits apart again.
        /// </summary>
        public string GetContent(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "btnAttributes2":
                    StringBuilder sb2 = new StringBuilder(@"<menu xmlns=""http://schemas.microsoft.com/office/2006/01/customui"" >");
                    foreach (IDocGroupAttribute attribute in LegislatorWord.Configuration.Attributes.LoadAllAttributes().OrderBy(x=>x.Name))
                    {
                        // Only top-level attributes are listed, meaning those with no Parent that
                        // are not marked as element-only. The list is ordered by name.
                        if (attribute.Parent == null && !attribute.OnlyElementAttribute)
                        {
                            sb2.Append(string.Format(@"<button id=""{0}"" label=""{1}"" tag=""{2}"" onAction=""OnAction""  getImage=""GetImage"" />", "btnAttribute2_" + attribute.Symbol, attribute.Name, attribute.Symbol + ";" + attribute.Name));
                        }
                    }
                    sb2.Append(@"</menu>");
                    return sb2.ToString();
                    
                case "btnAttributes":
                    StringBuilder sb = new StringBuilder(@"<menu xmlns=""http://schemas.microsoft.com/office/2006/01/customui"" >");
                    foreach (IDocGroupAttribute attribute in LegislatorWord.Configuration.Attributes.LoadAllAttributes().OrderBy(x=>x.Name))
                    {
                        if (attribute.Parent == null && !attribute.OnlyElementAttribute)
                        {
                            // Same as the menu above except for the id prefix "btnAttribute_".
                            // Both prefixes end up in the same default branch of OnAction.
                            sb.Append(string.Format(@"<button id=""{0}"" label=""{1}"" tag=""{2}"" onAction=""OnAction""  getImage=""GetImage"" />", "btnAttribute_" + attribute.Symbol, attribute.Name, attribute.Symbol + ";" + attribute.Name));
                        }
                    }
                    sb.Append(@"</menu>");
                    return sb.ToString();
                 case "btnAttributesNadzor":
                    StringBuilder sb3 = new StringBuilder(@"<menu xmlns=""http://schemas.microsoft.com/office/2006/01/customui"" >");
                    // This menu lists every attribute the loader returns, unfiltered and unsorted.
                    // It reuses the "btnAttribute_" prefix, so its items are handled like those of
                    // the main attribute menu.
                    foreach (var attribute in Attributes.LoadAllAttributesENadzor())
                    {
                        sb3.Append(string.Format(@"<button id=""{0}"" label=""{1}"" tag=""{2}"" onAction=""OnAction""  getImage=""GetImage"" />", "btnAttribute_" + attribute.Symbol, attribute.Name, attribute.Symbol + ";" + attribute.Name));
                    }
                    sb3.Append(@"</menu>");
                    return sb3.ToString();
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Passes true as the second argument on every call. Only the start position varies, chosen
        /// by the fromCursor flag.
        /// </summary>
        protected void SetFormatting(bool fromCursor)
        {
            Globals.ThisAddIn.SetFormatting(Document, true, fromCursor);
        }

        /// <summary>
        /// Forces AutoFormatting on for the duration of FormatErrors, then puts back the value it
        /// held before.
        /// </summary>
        protected void SetUnitsFormatting()
        {
            bool prev = Globals.ThisAddIn.AutoFormatting;
            Globals.ThisAddIn.AutoFormatting = true;
            Globals.ThisAddIn.FormatErrors(Document);
            Globals.ThisAddIn.AutoFormatting = prev;
        }

        /// <summary>
        /// Uses the same save, force and restore pattern around orphan and widow removal. On any
        /// exception, the catch calls Utils.ScreenUpdating(false) and swallows the error.
        /// </summary>
        protected void RemoveOrphans()
        {
            try
            {
                bool prev = Globals.ThisAddIn.AutoFormatting;
                Globals.ThisAddIn.AutoFormatting = true;
                Globals.ThisAddIn.RemoveOrphansAndWidows(Document);
                Globals.ThisAddIn.AutoFormatting = prev;
            }
            catch { LegislatorWord.AddIn.Behaviour.Utils.ScreenUpdating(false); }
        }

        /// <summary>
        /// Runs when the add-in creates a tree. The handler subscribes to TreeNodeAdded only when
        /// the tree says it is not yet assigned, so each node addition triggers a single ribbon
        /// refresh. It then refreshes state for the current document. A sender that is not an
        /// ILTreeView becomes null, which skips the subscription but still refreshes.
        /// </summary>
        protected void ThisAddIn_TreeAdded(object sender, EventArgs e)
        {
            try
            {
                ILTreeView tree = sender as ILTreeView;
                if (tree.IsNotNull() && !tree.TreeNodeAddedEventAssigned)
                {
                    tree.TreeNodeAdded += tree_TreeNodeAdded;
                }
                Application_DocumentChange();
            }
            catch { }
        }

        /// <summary>
        /// Re-reads the document's Legislator info first, because InvalidateAll derives every flag
        /// from ribbonEnabled and isTemplate. Any exception is swallowed, which leaves the previous
        /// flags in place.
        /// </summary>
        protected void Application_DocumentChange()
        {
            try
            {
                IsLegislatorDocument();
                InvalidateAll();
            }
            catch { }
        }

        /// <summary>
        /// Every node added to a tree re-runs the full visibility computation and invalidates the
        /// ribbon.
        /// </summary>
        private void tree_TreeNodeAdded(Object sender, LegislatorWord.DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>> e)
        {
            InvalidateAll();
        }

        /// <summary>
        /// A document with LegislatorInfo enables the ribbon and copies its template flag and
        /// redaction-archive flag. A document without it disables the ribbon and clears the
        /// redaction flag. isTemplate keeps its previous value in that case, but InvalidateAll
        /// masks it with ribbonEnabled.
        /// </summary>
        private bool IsLegislatorDocument()
        {
            LegislatorInfo info = Globals.ThisAddIn.LegislatorInfoControllerInstance.GetLegislatorInfo(Document);
            if (info.IsNotNull())
            {
                this.isTemplate = info.IsTemplate;
                m_IsZipxContainRedactionFile = Globals.ThisAddIn.IsZipxContainRedactionFile(info);
                this.ribbonEnabled = true;
            }
            else
            {
                ribbonEnabled = false;
                m_IsZipxContainRedactionFile = false;
            }
            return ribbonEnabled;
        }

        /// <summary>
        /// Recomputes the shared visibility flags, then asks Office to re-query every callback. For
        /// an unprotected Legislator document that is not a template, the unit and formatting
        /// groups are shown, the home tabs are hidden, template editing is off and the Document tab
        /// is on. If the same document is protected, the groups hide and the Document tab stays.
        /// For a non-Legislator document everything is off except the home tabs.
        /// </summary>
        public void InvalidateAll()
        {
            // Read once, because each IsBlocked call queries Word and may apply protection in the
            // free version.
            bool blocked = IsBlocked;
            this.m_GroupActionsVisible = ribbonEnabled && !blocked;
            this.m_GroupDocumentFormattingVisible = ribbonEnabled && !blocked;
            this.m_GroupLevelsVisible = ribbonEnabled && !blocked;
            this.m_TabMagicUnitsVisible = ribbonEnabled && !blocked;
            this.m_TabFormattingVisible = ribbonEnabled && !blocked;
            m_TabHomeVisible = !ribbonEnabled;
            m_TemplateEditVisible = ribbonEnabled && !blocked && isTemplate;
            // The Document tab and the template tab exclude each other. Blocking a template hides
            // template editing, which brings the Document tab back.
            this.m_TabMagicDocumentVisible = ribbonEnabled && !m_TemplateEditVisible;
            // Invalidate is what makes Office call GetVisible, GetLabel and GetImage again.
            // Without it, the new flag values would not show.
            ribbon.Invalidate();
        }

        /// <summary>
        /// Reads the product major version of the running host executable and caches whether it
        /// equals 15. That answer decides whether GetLabel uppercases the tab captions.
        /// </summary>
        protected bool IsWord2013()
        {
            if (m_IsWord2013 != null) return m_IsWord2013.Value;
            var versionInfo = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);
            var version = versionInfo.ProductMajorPart;
            m_IsWord2013 = version == 15;
            return m_IsWord2013.Value;
        }
        /// <summary>
        /// Uses the same version lookup with no cache, comparing the major version to 12. Each call
        /// reads the file version again.
        /// </summary>
        protected bool IsWord2007()
        {
            var versionInfo = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);
            var version = versionInfo.ProductMajorPart;
            return version == 12;
        }
    }
}
