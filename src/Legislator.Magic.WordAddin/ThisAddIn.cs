using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Localization;
using Legislator.Common.Controllers;
using Legislator.Common.Enums;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.Update;
using Legislator.Magic.Document.Model.Recent;
using Legislator.Magic.WordAddin.Controllers;
using Legislator.Magic.WordAddin.Controls;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Microsoft.Win32;
using Word = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.WordAddin
{
    /// <summary>
    /// The add-in "SWIP Legislator dla Ministerstw i Urzędów Centralnych" in Word: its ribbon, the
    /// controller of the active document, the panes and the state of the document (a document of the
    /// act templates, signed, blocked).
    /// </summary>
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// The style configurations (one per template) that the add-in carries, put in
        /// LocalApplicationData\Legislator, where the controller of a document reads them.
        /// </summary>
        private const string STYLES_RESOURCES = "Legislator.Magic.WordAddin.Styles.";

        private const string NO_DOCUMENT = "Nie otwarto żadnego dokumentu. Utwórz nowy akt prawny albo otwórz plik ZIPX.";

        private WordmlController wordmlController;

        /// <summary>
        /// Set by the add-in just before it closes (and opens again) a document itself, so that the
        /// add-in does not take that close and open for the user's.
        /// </summary>
        internal bool AddinEvent { get; set; }

        internal ErrorLogController Logger { get; private set; }

        internal Ribbon Ribbon { get; private set; }

        internal RecentZipxFileList RecentList { get; set; }

        internal string ApplicationVersion => new CommonShared.AssemblyInformation(typeof(ThisAddIn).Assembly).Version;

        /// <summary>
        /// The controller of the active document; without one the add-in's actions stop with its
        /// message.
        /// </summary>
        internal WordmlController WordmlController
        {
            get
            {
                var document = GetDocument();
                if (document == null)
                    throw new InvalidOperationException(NO_DOCUMENT);
                if (wordmlController == null || wordmlController.Document != document)
                {
                    wordmlController = new WordmlController(document);
                    wordmlController.ErrorOccured += (sender, e) => Logger.Execute(e.Entity);
                }
                return wordmlController;
            }
            set
            {
                wordmlController = value;
            }
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            Logger = new ErrorLogController(new Legislator.Common.Models.ApplicationInfo(ApplicationVersion, ApplicationName.LegislatorMagicForGovernment));
            Localizer.Active = new PolishEditorsLocalizer();
            TreeListLocalizer.Active = new PolishTreeListLocalizer();
            DeployStylesConfiguration();

            Application.DocumentOpen += Application_DocumentOpen;
            Application.DocumentBeforeClose += Application_DocumentBeforeClose;
            Application.DocumentBeforeSave += Application_DocumentBeforeSave;
            Application.DocumentChange += () => Ribbon?.Invalidate();
            Application.WindowSelectionChange += Application_WindowSelectionChange;

            try
            {
                var updateController = new ApplicationUpdateController();
                if (updateController.DoesApplicationNeedToBeUpdated())
                    updateController.Update(Application);
            }
            catch (Exception ex)
            {
                Logger.Execute(ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
        }

        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return Ribbon = new Ribbon();
        }

        private void DeployStylesConfiguration()
        {
            var assembly = typeof(ThisAddIn).Assembly;
            foreach (var resource in assembly.GetManifestResourceNames().Where(x => x.StartsWith(STYLES_RESOURCES)))
            {
                var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator", resource.Substring(STYLES_RESOURCES.Length));
                if (filePath.FileExists())
                    continue;
                Path.GetDirectoryName(filePath).DirectoryCreate();
                using (var stream = assembly.GetManifestResourceStream(resource))
                using (var file = File.Create(filePath))
                    stream.CopyTo(file);
            }
        }

        /// <summary>
        /// A document of the act templates, opened by the user, gets its panes (and its metric when
        /// the drafting program created it); the add-in's own reopening is left to the add-in.
        /// </summary>
        private void Application_DocumentOpen(Word.Document document)
        {
            if (AddinEvent)
            {
                AddinEvent = false;
                return;
            }
            try
            {
                if (Ribbon != null && IsLegislatorDocument(document))
                {
                    // the add-in works on the document just opened
                    document.Activate();
                    Ribbon.LegislatorDocumentOpened(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Logger.Execute(ex);
            }
        }

        /// <summary>
        /// The panes of a closing document go with it.
        /// </summary>
        private void Application_DocumentBeforeClose(Word.Document document, ref bool cancel)
        {
            foreach (var pane in CustomTaskPanes.Where(x => x.Window == document.ActiveWindow).ToList())
                CustomTaskPanes.Remove(pane);
        }

        private bool savingAttachment;

        /// <summary>
        /// An attachment opened from a package for editing goes back into its package when it is
        /// saved.
        /// </summary>
        private void Application_DocumentBeforeSave(Word.Document document, ref bool saveAsUI, ref bool cancel)
        {
            if (savingAttachment)
                return;
            using (var getAttachmentLegislatorInfoController = new GetAttachmentLegislatorInfoController())
            {
                if (getAttachmentLegislatorInfoController.Execute(document) == null)
                    return;
            }
            try
            {
                savingAttachment = true;
                cancel = true;
                using (var controller = new SaveAttachmentToZipxFileController())
                {
                    controller.SaveAttachmentToZipxFile(document);
                }
            }
            finally
            {
                savingAttachment = false;
            }
        }

        private void Application_WindowSelectionChange(Word.Selection selection)
        {
            try
            {
                var document = GetDocument();
                if (document == null || selection.Paragraphs.Count == 0)
                    return;
                var style = selection.Paragraphs.First.get_Style() as Word.Style;
                foreach (var pane in CustomTaskPanes.Where(x => x.Window == document.ActiveWindow && x.Control is StylesTreeControl))
                    ((StylesTreeControl)pane.Control).SelectStyle(style?.NameLocal);
            }
            catch (Exception ex)
            {
                Logger.Execute(ex);
            }
        }

        /// <summary>
        /// Opens a document in Word.
        /// </summary>
        internal Word.Document OpenDocument(string filePath, bool readOnly)
        {
            return Application.Documents.Open(filePath, ReadOnly: readOnly);
        }

        /// <summary>
        /// The active document, or null when none is open.
        /// </summary>
        internal Word.Document GetDocument()
        {
            return Application.Documents.Count > 0 ? Application.ActiveDocument : null;
        }

        /// <summary>
        /// Whether the document (the active one when none is given) is attached to one of the act
        /// templates.
        /// </summary>
        internal bool IsLegislatorDocument(Word.Document document = null)
        {
            document = document ?? GetDocument();
            if (document == null)
                return false;
            using (var controller = new GetAttachedTemplateNameFromWordDocumentController())
            {
                var templateName = controller.Execute(document);
                return templateName.IsNotNullOrEmpty() && templateName.GetEnumByDescription<LegalActTemplateType>() != LegalActTemplateType.None;
            }
        }

        /// <summary>
        /// Whether the act of the document (the active one when none is given) is signed: the document
        /// carries signatures, or the act in its package does.
        /// </summary>
        internal bool IsDocumentSigned(Word.Document document = null)
        {
            document = document ?? GetDocument();
            if (document == null)
                return false;
            if (document.Signatures.Count > 0)
                return true;
            try
            {
                string zipxFilePath;
                using (var controller = new GetLegislatorInfoController())
                {
                    zipxFilePath = controller.Execute(document)?.ZipxFilePath;
                }
                if (!zipxFilePath.FileExists())
                    return false;
                using (var controller = new ZipxFileOpenController())
                {
                    var zipx = controller.Execute(zipxFilePath);
                    return zipx.FileExists(ZipxFiles.XML) && zipx.GetFile(ZipxFiles.XML).ToXElement().Descendants().Any(x => x.Name.LocalName == "Signature");
                }
            }
            catch (Exception ex)
            {
                Logger.Execute(ex);
                return false;
            }
        }

        /// <summary>
        /// Whether the active document is blocked (protected for reading only).
        /// </summary>
        internal bool IsDocumentBlocked()
        {
            var document = GetDocument();
            return document != null && document.ProtectionType == Word.WdProtectionType.wdAllowOnlyReading;
        }

        /// <summary>
        /// The Office theme the user chose, which the panes take their colours from.
        /// </summary>
        internal OfficeTheme GetThemeIndex()
        {
            using (var key = Registry.CurrentUser.OpenSubKey($@"Software\Microsoft\Office\{Application.Version}\Common"))
            {
                var value = key?.GetValue("UI Theme");
                return value is int theme && Enum.IsDefined(typeof(OfficeTheme), theme) ? (OfficeTheme)theme : OfficeTheme.Colorful;
            }
        }

        /// <summary>
        /// The other documents' windows are minimized and the document's window gets the focus.
        /// </summary>
        internal void MinimizeOtherWindowsAndSetFocusToFreshlyOpened(Word.Document document)
        {
            foreach (Word.Document other in Application.Documents)
            {
                if (other != document)
                    other.ActiveWindow.WindowState = Word.WdWindowState.wdWindowStateMinimize;
            }
            document.Activate();
        }
    }
}
