/*
 * Implements the Office ribbon callbacks for the Word add-in. Office first asks GetCustomUI for
 * the markup and passes the IRibbonUI handle to RibbonLoad. After that it calls the get* callbacks
 * for labels, images, visibility, enabled and pressed states, and sends clicks to OnAction,
 * ToggleButtonOnAction, OnContextMenuButtonAction and CustomSave. Document state comes from
 * Globals.ThisAddIn: its shared WordmlController wraps the active document, and its blocked,
 * signed and legislator checks decide which controls show. Actions hand their work to short-lived
 * controllers in using blocks, which save to a zipx container, sign, block with a development
 * signature, build the structure tree and XML, or render PDFs. Several actions close the document,
 * overwrite its file and reopen it read-only, then rebuild the task panes and call Invalidate so
 * Office queries the callbacks again.
 */
using CommonShared.BrameBex;
using CommonShared.BrameBex.Controllers;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using Legislator.Attributes;
using Legislator.Common;
using Legislator.Enumerations;
using Legislator.Enumerations.Extensions;
using Legislator.Extensions;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.ErrorModel;
using Legislator.Magic.Document.Model.Forms;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.DocumentsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.EditRedaction;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.ErrorControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InfoFilesControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.InitControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.SigningControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.SigningValidationControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.ZipxControllers;
using Legislator.Magic.Document.Model.Styles;
using Legislator.Magic.Document.Model.Tree;
using Legislator.Magic.Document.Model.XmlInfoFiles;
using Legislator.Magic.Templates;
using Legislator.Magic.WordAddin.Controllers;
using Legislator.Magic.WordAddin.Controllers.DialogsControllers;
using Legislator.Magic.WordAddin.Controllers.DocumentItemsControllers;
using Legislator.Magic.WordAddin.Controllers.ElementsControllers;
using Legislator.Magic.WordAddin.Controllers.PopupMenuControllers;
using Legislator.Magic.WordAddin.Controllers.StylesControllers;
using Legislator.Magic.WordAddin.Controllers.TreeItemsControllers;
using Legislator.Magic.WordAddin.Controllers.CreateXmlWithAppendedImages;
using Legislator.Magic.WordAddin.Controls;
using Legislator.Magic.WordAddin.Forms;
using Legislator.Zipx.Controllers;
using Legislator.Zipx.Package;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlValidationControllers;
using Legislator.Zipx;
using System.Reflection;
using Legislator.Magic.WordAddin.Controllers.SigningForBlockWordDocument;

namespace Legislator.Magic.WordAddin
{
    /// <summary>
    /// The class must be COM-visible because Office resolves the callback names given in the ribbon
    /// markup through COM on this instance.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Title given to the structure task pane when it is created and used again to find it in
        /// IsPaneVisible; it is also the btnShowTree label, so changing it changes both the lookup
        /// and the display.
        /// </summary>
        private const string STRUCTURE_PANE_CAPTION = "SWIP Legislator";
        /// <summary>
        /// Title of the styles task pane, also returned as the ShowAllStyles label; IsPaneVisible
        /// matches titles exactly, so it must stay equal to the title passed to CustomTaskPanes.Add
        /// in ShowAllStyles.
        /// </summary>
        private const string ALL_UNITS_STYLES = "Wszystkie style";

        /// <summary>
        /// Set in RibbonLoad. Invalidate checks it before use, while
        /// ShowUnitsTabIfDocumentIsSignedOrBlocked calls ActivateTab on it directly.
        /// </summary>
        private IRibbonUI ribbon;
        /// <summary>
        /// Cache for IsWord2013: null until the first check, then the stored result, so the version
        /// controller runs only once.
        /// </summary>
        bool? m_IsWord2013;

        /// <summary>
        /// Proxy to the add-in's shared controller, so the methods here and the rest of the add-in
        /// work on the same document wrapper; assigning it replaces that wrapper globally.
        /// </summary>
        public WordmlController WordmlController
        {
            get { return Globals.ThisAddIn.WordmlController; }
            set { Globals.ThisAddIn.WordmlController = value; }
        }

        /// <summary>
        /// Each read asks the add-in again, so a value can change between two reads in one
        /// callback; GetVisible copies all of them into locals first for that reason.
        /// </summary>
        public bool IsBlocked => Globals.ThisAddIn.IsDocumentBlocked();
        public bool IsLegislatorDocument => Globals.ThisAddIn.IsLegislatorDocument();
        public bool IsDocumentSigned => Globals.ThisAddIn.IsDocumentSigned();
        /// <summary>
        /// Creates the path controller from the open document's full name on first read and keeps
        /// it for later reads, even after another document becomes active. With no open document it
        /// stays null and the property returns false, and creation is tried again on the next read.
        /// </summary>
        public bool IsDocumentFromRedaction
        {
            get
            {
                if (redactionController.IsNull())
                {
                    var openedDocument = Globals.ThisAddIn.GetDocument();
                    if (openedDocument.IsNotNull())
                        redactionController = new GetFilesPathsFromFileOpenedByLegislatorController(openedDocument.FullName);
                }

                return redactionController != null && redactionController.IsDocumentOpenedByLegislatorFromRedaction();
            }
        }

        /// <summary>
        /// Cache filled only by IsDocumentFromRedaction; BlockDocument builds its own local
        /// controller for the reopened file instead of using this one.
        /// </summary>
        private GetFilesPathsFromFileOpenedByLegislatorController redactionController;

        /// <summary>
        /// Delays the post-open tab switch by one second; its Tag carries the bool later passed as
        /// ribbonShouldBeToggled.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Created on the first AttachmentEdit click and reused afterwards, unlike the delete and
        /// metadata controllers, which are disposed after each click.
        /// </summary>
        public CreatePopupMenuButtonToEditAttachmentController popupMenuEditAttachmentController;

        public Ribbon()
        {
            // The timer is built disabled; only the two LegislatorDocumentOpened overloads set its
            // Tag and start it.
            this.timer = new System.Windows.Forms.Timer
            {
                Interval = 1000,
                Enabled = false,
            };
            // One-shot handler: the timer is stopped before acting, so each Start yields a single
            // call. Tag must hold a bool, because ExecuteActionAfterOpenZipxFromDoubleMouseClick
            // casts it directly.
            timer.Tick += delegate (object sender, EventArgs e)
            {
                timer.Stop();
                ExecuteActionAfterOpenZipxFromDoubleMouseClick(this.timer.Tag);
            };
        }

        /// <summary>
        /// Return the XML markup
        /// </summary>
        /// <param name="ribbonID">Name of the Ribbon</param>
        /// <returns>The ribbon XML markup.</returns>
        public string GetCustomUI(string ribbonID)
        {
            // The ribbon id is ignored, so Office gets the same markup for every ribbon it asks
            // about.
            return GetCustomUI();
        }

        /// <summary>
        /// Loads the embedded markup and adapts it to the host. On version 12 it swaps in the older
        /// customUI namespace and drops backstage; otherwise it injects the recent-files list and
        /// drops officeMenu. Returns null when the resource is missing, because nothing is done on
        /// an empty result.
        /// </summary>
        private string GetCustomUI()
        {
            var xml = Ribbon.GetResourceText("Legislator.Magic.WordAddin.Ribbon.xml");
            if (xml.IsNotNullOrEmpty())
            {
                // The newer namespace is replaced as plain text before any parsing, so the swap
                // still applies even if the parse below fails.
                if (IsWord2007())
                {
                    // remove word 2010 constructions:
                    var w2007 = "http://schemas.microsoft.com/office/2006/01/customui";
                    var w2010 = "http://schemas.microsoft.com/office/2009/07/customui";
                    xml = xml.Replace(w2010, w2007);

                    // A parse failure is swallowed and the namespace-rewritten markup is returned
                    // with backstage still in it.
                    try
                    {
                        // remove backstage tag:
                        var root = XElement.Parse(xml);
                        // Only direct children of the root are searched here, so a backstage
                        // element nested deeper would stay.
                        root.Elements().Where(x => x.Name.LocalName == "backstage").Remove();
                        xml = root.ToString();
                    }
                    catch { }

                }
                else
                {
                    // Any failure while loading or injecting the recent list leaves the markup
                    // unchanged and moves on to the officeMenu removal.
                    try
                    {                        
                        // create list of recent units and insert it into xml:

                        if (Globals.ThisAddIn.RecentList.IsNull())
                        {
                            // The recent list is read once and cached on the add-in; later markup
                            // requests reuse it, and SignAndSave passes the same list to the
                            // signer.
                            using (var getListController = new OpenRecentZipxFileListController())
                            {
                                Globals.ThisAddIn.RecentList = getListController.Execute();
                            }
                        }

                        using (var createRecentList = new CreateRecentZipxFileListRibbonXmlController())
                        {
                            xml = createRecentList.Execute(xml, Globals.ThisAddIn.RecentList);
                        }
                    }
                    catch { }

                    // Unlike the backstage removal above, this searches all descendants; a parse
                    // failure returns the markup with officeMenu left in.
                    try
                    {
                        // remove officeMenu tag:
                        var root = XElement.Parse(xml);
                        root.Descendants().Where(x => x.Name.LocalName == "officeMenu").Remove();
                        xml = root.ToString();
                    }
                    catch { }
                }
            }
            return xml;
        }

