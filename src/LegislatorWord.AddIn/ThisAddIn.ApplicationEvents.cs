using Solmeren.Common;
using Solmeren.Common.Interfeces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using LegislatorWord.Xml;
using Microsoft.Office.Interop.Word;
using ApplicationEvents4_WindowActivateEventHandler = Microsoft.Office.Interop.Word.ApplicationEvents4_WindowActivateEventHandler;
using Microsoft.Office.Tools.Word;
using System.Drawing;
using System.Xml.Serialization;
using System.Diagnostics;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using System.Windows.Forms;
using System.Configuration;
using Word=Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;

namespace LegislatorWord.AddIn
{
    public sealed partial class ThisAddIn :Microsoft.Office.Tools.AddInBase , IKeys
    {
        void app_DocumentChange()
        {
            documentTextAfterRefreshingTree = null;
            if (MRefreshingTree)
                SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
            else if (!onInit)
            {
                appDocumentChanging = true;
                if (LegislatorInfoExists())
                {
                    try
                    {
                        var protectedView = ProtectedView();

                        if (!SetEventsCalled)
                        {
                            try
                            {
                                OnAddInStartup();
                            }
                            catch { } //because of closing document before setting events in file HelpAddIn or ThisAddIn opened in non protected mode
                        }
                        if (!ActiveDocumentExists())
                        {
                            appDocumentChanging = false;
                            SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                            return;
                        }
                        if (addingTree)
                        {
                            appDocumentChanging = false;
                            SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                            return;
                        }

                        if (protectedView)
                        {
                            if (ActiveDocumentExists())
                                activeDoc = WApplication.ActiveDocument;
                            if (!DocumentProtected)
                            {
                                appDocumentChanging = false;
                                SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                                return;
                            }
                            else
                                if (activeDoc != null)
                                {
                                    AddTreeToActiveDocument();
                                    if (GeoDocument(activeDoc))
                                        return;
                                }
                        }

                        try
                        {
                            if (templateLoaded)
                            {
                                if (WApplication.Documents.Count > 0 && MRefreshingTree)
                                {
                                    Word.Document nd = null;
                                    if (WApplication.ActiveDocument != mRefreshingTreeDocument && !MCreatingXML)
                                        if (!mRefreshingTreeOpenedDocuments.Contains(WApplication.ActiveDocument))
                                        {
                                            nd = WApplication.ActiveDocument;
                                            HideWaitForm();
                                            SetErrorText(false, "Nie można otworzyć dokumentu, gdyż trwa podpisywanie/odświeżanie/przenumerowywanie drzewa struktury w innym dokumencie!");
                                        }
                                        else
                                        {
                                            HideWaitForm();
                                            SetErrorText(false, "Nie można aktywować dokumentu, gdyż trwa podpisywanie/odświeżanie/przenumerowywanie drzewa struktury w innym dokumencie!");
                                        }
                                    if (nd != null && Globals.ThisAddIn.Application.Documents.Count > 0)
                                        nd.Close(Type.Missing, Type.Missing, Type.Missing);
                                    mRefreshingTreeDocument.Activate();
                                    Solmeren.WindowsForms.Splash.WaitForm.Show();
                                    SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                                    appDocumentChanging = false;
                                    return;
                                }
                                if (WApplication.Documents.Count > 0)
                                {
                                    addingTree = true;
                                    AddTreeToActiveDocument();
                                    SetKeyBindings(Tree.TaskPaneFromWordVisible);
                                    addingTree = false;
                                }
                            }
                            SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);

                            appDocumentChanging = false;
                        }

                        catch (Exception ex)
                        {
                            appDocumentChanging = false;
                            addingTree = false;
                            SetErrorText(false, "", ex);
                        }
                    }
                    finally
                    {
                        if (Tree.IsNotNull() && Tree.WordMain.IsNotNull())
                        {
                            var info = LegislatorInfoControllerInstance.GetLegislatorInfo(ActiveDoc);
                            if (info.IsNotNull() && info.ZipxFilePath.FileExists())
                            {
                                ActiveDoc.Saved = true;
                            }
                        }
                    }
                }
                else
                {
                    activeDoc = GetActiveDoc();
                    if (activeDoc.IsNull())
                        return;
                    Tree = null;
                    ErrorPanel = null;
                    if (MRefreshingTree)
                    {
                        Word.Document nd = null;
                        if (WApplication.ActiveDocument != mRefreshingTreeDocument && !MCreatingXML)
                            if (!mRefreshingTreeOpenedDocuments.Contains(WApplication.ActiveDocument))
                            {
                                nd = WApplication.ActiveDocument;
                                HideWaitForm();
                                SetErrorText(false, "Nie można otworzyć dokumentu, gdyż trwa podpisywanie/odświeżanie/przenumerowywanie drzewa struktury w innym dokumencie!");
                            }
                            else
                            {
                                HideWaitForm();
                                SetErrorText(false, "Nie można aktywować dokumentu, gdyż trwa podpisywanie/odświeżanie/przenumerowywanie drzewa struktury w innym dokumencie!");
                            }
                        if (nd != null && Globals.ThisAddIn.Application.Documents.Count > 0)
                            nd.Close(Type.Missing, Type.Missing, Type.Missing);
                        SetRibbonGroupsVisibility(true, templateLoaded, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                        mRefreshingTreeDocument.ActiveWindow.Activate();
                    }
                    else
                        if (addinKeys != null)
                            ClearKeyBindings(addinKeys);

                    appDocumentChanging = false;
                }
            }
        }