        /// <summary>
        /// Tagged controls are unit buttons whose tag has the form 'styleId|UnitName'. The part
        /// after the first '|' is parsed as a LegalActUnit and its description becomes the label,
        /// so such a tag must contain a '|' followed by a valid unit name. Untagged ids go through
        /// the fixed switch below.
        /// </summary>
        public string GetLabel(IRibbonControl control)
        {
            if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
            {
                if (control.Tag.IsNotNullOrEmpty())
                    return control.Tag.Split('|')[1].GetEnumByName<LegalActUnit>().GetDescription();
                else
                {
                    // The group labels return an empty string while the document is blocked or
                    // signed; GetVisibleUnit is called with null because it never reads its
                    // argument.
                    switch (control.Id)
                    {
                        case "legislatorInfoLabel1":
                            return $"SWIP Legislator dla Ministerstw i Urzędów Centralnych umożliwia tworzenie aktów prawnych, ich podpisywanie i przekazywanie do Rządowego Centrum Legislacji celem ogłoszenia w Dzienniku Ustaw lub Monitorze Polskim. Pliki tworzone przez program można również ogłaszać w Dziennikach Urzędowych Ministrów i w Dziennikach Urzędów Centralnych przy pomocy systemu „Elektroniczne Dzienniki Urzędowe” firmy SOLMEREN PRO sp. z o.o.";
                        case "legislatorInfo":
                            return $"SWIP Legislator dla Ministerstw i Urzędów Centralnych";
                        case "versionInfo":
                            try
                            {
                                // Prefers the deployment version; any exception, including one
                                // from a runtime without the deployment API, falls through to the
                                // assembly version below.
                                var deployedVersion = GetClickOnceVersion();
                                if (deployedVersion != null)
                                    return "Wersja: " + deployedVersion.ToString();
                            }
                            catch { }
                            // Fallback label built from the executing assembly's Version and
                            // DevInfo values, joined with a dot.
                            var info = new CommonShared.AssemblyInformation(Assembly.GetExecutingAssembly());
                            return $"Wersja: {info.Version}.{info.DevInfo}";
                        case "cyveraInfo":
                            return "\r\n00-950 Warszawa\r\nul. Przykładowa 1\r\ninfolinia: 800 000 000\r\ninfolinia dla tel. kom. +48 (22) 000 00 00\r\nfax: +48 (22) 000 00 01\r\n\r\nKRS: 0000000000 Spółka zarejestrowana w Sądzie Rejonowym dla M. ST. Warszawy w Warszawie, XIII Wydział Gospodarczy KRS. Wysokość kapitału zakładowego: 50 000 zł";
                        case "TabLegislatorMagicUnits":
                            // IsWord2013 caches its answer, so the version controller behind this
                            // label only runs on the first request.
                            return IsWord2013() ? "JEDNOSTKI" : "Jednostki";
                        case "HigherOrderedElementsGroup":
                            return GetVisibleUnit(null) ? "Jednostki systematyzacyjne wyższego stopnia" : "";
                        case "RedactionalElementsGroup":
                            return GetVisibleUnit(null) ? "Jednostki redakcyjne" : "";
                        case "OtherElementsGroup":
                            return GetVisibleUnit(null) ? "Inne jednostki" : "";
                        case "Utils":
                            return "Narzędzia";
                        case "CustomElementsGroupInInsertTab":
                            return GetVisibleUnit(null) ? "Załączniki" : "";
                        case "ShowAllStyles":
                            return GetVisibleUnit(null) ? ALL_UNITS_STYLES : "";
                        case "btnShowTree":
                            return STRUCTURE_PANE_CAPTION;
                    }
                }
            }
            // Returned for a null control, an empty id, or an untagged id that the switch does not
            // list.
            return "Nieznany";
        }

        /// <summary>
        /// The ClickOnce version, or null when the add-in was not installed by ClickOnce. It stands in
        /// its own method so that a runtime without ClickOnce (Mono's System.Deployment is empty)
        /// fails inside the caller's try.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Version GetClickOnceVersion()
        {
            // IsNetworkDeployed is checked first because CurrentDeployment throws when the
            // application was not deployed that way.
            return System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed
                ? System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion : null;
        }

        /// <summary>
        /// Only tagged unit buttons get a supertip, taken from the unit-type metadata of the name
        /// after '|'. A null unit type, or any untagged control, gives an empty string.
        /// </summary>
        public string GetSupertip(IRibbonControl control)
        {
            if (control.IsNotNull() && control.Id.IsNotNullOrEmpty() && control.Tag.IsNotNullOrEmpty())
            {
                var unitType = control.Tag.Split('|')[1].GetEnumByName<LegalActUnit>().GetUnitType();
                if (unitType.IsNotNull())
                    return unitType.SuperTip;
            }
            return string.Empty;
        }