        private void SetProtectedViewWhenXmlIsBlocked(LegislatorWord.Configuration.LegislatorInfo info, Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                if (Application.ActiveDocument.ProtectionType == Microsoft.Office.Interop.Word.WdProtectionType.wdNoProtection)
                {
                    if (info.IsNull())
                        info = LegislatorInfoControllerInstance.GetLegislatorInfo(doc);
                    if (LegislatorInfoControllerInstance.ApiController.IsBlocked(info.ZipxFilePath)
                        || LegislatorInfoControllerInstance.ApiController.IsSigned(info.ZipxFilePath)
                        || LegislatorInfoControllerInstance.ApiController.IsSignedPartial(info.ZipxFilePath))
                    {
                        ProtectWordDocument(doc);
                        if (SetProtectionProperties(doc))
                            SetRibbonGroupsVisibility(true, true, DocumentProtected, DocumentSigned, DocumentWithoutNrDateSigned);
                    }
                }
            }
            catch { }
        }

        void ActiveDocument_ContentControlOnExit(Word.ContentControl ContentControl, ref bool Cancel)
        {
            OnContentControlSetLegislativeBodyFormating(ContentControl);
            Cancel = false;
        }

        private void OnContentControlSetLegislativeBodyFormating(Microsoft.Office.Interop.Word.ContentControl ContentControl)
        {
            if (Tree == null || Tree.WordMain == null || Tree.WordMain.DocumentType == null)
                return;
            if (Application.ActiveDocument.ProtectionType != Microsoft.Office.Interop.Word.WdProtectionType.wdNoProtection)
                return;
            if (ContentControl.Tag.IsNull())
                return;
            var attrName = Behaviour.Utils.GetAttributeSymbolByTag(ContentControl.Tag, false);
            var tempType = Tree.WordMain.DocumentType.Symbol;
            if (new[] { "UCHWAŁA", "ZARZĄDZENIE", "OBWIESZCZENIE", "ROZPORZĄDZENIE" }.Contains(tempType))
            {
                if (attrName == "organ_wydajacy")
                {
                    ContentControl.Range.Font.AllCaps = 1;
                    System.Windows.Forms.Application.DoEvents();
                    ContentControl.Range.Font.Bold = 1;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        public event Microsoft.Office.Interop.Word.ApplicationEvents4_WindowActivateEventHandler App;
        private void SetWindowActivateToNull()
        {
            App = null;
        }

        void SetKeyBindings(bool treeVisible)
        {
            try
            {
                if (treeVisible != keyBindings)
                    if (!treeVisible) ClearKeyBindings(addinKeys);
                    else AddKeyBindings(addinKeys);
            }
            catch { }
        }

        void app_WindowBeforeDoubleClick(Microsoft.Office.Interop.Word.Selection Sel, ref Boolean Cancel)
        {
            try
            {
                foreach (Word.ContentControl c in Behaviour.Utils.GetContentControlsOfRange(activeDoc, Sel.Range))
                {
                    if (c.LockContents)
                    {
                        var tag = c.Tag?.ToLower();
                        if (tag != null && tag.StartsWith("zal_bin"))
                        {
                            var hash = tag.Split(new[] { '_' }, 3)[2];
                            var fileName = "";
                            fileName = _documentManager.GetInternalFile(activeDoc, hash, XmlDirectory);
                            if (File.Exists(fileName))
                            {
                                System.Diagnostics.Process.Start(fileName);
                                Cancel = true;
                                return;
                            }
                        }
                    }
                }
                Cancel = false;
            }
            catch { }
        }

        void app_ProtectedViewWindowDeactivate(ProtectedViewWindow PvWindow)
        {
            try
            {
                if (LegislatorInfoExists())
                {
                    if (addinKeys == null)
                        InitKeys();
                    keyBindings = false;
                    AddTreeToActiveDocument();
                }
            }
            catch (Exception ex)
            {
                SetErrorText(false, "", ex);
            }
        }
        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            try
            {
                foreach (Word.AddIn a in Globals.ThisAddIn.Application.AddIns)
                {
                    if (a.Name.Contains("EditorTemplate"))
                        try
                        {
                            a.Installed = false;
                            a.Delete();
                        }
                        catch { }
                }
                try
                {
                    if (addinKeys.IsNotNull())
                    {
                        addinKeys.Installed = false;
                        addinKeys.Delete();
                    }
                }
                catch { }
                try { ClearMenuAttributes(GetCommandBarsOfAttributes()); }
                catch { }
                try
                {
                    new FileInfo(TemplateFileName).Delete();
                    foreach (var fi in iconsFiles)
                        new FileInfo(fi).Delete();
                }
                catch { }
                try
                {
                    RemoveDir(new DirectoryInfo(XmlDirectory));
                }
                catch { }
                try
                {
                    RemoveDir(new DirectoryInfo(Path.Combine(Path.GetTempPath(), "LegislatorWord")));
                }
                catch { }
            }
            catch (Exception ex) { }
        }

        private static void RemoveDir(DirectoryInfo di)
        {
            try
            {
                try
                {
                    foreach (var dct in di.EnumerateDirectories())
                        try
                        {
                            RemoveDir(dct);
                        }
                        catch { }
                }
                catch { }
                foreach (var fi in di.EnumerateFiles())
                    try
                    {
                        fi.Delete();
                    }
                    catch { }
                di.Delete();
            }
            catch { }
        }

        private static void AddToClosedDocuments(Word.Document doc, Microsoft.Office.Tools.Word.Document vsto, LegislatorWord.Templates.ILegislatorInfoController controller)
        {
            if (ClosedDocuments.IsNull())
                ClosedDocuments = new List<ClosedDocumentInfo>();
            if (doc.IsNotNull())
            {
                var info = controller.GetLegislatorInfo(doc);
                if (info.IsNotNull() && ClosedDocuments.Where(x => x.IsNotNull() && x.FullName == doc.FullName).Count() == 0)
                    ClosedDocuments.Add(new ClosedDocumentInfo { FullName = doc.FullName, Info = info, ThisDocument = vsto });
            }
        }

        private bool IsInAutoSave(Word.Document Doc)
        {
            object wordBasic = Doc.Application.Application.WordBasic;
            object isAutoSave = Doc.Application.WordBasic.GetType().InvokeMember("IsAutosaveEvent", System.Reflection.BindingFlags.GetProperty, null, wordBasic, null);
            return int.Parse(isAutoSave.ToString()) == 1;
        }

        void app_DocumentBeforeSave(Word.Document Doc, ref bool SaveAsUI, ref bool Cancel)
        {
            try
            {
                if (Doc.IsNull())
                    return;
                var inAutoSave = false;
                try
                {
                    inAutoSave = IsInAutoSave(Doc);
                }
                catch { }
                if (Template && inAutoSave)
                    return;
                if (inAutoSave && !Doc.FullName.FileExists())
                    return;
                if (!Doc.FullName.FileExists())
                    return;

                if (SaveAsUI && Template)
                {
                    Cancel = true;
                    SetErrorText(false, "Jeśli chcesz zapisać dokument jako nowy szablon, kliknij [Zapisz jako nowy szablon] na zakładce Legislator.");
                }
                else
                {
                    var attributes = new List<IDocGroupAttribute>();
                    try
                    {
                        if (!inAutoSave)
                            attributes = GetAttributesOfDocument(Doc);
                    }
                    catch { }
                    if (LegislatorWord.Document.Main.WordMain.OnDocumentBeforeSave(Doc, Tree.IsNotNull() ? Tree.WordMain.Tree : null, ref SaveAsUI, ref Cancel, attributes, inAutoSave, AddFileToMruList(Doc)))
                    {
                        var info = LegislatorInfoControllerInstance.GetLegislatorInfo(Doc);
                        if (info.IsNotNull())
                        {
                            if (Tree.IsNotNull())
                                Tree.OnDocumentSave(info);
                            if (!info.IsTemplate)
                                SaveAttributes(info.TemplateId, Doc.ContentControls);
                            try
                            {
                                if (info.CommandLineFilePath.FileExists())
                                    LegislatorInfoControllerInstance.ApiController.SaveCommandLineFilePath(info.CommandLineFilePath, info.ZipxFilePath, false);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HideWaitForm();
                SetErrorText(false, "", ex);
            }
        }

        #region VSTO generated code
        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, System.IServiceProvider serviceProvider) :
            base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<Microsoft.Office.Interop.Word.Application>(typeof(Microsoft.Office.Interop.Word.Application), "Application");
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeCachedData();
            InitializeControls();
            InitializeComponents();
            InitializeData();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            InternalStartup();
            OnStartup();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            BeginInitialization();
            BindToData();
            EndInitialization();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (base.DataHost == null)
                return;
            if (base.DataHost.IsCacheInitialized)
                base.DataHost.FillCachedData(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            base.DataHost.StartCaching(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            base.DataHost.StopCaching(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return base.DataHost.IsCached(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            BeginInit();
            CustomTaskPanes.BeginInit();
            VstoSmartTags.BeginInit();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            VstoSmartTags.EndInit();
            CustomTaskPanes.EndInit();
            EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls()
        {
            CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
            VstoSmartTags = Globals.Factory.CreateSmartTagCollection(null, null, "VstoSmartTags", "VstoSmartTags", this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool NeedsFill(string MemberName)
        {
            return base.DataHost.NeedsFill(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            VstoSmartTags.Dispose();
            CustomTaskPanes.Dispose();
            base.OnShutdown();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            Startup += new System.EventHandler(ThisAddIn_Startup);
            Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return AddinRibbon = new LegislatorWord.AddIn.Ribbon2013(); // Create JALTAVEL Top Ribbon here;            
        }
        #endregion
    }
}