        /// <summary>
        /// Tagged controls first look for an image resource whose key equals the tag's unit name,
        /// ignoring case. If none matches they fall through to the id switch like untagged
        /// controls, where an unlisted id gets the unknown image.
        /// </summary>
        public Bitmap GetImage(IRibbonControl control)
        {
            if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
            {
                if (control.Tag.IsNotNullOrEmpty())
                {
                    // Example: a tag ending in '|Book' returns the image resource whose key is
                    // 'book' in any casing; a tag naming no image resource skips the loop result
                    // and reaches the switch.
                    var t = control.Tag.Split('|');
                    // Both the createIfNotExists and tryParents arguments are true, so when no
                    // en-US set exists the parent (neutral) resources are searched.
                    var resourceset = Magic.WordAddin.Properties.Resources.ResourceManager.GetResourceSet(new System.Globalization.CultureInfo("en-US"), true, true);
                    if (resourceset.IsNotNull())
                    {
                        var enumerator = resourceset.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            // Only image entries are compared, and the value is returned with 'as
                            // Bitmap', so an Image that is not a Bitmap comes back as null.
                            if (enumerator.Entry.Value is Image)
                            {
                                if (enumerator.Entry.Key.ToString().ToLower() == t[1].ToLower())
                                    return (enumerator.Entry.Value as Bitmap);

                            }
                        }
                    }
                }
                switch (control.Id)
                {
                    case "taskInfo":
                    case "LegislatorLogo":
                        return Magic.WordAddin.Properties.Resources.Legislator_48;
                    case "Bullet1":
                    case "Bullet2":
                    case "Bullet3":
                    case "Bullet4":
                        return Magic.WordAddin.Properties.Resources.Bullet;
                    case "TaskOpenZipx":
                    case "TaskPublishAsZipx":
                    case "TaskShareAsZipx":
                    case "TaskSaveAsZipx":
                        return Magic.WordAddin.Properties.Resources.legislator_gov32;
                    case "btnCreateSimpleLegalAct2":
                    case "btnCreateSimpleLegalAct":
                        return Magic.WordAddin.Properties.Resources.NewLegislatorFile;
                    case "btnCreateConsolidation":
                        return Magic.WordAddin.Properties.Resources.NewLegislatorConsolidationFile;
                    case "ExportGroup":
                        return Magic.WordAddin.Properties.Resources.Preview32;
                    case "RedactionalElementsGroup":
                        return Magic.WordAddin.Properties.Resources.article;
                    case "HigherOrderedElementsGroup":
                        return Magic.WordAddin.Properties.Resources.book;
                    default:
                        return Magic.WordAddin.Properties.Resources.unknown;
                }
            }
            return Magic.WordAddin.Properties.Resources.unknown;
        }

        /// <summary>
        /// Every recent-file entry gets the same fixed icon, whichever control asks.
        /// </summary>
        public Bitmap GetImageRecent(IRibbonControl control)
        {
            return Magic.WordAddin.Properties.Resources.LegislatorFile;
        }

        /// <summary>
        /// Same fixed icon for every consolidation entry in the recent list.
        /// </summary>
        public Bitmap GetImageConsolidationRecent(IRibbonControl control)
        {
            return Magic.WordAddin.Properties.Resources.LegislatorConsolidationFile;
        }

        /// <summary>
        /// Ignores the control: unit controls show only while the document is neither blocked nor
        /// signed.
        /// </summary>
        public bool GetVisibleUnit(IRibbonControl control)
        {
            return !IsBlocked && !IsDocumentSigned;
        }

        public bool GetVisible(IRibbonControl control)
        {
            // The four states are read once each, so every case below sees one consistent
            // snapshot.
            var isLegislatorDocament = IsLegislatorDocument;
            var isDocumentSigned = IsDocumentSigned;
            var isDocumentFromRedaction = IsDocumentFromRedaction;
            var isDocumentBlocked = IsBlocked;

            var isDocumentSignedOrBlocked = isDocumentSigned || isDocumentBlocked;
            var isDocumentAvailableToEdit = !isDocumentSigned && !isDocumentBlocked;
            if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
            {
                switch (control.Id)
                {
                    // The attach-template group is offered only for documents that are not yet
                    // legislator documents.
                    case "grSetTemplate":
                        return !isLegislatorDocament;
                    case "Developer":
                        return false;
                    case "grVerifySign2":
                    case "grVerifySign":
                    case "btnVerifyZipxOnUnitsTab":
                    case "btnShowSignaturesZipxOnUnitsTab":
                    case "btnRemoveSignaturesZipxOnUnitsTab":
                        // The signature verify, show and remove controls appear only on signed
                        // legislator documents.
                        return isLegislatorDocament && isDocumentSigned;
                    case "HigherOrderedElementsGroup":
                    case "RedactionalElementsGroup":
                    case "OtherElementsGroup":
                    case "CustomElementsGroupInInsertTab":
                        return isLegislatorDocament && isDocumentAvailableToEdit;
                    case "BlockingOptions":
                        // Example: a signed legislator document from redaction still shows
                        // BlockingOptions; a signed document that is not from redaction hides it.
                        return isLegislatorDocament && (!isDocumentSigned || isDocumentFromRedaction);
                    case "btnBlockDocument":
                        // && binds tighter than ||: the button shows when the document is not
                        // blocked, or when it is from redaction and neither signed nor blocked.
                        // Example: blocked and from redaction → hidden, because the document is
                        // not available to edit.
                        return isLegislatorDocament && (!isDocumentBlocked || isDocumentFromRedaction && isDocumentAvailableToEdit);
                    case "btnUnlockDocument":
                        // Shows when the document is blocked, or when it is from redaction and
                        // signed or blocked. Example: signed, not blocked, from redaction → shown;
                        // signed and not from redaction → hidden.
                        return isLegislatorDocament && (isDocumentBlocked || isDocumentFromRedaction && isDocumentSignedOrBlocked);
                    case "ShowAllStyles":
                        return isLegislatorDocament && isDocumentAvailableToEdit;
                    case "CreateTemplates":
                        return false;
                }
            }
            // Ids not in the switch, and a null control, are visible exactly when the document is
            // a legislator document.
            return isLegislatorDocament;
        }

        /// <summary>
        /// Handler for the plain open event. If the path controller reports a new, unsaved document
        /// created by the add-in, the metric dialog runs first. Then the panes are shown according
        /// to the stored visibility, and the deferred units-tab switch is queued.
        /// </summary>
        internal void LegislatorDocumentOpened(object sender, EventArgs e)
        {
            var filePathsModel = new GetFilesPathsFromFileOpenedByLegislatorController(WordmlController.Document.FullName)
                .IsDocumentNotSavedAndHasBeenCreatedAndOpenedByLegislator();
            if (filePathsModel)
                using (var controller = new CreateMetricInNewDocumentController())
                {
                    controller.Execute(new MarkDialogForm(), WordmlController);
                }

            ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());

            // The tag is always true here, so the deferred call toggles the ribbon before it
            // activates the units tab.
            var blockIfDocumentNotSavedAndHasBeenCreatedAndOpenedByLegislator = true;
            timer.Tag = blockIfDocumentNotSavedAndHasBeenCreatedAndOpenedByLegislator;
            timer.Start();
        }

        /// <summary>
        /// Overload carrying a bool payload that decides whether the ribbon is toggled; SignAndSave
        /// raises it with false. Unlike the other overload it never runs the metric dialog.
        /// </summary>
        internal void LegislatorDocumentOpened(object sender, Solmeren.Common.Interfeces.EventArgs<bool> e)
        {
            ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
            timer.Tag = e.Entity;
            timer.Start();
        }

        /// <summary>
        /// The label depends on whether the selected bookmark attachment is a PDF; any other id, a
        /// null control or a non-legislator document gets the fallback label.
        /// </summary>
        public string GetContextMenuButtonLabel(IRibbonControl control)
        {
            if (control.IsNotNull() && control.Id == "AttachmentEdit" && IsLegislatorDocument)
            {
                using (var wordBookmarkController = new WordBookmarkController())
                {
                    return wordBookmarkController.IsAttachmentPdfDocument(Globals.ThisAddIn.Application.Selection) ? "Podgląd załącznika" : "Edytuj załącznik";
                }
            }

            return "Nieznany element";
        }

        /// <summary>
        /// The control id is not checked: every context-menu button using this callback shows only
        /// for unsigned legislator documents whose selection includes a bookmark.
        /// </summary>
        public bool GetContextMenuButtonVisible(IRibbonControl control)
        {
            if (IsLegislatorDocument && !IsDocumentSigned)
            {
                var result = false;
                using (var wordBookmarkController = new WordBookmarkController())
                {
                    result = wordBookmarkController.CheckWhetherSelectionIncludesBookmark(Globals.ThisAddIn.Application.Selection);
                }
                return result;
            }

            return false;
        }

        /// <summary>
        /// Tagged unit buttons and ShowAllStyles are enabled for unsigned legislator documents, and
        /// the blocked state is not checked here. signInfo is enabled for any legislator document;
        /// every other id, and a null control, is disabled.
        /// </summary>
        public bool GetEnabled(IRibbonControl control)
        {
            if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
            {
                if (control.Tag.IsNotNullOrEmpty() || control.Id == "ShowAllStyles")
                    return IsLegislatorDocument && !IsDocumentSigned;
                else if (control.Id == "signInfo")
                    return IsLegislatorDocument;
            }
            return false;
        }

        /// <summary>
        /// Every backstage group that uses this callback gets the warning style.
        /// </summary>
        public BackstageGroupStyle GetStyle(IRibbonControl control)
        {
            return BackstageGroupStyle.BackstageGroupStyleWarning;
        }

        /// <summary>
        /// Recent-list entries carry the zipx path in their tag, which is passed straight to the
        /// open controller; entries without a tag do nothing.
        /// </summary>
        public void OnActionRecent(IRibbonControl control)
        {
            if (control.IsNotNull() && control.Id.IsNotNullOrEmpty() && control.Tag.IsNotNullOrEmpty())
            {
                using (var controller = new OpenZipxFileController())
                {
                    controller.Execute(control.Tag);
                }
            }
        }

        /// <summary>
        /// The pressed state shows whether the matching pane exists on the document's window and is
        /// visible; other ids report not pressed.
        /// </summary>
        public bool GetPressed(IRibbonControl control)
        {
            switch (control.Id)
            {
                case "btnShowTree":
                    CustomTaskPane taskPane = null;
                    return IsPaneVisible(STRUCTURE_PANE_CAPTION, out taskPane);

                case "ShowAllStyles":
                    CustomTaskPane taskPane2 = null;
                    return IsPaneVisible(ALL_UNITS_STYLES, out taskPane2);
            }
            return false;
        }

        /// <summary>
        /// The pressed argument is ignored. Each toggle looks at the pane's actual visibility,
        /// flips it, then stores both pane states so later document opens restore them. Exceptions
        /// are logged when a logger exists and otherwise dropped.
        /// </summary>
        public void ToggleButtonOnAction(IRibbonControl control, bool pressed)
        {
            try
            {
                switch (control.Id)
                {
                    case "btnShowTree":
                        CustomTaskPane taskPane = null;
                        // A hidden or missing structure pane is rebuilt by CreateTree instead of
                        // just being shown, so its tree matches the current text.
                        if (IsPaneVisible(STRUCTURE_PANE_CAPTION, out taskPane))
                        {
                            taskPane.Visible = false;
                        }
                        else
                        {
                            CreateTree();
                        }
                        using (var controller = new SetPaneVisibilityController())
                        {
                            // Both visibilities are read after the change, so what gets stored is
                            // the resulting state, not the requested one.
                            controller.Execute(new PaneVisibility
                            {
                                StructurePaneVisibility = IsPaneVisible(STRUCTURE_PANE_CAPTION, out taskPane),
                                AllStylesPaneVisibility = IsPaneVisible(ALL_UNITS_STYLES, out taskPane)
                            });
                        }
                        break;
                    case "ShowAllStyles":

                        CustomTaskPane taskPane2 = null;
                        // The styles pane cannot be opened or closed on a signed or blocked
                        // document, but the current visibilities are still stored below.
                        if (IsDocumentSigned == false && IsBlocked == false)
                        {
                            if (IsPaneVisible(ALL_UNITS_STYLES, out taskPane2))
                                taskPane2.Visible = false;
                            else
                                ShowAllStyles();
                        }

                        using (var controller = new SetPaneVisibilityController())
                        {
                            controller.Execute(new PaneVisibility
                            {
                                AllStylesPaneVisibility = IsPaneVisible(ALL_UNITS_STYLES, out taskPane2),
                                StructurePaneVisibility = IsPaneVisible(STRUCTURE_PANE_CAPTION, out taskPane2),
                            });
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.Logger.IsNotNull())
                {
                    Globals.ThisAddIn.Logger.Execute(ex);
                }
            }
        }

        /// <summary>
        /// Replaces Word's save command. A legislator document that has no zipx yet is saved as a
        /// zipx instead, with SaveAsZipxFlag set around that call; every other case goes through
        /// SaveDefault. The cancelDefault argument is not read, and a null control does nothing.
        /// </summary>
        public void CustomSave(IRibbonControl control, bool cancelDefault)
        {
            if (control.IsNotNull())
            {
                var doc = Globals.ThisAddIn.GetDocument();
                if (doc.IsNotNullOrMissing() && !SaveAsZipxFlag && Globals.ThisAddIn.IsLegislatorDocument(doc))
                {
                    using (var zipxController = new SaveAsZipxFileController())
                    {
                        if (!zipxController.HasZipxFile(doc))
                        {
                            // The flag is true only while the zipx controller runs, so a save
                            // command that re-enters CustomSave during it takes the SaveDefault
                            // branch.
                            SaveAsZipxFlag = true;
                            zipxController.Execute(doc);
                            SaveAsZipxFlag = false;
                        }
                        else
                            SaveDefault(control, doc);
                    }

                }
                else
                {
                    SaveDefault(control, doc);
                }
            }
        }

        /// <summary>
        /// The two Save As ids call SaveAs with no arguments, and every other id saves in place.
        /// Any exception, including one from a null document, is swallowed.
        /// </summary>
        private void SaveDefault(IRibbonControl control, Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
                    switch (control.Id)
                    {
                        case "FileSaveAs":
                        case "FileSaveAsOtherFormats":
                            doc.SaveAs();
                            break;
                        default:
                            doc.Save();
                            break;
                    }
            }
            catch { }
        }

        /// <summary>
        /// Re-entrancy guard for CustomSave; see there.
        /// </summary>
        bool SaveAsZipxFlag = false;

        /// <summary>
        /// Single dispatcher for ribbon buttons: tagged buttons insert units, and untagged ids map
        /// to the actions below. Any exception is logged when a logger exists and then shown to the
        /// user, so action methods can throw to abort, as ValidateZipxFilePath does.
        /// </summary>
        public void OnAction(IRibbonControl control)
        {
            try
            {
                if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
                {
                    if (control.Tag.IsNotNullOrEmpty())
                        OnActionCreateNewUnit(control);
                    else
                        switch (control.Id)
                        {
                            case "btnSetTemplate":
                                AttachTemplate();
                                break;
                            case "btnCreateSimpleLegalAct2":
                                // Both create buttons open a new act and refresh the application
                                // icon; only the variant ending in 2 also runs the metric dialog.
                                CreateSimpleLegalAct(appendMetric: true);
                                CreateApplicationIcon();
                                break;
                            case "btnCreateSimpleLegalAct":
                                CreateSimpleLegalAct(appendMetric: false);
                                CreateApplicationIcon();
                                break;
                            case "btnCreateConsolidation":
                                CreateConsolidation();
                                CreateApplicationIcon();
                                break;
                            case "btnOpenDocx":
                                OpenDocx();
                                break;
                            case "btnOpenZipx":
                            case "btnOpenZipx2":
                                OpenZipx();
                                CreateApplicationIcon();
                                break;
                            case "btnPublishAsZipx":
                            case "btnShareAsZipx":
                            case "btnSaveAsZipx":
                            case "btnSaveAsZipx2":
                                SaveAsZipx();
                                break;
                            case "btnSignAndPublishAsZipx":
                            case "btnSignAndShareAsZipx":
                            case "btnSignAndSaveAsZipx":
                            case "btnSignAndSaveAsZipx2":
                            case "btnSignAndSaveAsZipxOnUnitsTab":
                            case "buttonSignWithDateOnUnitTab":
                                SignAndSave();
                                break;
                            case "btnSignAndShareAsZipxWithoutDate":
                            case "btnSignAndSaveAsZipxWithoutDate":
                            case "btnSignAndSaveAsZipx2WithoutDate":
                            case "buttonSignWithoutDateOnUnitTab":
                            case "btnSignAndPublishAsZipxWithoutDate":
                                SignAndSave(withoutDateAndNumber: true);
                                break;
                            case "btnVerifyZipx":
                            case "btnVerifyZipxOnUnitsTab":
                                VerifyZipx();
                                break;
                            case "btnShowSignaturesZipx":
                            case "btnShowSignaturesZipxOnUnitsTab":
                                ShowSignaturesZipx();
                                break;
                            case "btnRemoveSignaturesZipxOnUnitsTab":
                                RemoveSignaturesZipx();
                                break;
                            case "CreateXml":
                                CreateXml();
                                break;
                            case "CreatePdfWord3":
                            case "CreatePdfWord2":
                                // The ids ending in 2 or 3 show a save dialog for the PDF; the
                                // plain ids only open the generated file.
                                CreatePdfWord(savePdf: true);
                                break;
                            case "CreatePdfWord":
                                CreatePdfWord();
                                break;
                            case "CreatePdf2":
                            case "CreatePdf3":
                                CreatePdf(savePdf: true);
                                break;
                            case "CreatePdf":
                                CreatePdf();
                                break;
                            case "CreateJson":
                                CreateJson();
                                break;
                            case "btnBlockDocument":
                                BlockDocument(block: true);
                                break;
                            case "btnUnlockDocument":
                                BlockDocument(block: false);
                                break;
                            case "CreateTemplates":
                                // Asks before redeploying the templates for the running Word
                                // version; answering No does nothing.
                                if (XtraMessageBox.Show("Czy na pewno zainstalować szablony?", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    using (var deleteTemplatesController = new DeployWordTemplate())
                                    {
                                        deleteTemplatesController.UpdateTemplateForCurrentUser(Globals.ThisAddIn.Application.Version);
                                        XtraMessageBox.Show("Szablony zostały zainstalowane w zakładce Plik->Nowy.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    }
                                }
                                break;

                            case "GetWordml":
                                // Developer aid: writes the controller's WordML to wordml.xml in
                                // the document's temporary directory and opens it with the shell's
                                // default handler if the file was written.
                                XElement wordml = WordmlController.Execute();
                                var pathWordml = string.Empty;
                                using (var createTempDirController = new CreateTemporaryDirectoryForDocumentController())
                                {
                                    pathWordml = Path.Combine(createTempDirController.Execute(WordmlController.Document), "wordml.xml");
                                }
                                wordml.Save(pathWordml);
                                if (pathWordml.FileExists())
                                    System.Diagnostics.Process.Start(pathWordml);
                                break;
                        }
                }
            }
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.Logger.IsNotNull())
                    Globals.ThisAddIn.Logger.Execute(ex);

                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Blocking signs the document with a development signature, writes the result over the
        /// source file and reopens it read-only; unblocking strips the signatures by the same
        /// close-and-reopen route. A confirmation is asked unless withoutDialogs is set, and a No
        /// answer returns before Invalidate. The optional controller lets SignAndSave work on its
        /// own wrapper instead of the shared one.
        /// </summary>
        private void BlockDocument(bool block, bool withoutDialogs = false, WordmlController wordMlController = null)
        {
            var controller = wordMlController ?? WordmlController;

            var question = $"Czy chcesz {(block == true ? "zablokować" : "odblokować")} ten dokument?";
            if (withoutDialogs == false && XtraMessageBox.Show(question, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;

            if (block)
            {
                try
                {
                    FilesPathsModel filePathsModel = null;
                    try
                    {
                        // A failure here leaves the document unchanged, so the method reports it
                        // and returns without reopening or refreshing the ribbon.
                        using (var signAndBlockController = new SignWithDevelopSignatureAndBlockDocumentService(controller))
                        {
                            filePathsModel = signAndBlockController.SignAndSaveZipxWithXmlAndPdf();
                        }
                    }
                    catch (Exception ex)
                    {
                        Globals.ThisAddIn.Logger.Execute(ex);
                        XtraMessageBox.Show("Dokument nie został zablokowany ponieważ wystąpił błąd.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }

                    // AddinEvent is set before the close, as in every other close-and-reopen path
                    // in this class.
                    Globals.ThisAddIn.AddinEvent = true;
                    // Panes are removed while the document is still open, because
                    // DeleteCustomPanelsForActiveDocument matches them by the shared controller's
                    // document window.
                    DeleteCustomPanelsForActiveDocument();
                    controller.Document.Close();
                    // The document must be closed before the copy because its own source file is
                    // overwritten with the signed output; it is then reopened read-only and
                    // assigned back so later steps use the new document.
                    File.Copy(filePathsModel.DestinationFilePath, filePathsModel.SourceFilePath, true);
                    var document = Globals.ThisAddIn.OpenDocument(filePathsModel.SourceFilePath, readOnly: true);
                    controller.Document = document;

                    // A fresh path controller is built for the reopened file. When that file came
                    // from redaction, the zipx is saved again and the redaction side is told to
                    // refresh from the external zipx path.
                    var redactionController = new GetFilesPathsFromFileOpenedByLegislatorController(filePathsModel.SourceFilePath);
                    if (redactionController.IsDocumentOpenedByLegislatorFromRedaction())
                    {
                        using (var saveAsZipxController = new SaveAsZipxFileController())
                        {
                            saveAsZipxController.Execute(document);
                            new UpdateRedactionController().SaveZipxEditiorFinishAndRefreshInRedaction(redactionController.GetExternalZipxFilePath());
                        }
                    }
                    ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
                }
                catch (Exception ex)
                {
                    Globals.ThisAddIn.Logger.Execute(ex);
                    // Errors after the signing step come after the document was already blocked,
                    // which is why this message differs from the one above.
                    XtraMessageBox.Show("Dokument został zablokowany, ale wystąpił inny błąd podczas próby zapisu", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {

                try
                {
                    // Any failure while unblocking is reported to the user as a document blocked
                    // by another program.
                    RemoveSignaturesFromDocx(controller);
                }
                catch (Exception ex)
                {
                    Globals.ThisAddIn.Logger.Execute(ex);
                    XtraMessageBox.Show("Dokument został zablokowany w innym programie i nie może zostać odblokowany.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Uses the same close, copy and read-only reopen sequence as blocking, built on the
        /// removal service's output paths, then adds top spacing if the zipx carries redaction
        /// properties.
        /// </summary>
        private void RemoveSignaturesFromDocx(WordmlController wordMlController = null)
        {
            var controller = wordMlController ?? WordmlController;

            var filePathsModel = new RemoveDevelopSignAndUnlockDocumentService(WordmlController).RemoveSignaturesFromWordDocument();
            Globals.ThisAddIn.AddinEvent = true;
            DeleteCustomPanelsForActiveDocument();
            controller.Document.Close();
            File.Copy(filePathsModel.DestinationFilePath, filePathsModel.SourceFilePath, true);
            var document = Globals.ThisAddIn.OpenDocument(filePathsModel.SourceFilePath, readOnly: true);
            controller.Document = document;
            CheckIfDocumentIsFromRedactionAndInsertSpaceForMetric(document);
        }

        /// <summary>
        /// If the document's zipx contains Properties/Redaction.xml, an empty paragraph is inserted
        /// at the start and the new first paragraph gets at least 150 points of space before it;
        /// otherwise the document is left alone. Example: SpaceBefore 40 becomes 150, while 200
        /// stays 200.
        /// </summary>
        private void CheckIfDocumentIsFromRedactionAndInsertSpaceForMetric(Microsoft.Office.Interop.Word.Document openedDocument)
        {
            IZipxFile zipxFile = null;
            var zipxFilePath = GetZipxFilePath(openedDocument);
            if (zipxFilePath.IsNotNullOrEmpty())
            {
                using (var openZipxController = new OpenZipxFileController())
                {
                    zipxFile = openZipxController.Open(zipxFilePath);
                }
            }

            if (openedDocument.IsNotNull() && zipxFile != null
                && zipxFile.FileExists(new ZipxFileInfo("Properties", "Redaction.xml")))
            {
                // After InsertParagraphBefore, Paragraphs.First is the newly inserted empty
                // paragraph, so the spacing applies to it and not to the original text.
                openedDocument.Paragraphs.First.Range.InsertParagraphBefore();
                var firstParagraph = openedDocument.Paragraphs.First;
                if (firstParagraph.SpaceBefore < 150)
                {
                    firstParagraph.SpaceBefore = 150;
                }
            }
        }

        /// <summary>
        /// Returns the zipx path recorded for the document, or an empty string when no legislator
        /// info is found.
        /// </summary>
        private string GetZipxFilePath(Microsoft.Office.Interop.Word.Document openedDocument)
        {
            var zipxFilePath = string.Empty;
            using (var getLegisaltorInfoController = new GetLegislatorInfoController())
            {
                LegislatorInfo legislatorInfo = getLegisaltorInfoController.Execute(openedDocument);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            return zipxFilePath;
        }

        /// <summary>
        /// Dispatches the attachment context-menu buttons by id; other ids do nothing. Errors are
        /// logged and shown to the user, and the logger is not null-checked here.
        /// </summary>
        public void OnContextMenuButtonAction(IRibbonControl control)
        {
            try
            {
                if (control.IsNotNull() && control.Id.IsNotNullOrEmpty())
                {
                    if (control.Id == "AttachmentEdit")
                    {
                        if (popupMenuEditAttachmentController.IsNull())
                            popupMenuEditAttachmentController = new CreatePopupMenuButtonToEditAttachmentController();
                        popupMenuEditAttachmentController.Execute();
                    }
                    else if (control.Id == "AttachmentDelete")
                    {
                        using (var deleteAttachmentController = new CreatePopupMenuButtonToDeleteAttachmentController())
                        {
                            deleteAttachmentController.Execute();
                        }
                    }
                    else if (control.Id == "AttachmentMetadataEdit")
                    {
                        using (var editAttachmentMetadataController = new CreatePopupMenuButtonToEditAttachmentMetadataController())
                        {
                            editAttachmentMetadataController.Execute();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.ThisAddIn.Logger.Execute(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Developer tool: adds the declared attachment styles to the shared document if they are
        /// missing, then writes the styles configuration from that document.
        /// </summary>
        private void CreateJson()
        {
            System.Windows.Forms.MessageBox.Show("Teraz aby dodac nowe (nowo utworzone) style do szblonu nalezy zrobic to w kodzie w klasie CreateCyveRaWordStylesController. KLasa ta dodaje do styli dokumentu zadeklarowane w niej style, a następnie następuje budowanie Jsona", "Only for developers");
            var createCyveRaStylesWordController = new CreateCyveRaWordStylesController();
            createCyveRaStylesWordController.AddCyveRaAttachmentsStylesIfDontExists(Globals.ThisAddIn.WordmlController.Document);
            using (var controller = new CreateStylesConfigurationController())
            {
                controller.Execute(Globals.ThisAddIn.WordmlController.Document);
            }
        }

        /// <summary>
        /// Creates pdf file from xml, attachments and images saved in zipx.
        /// </summary>
        /// <param name="savePdf">if true, it shows save file dialog and saves pdf file after save.</param>
        private void CreatePdf(bool savePdf = false)
        {
            var temporaryDirectoryPath = string.Empty;
            var filePath = string.Empty;

            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                var legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            // Throws when the zipx file is not on disk; OnAction turns that into an error dialog.
            ValidateZipxFilePath(zipxFilePath);

            // Read-only or signed documents reuse the PDF already stored in the zipx instead of
            // rendering a new one.
            if (PdfExistsInSignedZipx(savePdf, zipxFilePath))
                return;

            TreeItem tree = null;
            using (var rootController = new CreateRootTreeItemController())
            {
                // The tree is rebuilt from the live document, with its own progress form.
                tree = rootController.Execute(WordmlController.Document, WordmlController, new ProgressForm());
            }

            if (tree.IsNotNull())
            {
                XElement xml = null;
                // create xml file:
                using (var controller = new GenerateXmlTreeItemsController(Globals.ThisAddIn.ApplicationVersion))
                {
                    xml = controller.GenerateXml(tree);
                }

                // append xml file to zipx container and save it:
                using (var controller = new ZipxFileOpenController())
                {
                    IZipxFile zipx = controller.Execute(zipxFilePath);
                    // The generated XML and every recognized image are written into the zipx and
                    // marked before rendering, because the renderer below is given the zipx path,
                    // not the XML in memory.
                    zipx.AppendFile(ZipxFiles.XML, xml);
                    foreach (var image in WordmlController.RecognizedImages)
                    {
                        zipx.AppendFile(image.FileName, image.FileData);
                    }
                    using (var saveController = new ZipxFileMarkUpdateController())
                    {
                        saveController.Execute(zipx);
                    }
                }

                // after save we can do pdf file from this zipx:
                using (var createDirController = new CreateTemporaryDirectoryForDocumentController())
                {
                    // A generated id gives each rendered PDF a unique file name in the document's
                    // temporary directory.
                    var name = CommonSharedStringExtensions.GenerateId() + ".pdf";
                    filePath = Path.Combine(createDirController.Execute(WordmlController.Document), name);
                }
                using (var getDirController = new GetLegislatorDirectoryController())
                {
                    temporaryDirectoryPath = getDirController.Execute();
                }
                using (var createPdfController = new ShowPdfFromXmlZipxController())
                {
                    createPdfController.Execute(temporaryDirectoryPath, zipxFilePath, filePath);
                    if (filePath.FileExists())
                    {
                        // When saving, the rendered file is copied to the chosen path and opened
                        // from there; the temporary copy stays where it is.
                        if (savePdf)
                        {
                            using (var saveAsPdfController = new SaveAsPdfFileDialogController())
                            {
                                var newFilePath = saveAsPdfController.Execute(null);
                                File.Copy(filePath, newFilePath, overwrite: true);
                                System.Diagnostics.Process.Start(newFilePath);
                                return;
                            }
                        }

                        System.Diagnostics.Process.Start(filePath);
                    }
                }
            }
        }

        /// <summary>
        /// Applies only to read-only or signed documents. If their zipx holds a PDF, it is written
        /// to a new uniquely named temp file or to the path picked in the save dialog, opened with
        /// the shell, and true is returned. Editable documents, or a zipx with no PDF, return false
        /// so the caller renders one.
        /// </summary>
        private bool PdfExistsInSignedZipx(bool savePdf, string zipxFilePath)
        {
            string filePath = null;
            if (WordmlController.Document.ProtectionType == WdProtectionType.wdAllowOnlyReading
                || WordmlController.Document.Signatures.Count > 0)
            {
                using (var controller = new ZipxFileOpenController())
                {
                    var pdf = controller.Execute(zipxFilePath).GetFile(ZipxFiles.PDF);
                    if (pdf.IsNotNull())
                    {
                        filePath = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId() + ".pdf");
                        if (savePdf)
                        {
                            using (var dialogController = new SaveAsPdfFileDialogController())
                            {
                                filePath = dialogController.Execute(null);
                                File.WriteAllBytes(filePath, pdf);
                            }
                        }
                        else
                            File.WriteAllBytes(filePath, pdf);

                        System.Diagnostics.Process.Start(filePath);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates pdf file from document.
        /// </summary>
        /// <param name="savePdf">if true, it shows save file dialog and saves pdf file after save.</param>
        private void CreatePdfWord(bool savePdf = false)
        {
            // Unlike CreatePdf, this renders from the Word document itself, after
            // UpdateMarkController has run on it, and the PDF controller stores the result in the
            // zipx.
            var pdfFilePath = string.Empty;
            using (var createDirController = new CreateTemporaryDirectoryForDocumentController())
            {
                // The variable holds the directory returned by the temporary-directory controller,
                // which is handed to the PDF controller as its first argument.
                pdfFilePath = createDirController.Execute(WordmlController.Document);
            }
            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                var legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            ValidateZipxFilePath(zipxFilePath);

            if (PdfExistsInSignedZipx(savePdf, zipxFilePath))
                return;

            string temporaryDirectoryPath = null;
            using (var getDirController = new GetLegislatorDirectoryController())
            {
                temporaryDirectoryPath = getDirController.Execute();
            }

            using (var testController = new UpdateMarkController())
            {
                testController.Execute(WordmlController.Document);
            }

            using (var createPdfController = new CreatePdfDocumentController())
            {
                var resultPdfFilePath = createPdfController.CreatePdfDocumentAndSaveInZipx(pdfFilePath, WordmlController.Document, zipxFilePath, temporaryDirectoryPath);
                // When no PDF file results, nothing is opened and no dialog is shown.
                if (resultPdfFilePath.FileExists())
                {
                    if (savePdf)
                    {
                        using (var controller = new SaveAsPdfFileDialogController())
                        {
                            var filePath = controller.Execute(null);
                            File.Copy(resultPdfFilePath, filePath, overwrite: true);
                            System.Diagnostics.Process.Start(filePath);
                            return;
                        }
                    }

                    System.Diagnostics.Process.Start(resultPdfFilePath);
                }
            }
        }

        private void ValidateZipxFilePath(string zipxFilePath)
        {
            // Every PDF path runs this first: any path that FileExists rejects stops the action
            // with instructions to save as zipx.
            if (!zipxFilePath.FileExists())
            {
                throw new Exception(@"Nie można wygenerować pliku PDF ponieważ nie zapisano jeszcze pliku ZIPX! Skorzystaj z menu Plik->Zapisz jako->Legislator, aby zapisać ten dokument jako plik ZIPX.");
            }
        }
        
        /// <summary>
        /// Show xml in browser.
        /// </summary>
        private void CreateXml()
        {
            // Read-only or signed documents show the XML stored in their zipx; editable documents
            // get XML generated from a fresh tree. Both are written to a uniquely named temp file
            // and opened with the shell.
            if (WordmlController.Document.ProtectionType == WdProtectionType.wdAllowOnlyReading
                || WordmlController.Document.Signatures.Count > 0)
            {
                string zipxFilePath = null;
                using (var getLegislatorInfoController = new GetLegislatorInfoController())
                {
                    var legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                    if (legislatorInfo.IsNotNull())
                        zipxFilePath = legislatorInfo.ZipxFilePath;
                }

                using (var controller = new ZipxFileOpenController())
                {
                    var xml = controller.Execute(zipxFilePath).GetFile(ZipxFiles.XML);
                    var filePath = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId() + ".xml");
                    File.WriteAllBytes(filePath, xml);
                    System.Diagnostics.Process.Start(filePath);
                }
            }
            else
            {
                TreeItem tree = null;
                using (var rootController = new CreateRootTreeItemController())
                {
                    tree = rootController.Execute(WordmlController.Document, WordmlController, new ProgressForm());
                }

                if (tree.IsNotNull())
                {
                    using (var controller = new GenerateXmlTreeItemsController(Globals.ThisAddIn.ApplicationVersion))
                    {
                        XElement xml = controller.GenerateXml(tree);
                        var filePath = Path.Combine(Path.GetTempPath(), CommonSharedStringExtensions.GenerateId() + ".xml");
                        xml.Save(filePath);
                        System.Diagnostics.Process.Start(filePath);
                    }
                }
            }
        }

        /// <summary>
        /// Show signatures of signed zipx.
        /// </summary>
        private void ShowSignaturesZipx()
        {
            // Passes the document's zipx path and the legislator directory to the signatures
            // controller; a path that was never found is passed on as null.
            string temporaryDirectoryPath = null;
            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                var legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            using (var getDirController = new GetLegislatorDirectoryController())
            {
                temporaryDirectoryPath = getDirController.Execute();
            }
            using (var signPdfController = new ShowSignaturesZipxController())
            {
                signPdfController.Execute(temporaryDirectoryPath, zipxFilePath);
            }
        }

        /// <summary>
        /// Check signatures of zipx file.
        /// </summary>
        private void VerifyZipx()
        {
            // Same path lookup as ShowSignaturesZipx, but handed to the verification controller.
            string temporaryDirectoryPath = null;
            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                var legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            using (var getDirController = new GetLegislatorDirectoryController())
            {
                temporaryDirectoryPath = getDirController.Execute();
            }
            using (var signPdfController = new VerifyZipxController())
            {
                signPdfController.Execute(temporaryDirectoryPath, zipxFilePath);
            }
        }

        /// <summary>
        /// Open zipx file and show its styles and structure.
        /// </summary>
        private void OpenZipx()
        {
            IZipxFile zipxFile = null;
            using (var openZipxController = new OpenZipxFileController())
            {
                // The controller is called without a path; panes are shown only when it returns an
                // opened zipx.
                zipxFile = openZipxController.Execute(null);
            }

            // show styles and structure window:
            if (zipxFile.IsNotNull())
                ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
        }

        /// <summary>
        /// For signed or blocked documents it can toggle the ribbon first, ignoring any error from
        /// that, and then always activates the units tab; editable documents stay on their current
        /// tab.
        /// </summary>
        public void ShowUnitsTabIfDocumentIsSignedOrBlocked(bool ribbonShouldBeToggled = true)
        {
            if (Globals.ThisAddIn.IsDocumentBlocked() || Globals.ThisAddIn.IsDocumentSigned())
            {
                if (ribbonShouldBeToggled)
                {
                    try
                    {
                        //toggle ribbon menu, because word doesn't do this automatically:
                        var activeWindow = Globals.ThisAddIn.Application.ActiveWindow;
                        if (activeWindow.IsNotNullOrMissing())
                            Globals.ThisAddIn.Application.ActiveWindow.ToggleRibbon();
                    }
                    catch { }
                }
                ribbon.ActivateTab("TabLegislatorMagicUnits");
            }
        }

        private void OpenDocx()
        {
            // Attaches the template to the document the controller opened, or to the active
            // document when the controller returned null.
            var doc = default(Microsoft.Office.Interop.Word.Document);
            using (var openDocxController = new OpenDocxFileController())
            {
                doc = openDocxController.Execute(Globals.ThisAddIn.Application);
            }

            AttachTemplate(doc);
        }

        /// <summary>
        /// Attach template aktu prawnego to document if it isn't already attached.
        /// </summary>
        /// <param name="doc"></param>
        public void AttachTemplate(Microsoft.Office.Interop.Word.Document doc = null)
        {
            if (doc.IsNull())
                doc = Globals.ThisAddIn.Application.ActiveDocument;

            if (doc.IsNotNullOrMissing())
            {
                if (!IsLegislatorDocument)
                {
                    // The template path is the per-user deployment location, where RibbonLoad
                    // installs the template when it is missing.
                    object attachedTemplate = DeployWordTemplateExtensions.GetSaveFilePath("Szablon aktu prawnego 4_0.dotm");
                    doc.AttachedTemplate = attachedTemplate;
                }
                ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
            }
        }

        /// <summary>
        /// Reads the pane visibility stored by ToggleButtonOnAction, which the document-open paths
        /// pass to ShowStylesAndStructureTree.
        /// </summary>
        private PaneVisibility ShowStylesAndStructureTreeWhenDocumentLoaded()
        {
            using (var getVisibilityController = new GetPaneVisibilityOnDocumentOpenController())
            {
                return getVisibilityController.Execute();
            }
        }

        /// <summary>
        /// A null visibility means show both panes. The progress form appears only when
        /// forceNotShowProgress is false, and it is closed in finally even if building the tree or
        /// styles throws. The styles pane is skipped for signed or blocked documents even when it
        /// is requested.
        /// </summary>
        private void ShowStylesAndStructureTree(bool forceNotShowProgress, PaneVisibility visiblility = null)
        {
            using (var progressForm = new ProgressForm())
            {
                try
                {
                    if (visiblility.IsNull())
                        visiblility = new PaneVisibility
                        {
                            StructurePaneVisibility = true,
                            AllStylesPaneVisibility = true
                        };

                    if (visiblility.StructurePaneVisibility == true)
                    {
                        if (!forceNotShowProgress)
                        {
                            progressForm.SetText("Przygotowywanie struktury dokumentu...");
                            progressForm.SetProgress(50);
                            progressForm.Show();
                        }
                        // CreateTree runs without its own progress form because this method
                        // already shows one.
                        CreateTree(withoutProgress: true);
                    }

                    if (visiblility.AllStylesPaneVisibility == true)
                    {
                        if (!forceNotShowProgress)
                        {
                            progressForm.SetText("Przygotowywanie okna ze stylami...");
                            progressForm.Show();
                        }
                        if (IsDocumentSigned == false && IsBlocked == false)
                            ShowAllStyles();
                    }
                }
                finally
                {
                    if (!forceNotShowProgress)
                        progressForm.Close();
                }
            }
        }

        /// <summary>
        /// Remove xades signature from zipx.
        /// </summary>
        private void RemoveSignaturesZipx()
        {
            //ask user for question:
            if (MessageBox.Show(@"Czy chcesz na pewno chcesz usunąć wszystkie podpisy?", "Usuwanie podpisu", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            //get paths:
            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                var legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            string temporaryDirectoryPath = null;
            using (var getDirController = new GetLegislatorDirectoryController())
            {
                temporaryDirectoryPath = getDirController.Execute();
            }

            // -1 means the removal has not run; only exit code 0 leads to stripping the Word
            // signatures and refreshing the ribbon.
            var exitCode = -1;
            using (var removeSignatureController = new RemoveSignFromZipxController())
            {
                exitCode = removeSignatureController.RemoveSignFromZipx(temporaryDirectoryPath, zipxFilePath).ExitCode;
            }

            if (exitCode == 0)
            {
                RemoveSignaturesFromDocx();
                Invalidate();
            }
        }

        /// <summary>
        /// Signing sequence on a private WordmlController for the current document: unblock
        /// silently if blocked, strip Word signatures when the date or number is missing, save as
        /// zipx, regenerate XML and images for documents never signed, then run the signer. On
        /// failure the zipx is reopened and a previously blocked document is blocked again. On
        /// success the zipx is marked and reopened, the PDF is rebuilt with the metric, blocking is
        /// restored, and the panes and deferred tab switch are refreshed.
        /// </summary>
        private void SignAndSave(bool withoutDateAndNumber = false)
        {
            // The signed and blocked states are captured before unblocking changes them; they
            // decide the XML regeneration and the re-blocking at the end.
            var wasDocumentSigned = IsDocumentSigned;
            var wordmlController = new WordmlController(WordmlController.Document);
            var wasDocumentBlocked = IsBlocked;
            if (wasDocumentBlocked)
                BlockDocument(block: false, withoutDialogs: true, wordMlController: wordmlController);
            if (ShouldSignBeRemovedFromDocx(withoutDateAndNumber))
                RemoveSignaturesFromDocx(wordmlController);
            
            //save document as zipx:
            try
            {
                // SaveAsZipx does nothing for signed documents; any exception ends the whole
                // signing silently.
                SaveAsZipx();
            }
            catch
            {
                return;
            }

            //create xml and pdf

            string temporaryDirectoryPath = string.Empty;
            string saveAttachmentsPath;
            using (CreateTemporaryDirectoryForDocumentController controller = new CreateTemporaryDirectoryForDocumentController())
            {
                temporaryDirectoryPath = controller.Execute(wordmlController.Document);
            }

            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                var legislatorInfo = getLegislatorInfoController.Execute(wordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }

            // XML and images are regenerated only when the document was unsigned before this run
            // and still is, so a signed zipx keeps the XML it already holds.
            if (!IsDocumentSigned && !wasDocumentSigned)
            {
                new CreateXmlAndAppendImageService(Globals.ThisAddIn.ApplicationVersion).CreateXmlTreeAndAppendImages(
                    wordmlController: wordmlController,
                    zipxFilePath: zipxFilePath);    
            }

            using (var getDirController = new GetLegislatorDirectoryController())
            {
                saveAttachmentsPath = getDirController.Execute();
            }

            var attachedTemplateName = default(string);
            using (var disaAttachedGetTemplateController = new GetAttachedTemplateNameFromWordDocumentController())
            {
                attachedTemplateName = disaAttachedGetTemplateController.Execute(wordmlController.Document);
            }



            var exitCode = default(int);
            using (var signAndSaveToZipxController = new SignZipxController())
            {
                var includePdf = true;
                var showSignInfo = true;
                // The attached template name is mapped to a template type through its description;
                // the PDF is always included and the sign info always shown.
                exitCode = signAndSaveToZipxController.Execute(saveAttachmentsPath, zipxFilePath,
                    recentList: Globals.ThisAddIn.RecentList,
                    templateType: attachedTemplateName.GetEnumByDescription<LegalActTemplateType>(),
                    withoutDateAndNumber: withoutDateAndNumber, includePdf: includePdf, showSignInfo: showSignInfo).ExitCode;
            }

            // A non-zero exit code means signing failed: the document is closed and the zipx
            // reopened, and a document that was blocked and is now unsigned gets the development
            // signature back.
            if (exitCode != 0)
            {
                using (var controller = new CloseDocumentController())
                {
                    Globals.ThisAddIn.AddinEvent = true;
                    controller.Execute(wordmlController.Document);
                }
                using (var openZipxController = new OpenZipxFileController())
                {
                    openZipxController.Execute(zipxFilePath);
                }
                if (!IsDocumentSigned && wasDocumentBlocked)
                {
                    SignDocumentWithDevelopSignature(wordmlController);
                }
                XtraMessageBox.Show("Operacja podpisu nie powiodła się!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                // after save we can show a new ribbon tab effectively replacing the xml:
                // first close the document:
                DeleteCustomPanelsForActiveDocument();
                using (var controller = new CloseDocumentController())
                {
                    Globals.ThisAddIn.AddinEvent = true;
                    controller.Execute(wordmlController.Document);
                }

                // then save it adding new files:
                using (var controller = new ZipxFileOpenController())
                {
                    var zipx = controller.Execute(zipxFilePath);
                    using (var saveController = new ZipxFileMarkUpdateController())
                    {
                        saveController.Execute(zipx);
                    }

                }

                // then open the zipx:
                using (var controller = new OpenZipxFileController(wordmlController))
                {
                    controller.Execute(zipxFilePath);
                }
                // The PDF is built only after the zipx has been reopened, with the metric added
                // and without asking about blocking.
                using (var controller = new CreatePdfDocumentController())
                {
                    controller.CreatePdfDocumentAndSaveInZipx(temporaryDirectoryPath, wordmlController.Document, zipxFilePath, saveAttachmentsPath, addMetric: true, askForBlockingDocument: false);
                }
                if (!IsDocumentSigned && wasDocumentBlocked)
                {
                    SignDocumentWithDevelopSignature(wordmlController);
                }
                ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
                // Raises the bool open handler with false, so the deferred switch activates the
                // units tab without toggling the ribbon.
                LegislatorDocumentOpened(this, new Solmeren.Common.Interfeces.EventArgs<bool>(false));
            }
        }

        /// <summary>
        /// Scans every paragraph of the shared document for the act-type and act-date styles. The
        /// number comes from the 'nr' group of the first number pattern, and the date from parsing
        /// the date paragraph; a later matching paragraph overwrites an earlier one. Example:
        /// signed, number found, no date paragraph → date stays MinValue → true; the same with
        /// withoutDateAndNumber → false.
        /// </summary>
        private bool ShouldSignBeRemovedFromDocx(bool withoutDateAndNumber)
        {
            var number = string.Empty;
            var date = DateTime.MinValue;
            foreach (Paragraph paragraph in WordmlController.Document.Paragraphs)
            {
                var style = paragraph.get_Style() as Style;
                // Style names are compared exactly by their local name, including the dash, so a
                // renamed or translated style is not found.
                if (style.NameLocal == "OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający")
                {
                    number = LegalActUnit.DocumentType.GetNumberPattern()[0].GetMatch("nr", paragraph.Range.Text);
                }
                else if (style.NameLocal == "DATA_AKTU – data uchwalenia lub wydania aktu")
                {
                    date = paragraph.Range.Text.FromDateName();
                }
            }
            return (string.IsNullOrEmpty(number) || date == DateTime.MinValue) && IsDocumentSigned && !withoutDateAndNumber;
        }

        /// <summary>
        /// Same close, overwrite and read-only reopen as blocking, without the redaction step or
        /// pane refresh; the caller's controller receives the reopened document.
        /// </summary>
        private void SignDocumentWithDevelopSignature(WordmlController wordmlControllerWithDocumentWhichIsBeingSigned)
        {
            FilesPathsModel filePathsModel = new SignWithDevelopSignatureAndBlockDocumentService(wordmlControllerWithDocumentWhichIsBeingSigned).SignAndSaveZipxWithXmlAndPdf();
            Globals.ThisAddIn.AddinEvent = true;
            DeleteCustomPanelsForActiveDocument();
            wordmlControllerWithDocumentWhichIsBeingSigned.Document.Close();
            File.Copy(filePathsModel.DestinationFilePath, filePathsModel.SourceFilePath, true);
            var document = Globals.ThisAddIn.OpenDocument(filePathsModel.SourceFilePath, readOnly: true);
            wordmlControllerWithDocumentWhichIsBeingSigned.Document = document;
        }

        private void DeleteCustomPanelsForActiveDocument()
        {
            // Iterates over a snapshot array so that removing panes from the live collection does
            // not disturb the loop; panes are matched to the shared controller's document window.
            var elementsCollection = Globals.ThisAddIn.CustomTaskPanes.ToArray();
            for (int i = 0; i < elementsCollection.Length; i++)
            {
                if (elementsCollection[i].Window == WordmlController.Document.ActiveWindow)
                {
                    Globals.ThisAddIn.CustomTaskPanes.Remove(elementsCollection[i]);
                }
            }
        }

        /// <summary>
        /// Reuses a styles pane already on the application's active window by making it visible.
        /// Otherwise it creates one titled ALL_UNITS_STYLES, 500 wide, which invalidates the ribbon
        /// whenever its visibility changes so the toggle button stays in step.
        /// </summary>
        private void ShowAllStyles()
        {
            StylesTreeControl control = null;
            if (Globals.ThisAddIn.CustomTaskPanes.Count > 0)
            {
                foreach (var item in Globals.ThisAddIn.CustomTaskPanes)
                {
                    // Panes on the window whose control is not a StylesTreeControl, such as the
                    // navigation pane, are skipped and the search goes on.
                    if (item.Window == Globals.ThisAddIn.Application.ActiveWindow)
                    {
                        control = item.Control as StylesTreeControl;
                        if (control.IsNotNull())
                        {
                            item.Visible = true;
                            return;
                        }
                    }
                }
            }

            if (control.IsNull())
            {
                control = new StylesTreeControl();
                var pane = Globals.ThisAddIn.CustomTaskPanes.Add(control, ALL_UNITS_STYLES, Globals.ThisAddIn.Application.ActiveWindow);
                pane.VisibleChanged += (sender, e) => { Invalidate(); };
                pane.Width = 500;
                pane.Visible = true;
            }
        }

        /// <summary>
        /// A progress form is created only when none is given and withoutProgress is false. For
        /// signed or blocked documents the pane shows akt.xml read from the zipx instead of
        /// generated XML, and no pane is built if that zipx file is missing.
        /// </summary>
        private void CreateTree(IProgressForm progresForm = null, bool withoutProgress = false)
        {
            if (progresForm.IsNull() && !withoutProgress)
                progresForm = new ProgressForm();

            using (var controller = new CreateRootTreeItemController())
            {
                var tree = controller.Execute(WordmlController.Document, WordmlController, progresForm);
                if (tree.IsNotNull())
                {
                    // create xml file:
                    using (var createXmlController = new GenerateXmlTreeItemsController(Globals.ThisAddIn.ApplicationVersion))
                    {
                        XElement xml = null;
                        // The tree is still built above in this case even though its XML is not
                        // used for the pane.
                        if (IsBlocked || IsDocumentSigned)
                        {
                            var zipxFilePath = GetDocumentZipxInfo();
                            if (zipxFilePath.FileExists())
                            {
                                using (var zipxOpenController = new ZipxFileOpenController())
                                using (var zipx = zipxOpenController.Execute(zipxFilePath))
                                    xml = zipx.GetFile("akt.xml").ToXElement();
                            }
                        }
                        else
                            xml = createXmlController.GenerateXml(tree);

                        if (xml.IsNotNull())
                            CreatePaneWithTreeItems(xml);
                    }
                }
            }
        }

        /// <summary>
        /// Create zipx container with document inside (if this document isn't signed).
        /// This method opens save dialog.
        /// </summary>
        public void SaveAsZipx()
        {
            // Signed documents are skipped without notice; SignAndSave calls this after deciding
            // whether the signatures stay.
            if (!IsDocumentSigned)
            {
                using (var zipxController = new SaveAsZipxFileController())
                {
                    zipxController.Execute(WordmlController.Document);
                }
            }
        }

        private string GetDocumentZipxInfo()
        {
            // Returns the recorded zipx path, or null when no legislator info exists; callers test
            // the result with FileExists.
            string zipxFilePath = null;
            using (var getLegislatorInfoController = new GetLegislatorInfoController())
            {
                LegislatorInfo legislatorInfo = getLegislatorInfoController.Execute(WordmlController.Document);
                if (legislatorInfo.IsNotNull())
                    zipxFilePath = legislatorInfo.ZipxFilePath;
            }
            return zipxFilePath;
        }

        private void OnActionCreateNewUnit(IRibbonControl control)
        {
            // The three macro split buttons carry literal text in their tag and type it at the
            // cursor instead of creating a unit.
            if (control.Id == "AddMacroSplitButton_Date" ||
                control.Id == "AddMacroSplitButton_Number" ||
                control.Id == "AddMacroSplitButton_Title")
            {
                WordmlController.TypeText(control.Tag);
                return;
            }

            // Other tags have the form 'styleId|UnitName'. The unit picks the controller, and any
            // unit not handled by an early branch needs a style whose id equals the part before
            // '|'.
            var t = control.Tag.Split('|');
            var unitType = t[1].GetEnumByName<LegalActUnit>();
            // The in-text justification and OSR variants are not in IsUnitAttachment, so they skip
            // the check for a saved zipx.
            if (IsUnitAttachment(unitType) && !CheckIfZipxIsNotSavedAndAllowUserToSave())
                return;

            //new element type:
            if (unitType == LegalActUnit.IslandAttachment)
            {
                using (var controller = new CreateNewUnitIslandAttachmentController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }

            //new element type:
            if (unitType == LegalActUnit.BinaryAttachment)
            {
                using (var controller = new CreateNewUnitBinaryAttachmentController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }

            //new element type:
            if (unitType == LegalActUnit.SpreadsheetAttachment)
            {
                using (var controller = new CreateNewUnitSpreadsheetAttachmentController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }


            //new element type:
            if (unitType == LegalActUnit.JustificationAttachment)
            {
                using (var controller = new CreateNewUnitJustificationAttachmentController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }

            //new element type:
            if (unitType == LegalActUnit.JustificationAttachmentInDocumentText)
            {
                using (var controller = new CreateNewUnitJustificationAttachmentInDocumentTextController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }

            //new element type:
            if (unitType == LegalActUnit.OsrAttachment)
            {
                using (var controller = new CreateNewUnitOsrAttachmentController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }

            //new element type:
            if (unitType == LegalActUnit.OsrAttachmentInDocumentText)
            {
                using (var controller = new CreateNewUnitOsrAttachmentInDocumentTextController())
                {
                    controller.Execute(WordmlController);
                }
                return;
            }

            // Attachment and TextAttachments also need this style lookup to succeed, although
            // their controllers do not receive the style; with no matching style nothing happens.
            var style = WordmlController.Styles.Where(x => x.Id == t[0]).FirstOrDefault();
            if (style.IsNotNull())
            {
                if (unitType == LegalActUnit.Attachment)
                {
                    OnActionCreateNewUnitAttachment();
                }
                else if (unitType == LegalActUnit.TextAttachments)
                {
                    OnActionCreateNewUnitTextAttachments();
                }
                else
                {
                    OnActionCreateNewUnit(style, unitType);
                }
            }
        }

        private bool CheckIfZipxIsNotSavedAndAllowUserToSave()
        {
            // Returns true when a zipx already exists or the user saves one now; returns false
            // when the user answers No or the save controller returns null.
            if (!GetDocumentZipxInfo().FileExists())
            {
                if (MessageBox.Show("Przed dodaniem załącznika musisz zapisać dokument jako ZIPX. Czy chcesz teraz zapisać dokument?",
                    "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    using (var saveAsZipxController = new SaveAsZipxFileController())
                    {
                        var zipxFilePath = saveAsZipxController.Execute(WordmlController.Document);
                        if (zipxFilePath.IsNull())
                            return false;
                        return true;
                    }
                }
                else
                    return false;
            }
            else
                return true;
        }

        private static bool IsUnitAttachment(LegalActUnit unitType)
        {
            return unitType == LegalActUnit.IslandAttachment ||
                unitType == LegalActUnit.BinaryAttachment ||
                unitType == LegalActUnit.SpreadsheetAttachment ||
                unitType == LegalActUnit.JustificationAttachment ||
                unitType == LegalActUnit.OsrAttachment;
        }

        private void OnActionCreateNewUnitAttachment()
        {
            using (var wordmlController = new CreateNewUnitAttachmentController())
            {
                wordmlController.Execute(WordmlController);
            }
        }

        private void OnActionCreateNewUnitTextAttachments()
        {
            var controller = new CreateNewUnitTextAttachmentsController(WordmlController);
            controller.Execute();
        }

        /// <summary>
        /// With several paragraphs selected, the style is applied to them. With one, a non-empty
        /// paragraph in a built-in style is restyled, and otherwise the unit text is typed with the
        /// style. Example: a paragraph in a custom style → TypeUnitText; text in the built-in
        /// Normal style → SetStyle.
        /// </summary>
        private void OnActionCreateNewUnit(StyleConfiguration style, LegalActUnit unit)
        {
            if (WordmlController.Document.Application.Selection.Paragraphs.Count > 1)
            {
                WordmlController.SetStyle(style);
            }
            else
            {
                if (WordmlController.Document.Application.Selection.Paragraphs.Count > 0 &&
                    (WordmlController.Document.Application.Selection.Paragraphs.First.get_Style() as Style).BuiltIn &&
                    WordmlController.Document.Application.Selection.Paragraphs.First.Range.Text.IsNotNullOrWhiteSpace())
                {
                    WordmlController.SetStyle(style);
                }
                else
                    WordmlController.TypeUnitText(unit, style);
            }
        }

        /// <summary>
        /// Looks for a pane on the shared controller's document window with an exactly matching
        /// title. The out pane is set whenever one is found, but the result is true only if that
        /// pane is visible. No window, no panes or no match give false and a null pane.
        /// </summary>
        private bool IsPaneVisible(string title, out CustomTaskPane pane)
        {
            pane = null;
            var window = WordmlController.Document.ActiveWindow;
            var panes = Globals.ThisAddIn.CustomTaskPanes;

            if (window.IsNotNull() && panes.IsNotNull() && panes.Count > 0)
            {
                pane = panes.Where(x => x.Window == window && x.Title.Equals(title)).FirstOrDefault();
                if (pane.IsNotNull())
                    return pane.Visible;
            }
            return false;
        }

        /// <summary>
        /// Reuses the navigation pane on the document's window by replacing its XML and rebuilding
        /// its list. Otherwise it creates one docked left and 300 wide, which invalidates the
        /// ribbon on visibility changes and rebuilds the tree on request, and then brings the
        /// document's window to the front.
        /// </summary>
        private void CreatePaneWithTreeItems(XElement xml)
        {
            NavigationControl control = null;
            if (Globals.ThisAddIn.CustomTaskPanes.Count > 0)
            {
                foreach (var item in Globals.ThisAddIn.CustomTaskPanes)
                {
                    if (item.Window == WordmlController.Document.ActiveWindow)
                    {
                        control = item.Control as NavigationControl;
                        if (control.IsNotNull())
                        {
                            control.Xml = xml;
                            control.BuildList();
                            item.Width = 300;
                            item.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
                            item.Visible = true;
                            return;
                        }
                    }
                }
            }
            control = new NavigationControl(xml);
            var pane = Globals.ThisAddIn.CustomTaskPanes.Add(control, STRUCTURE_PANE_CAPTION, WordmlController.Document.ActiveWindow);
            pane.VisibleChanged += (sender, e) => { Invalidate(); };
            // RefreshTree calls CreateTree, which finds this same pane through the reuse branch
            // above instead of adding a second one.
            control.RefreshTree += (sender, e) => { CreateTree(); };
            pane.Width = 300;
            pane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
            pane.Visible = true;
            Globals.ThisAddIn.MinimizeOtherWindowsAndSetFocusToFreshlyOpened(WordmlController.Document);
        }

        /// <summary>
        /// Stores the ribbon handle used by Invalidate and tab activation, then installs the
        /// templates for the current user when the template file is not at its deployment path.
        /// Errors only produce a message box, and the handle is stored before anything that can
        /// fail.
        /// </summary>
        public void RibbonLoad(IRibbonUI ribbonUI)
        {
            try
            {
                this.ribbon = ribbonUI;

                // install word templates for current user if not yet done:
                if (!Path.Combine(DeployWordTemplateExtensions.GetSaveFilePath("Szablon aktu prawnego 4_0.dotm")).FileExists())
                {
                    using (var deleteTemplatesController = new DeployWordTemplate())
                    {
                        deleteTemplatesController.UpdateTemplateForCurrentUser(Globals.ThisAddIn.Application.Version);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas uruchomienia dodatku Legislator Magic: " + ex.Message, "Błąd",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void ExecuteActionAfterOpenZipxFromDoubleMouseClick(object ribbonShouldBeToggled)
        {
            // Timer callback; the cast requires the Tag to be a bool set by one of the open
            // handlers.
            ShowUnitsTabIfDocumentIsSignedOrBlocked(ribbonShouldBeToggled: (bool)ribbonShouldBeToggled);
        }

        /// <summary>
        /// Invalidates the whole ribbon plus the units and Insert tabs so Office calls the get*
        /// callbacks again; errors from the COM calls are ignored.
        /// </summary>
        public void Invalidate()
        {
            try
            {
                if (this.ribbon.IsNotNullOrMissing())
                {
                    ribbon.Invalidate();
                    ribbon.InvalidateControl("TabLegislatorMagicUnits");
                    ribbon.InvalidateControl("TabInsert");
                }
            }
            catch { }
        }

        private bool IsWord2007()
        {
            using (var controller = new GetWordApplicationVersionController())
            {
                // Returns true when the host major version is 12, the case GetCustomUI treats with
                // the older schema; unlike IsWord2013, the result is not cached.
                return controller.Execute() == 12;
            }
        }

        private bool IsWord2013()
        {
            // Once cached, later calls return at once without running the version controller.
            if (m_IsWord2013.HasValue) return m_IsWord2013.Value;

            using (var controller = new GetWordApplicationVersionController())
            {
                m_IsWord2013 = controller.Execute() == 15;
            }

            return m_IsWord2013.Value;
        }

        /// <summary>
        /// Finds a manifest resource by name, ignoring case, and returns its whole text; the first
        /// match wins and null comes back when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Called after every action that opens or creates a document.
        /// </summary>
        private void CreateApplicationIcon()
        {
            using (var controller = new ApplicationIconController())
            {
                controller.Execute();
            }
            
        }

        /// <summary>
        /// Creates the new act document and invalidates the ribbon, optionally runs the metric
        /// dialog, then shows the panes. Returns the metric controller's result, or false when no
        /// metric was requested.
        /// </summary>
        private bool CreateSimpleLegalAct(bool appendMetric)
        {
            var result = false;
            //SHOW LEGAL ACT  DOCUMENT
            var application = Globals.ThisAddIn.Application;

            using (var documentController = new JaltavelLegalActDocumentController())
            {
                documentController.Execute(application);
                Invalidate();
            }

            if (appendMetric)
            {
                using (var controller = new CreateMetricInNewDocumentController())
                {
                    result = controller.Execute(dialogForm: new MarkDialogForm(), wordmlController: WordmlController);
                }
            }
            ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
            return result;
        }

        /// <summary>
        /// Same flow as CreateSimpleLegalAct with the consolidation controller and no metric step.
        /// </summary>
        private void CreateConsolidation()
        {
            //SHOW LEGAL ACT  DOCUMENT
            var application = Globals.ThisAddIn.Application;

            using (var documentController = new JaltavelConsolidationDocumentController())
            {
                documentController.Execute(application);
                Invalidate();
            }
            
            ShowStylesAndStructureTree(forceNotShowProgress: false, visiblility: ShowStylesAndStructureTreeWhenDocumentLoaded());
        }

    }
}
