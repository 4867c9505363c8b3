/*
 * Holds the fields that every part of the add-in reads and writes: the Word application set at
 * startup, the tree and error pane made for the active document, the paragraph counters compared
 * on each selection change, and flags that stop work from running twice or reacting to the
 * add-in's own edits. AddTree passes documentGroups, documentTypes and userSettings into each new
 * WordMain. It also copies AutoRefreshTree and DocumentProtected onto the tree when the tree is
 * built. The constants name entries inside an act's .zipx and document variables that Word keeps
 * with the act.
 */
using System;
using System.Collections.Generic;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.Templates;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The state of the add-in that the other partials share: the Word objects, the panes of the
    /// active document, the counters of its paragraphs and the flags that keep the add-in from
    /// reacting to its own edits.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        #region zipx file names
        /// <summary>The act's XML inside the .zipx.</summary>
        public const string AKT_XML_FILE_NAME = "akt.xml";
        /// <summary>The PDF of a signed or locked act inside the .zipx.</summary>
        public const string AKT_PDF_FILE_NAME = "akt.pdf";
        /// <summary>The JALTAVEL copy of the act inside the .zipx.</summary>
        public const string AKT_JALTAVEL_FILE_NAME = "akt_JALTAVEL.docx";
        /// <summary>The structure tree kept with the act.</summary>
        public const string ZIPX_TREE_INTERNALPATH = "Properties/Tree.xml";
        #endregion

        /// <summary>Document variable set once the redaction formatting was applied.</summary>
        public const string RedactionVariableName = "MagicRedactionFormating";
        /// <summary>Document variables of the Bestia plug-in while it works on the document.</summary>
        public const string Plugin_CODE_NME_BESTIA = "bestiaPluginAction";
        public const string Plugin_CODE_NME_BESTIA_REPORT = "bestiaReportName";

        /// <summary>
        /// Static, so all instances share one Word application. ThisAddIn_Startup assigns it before
        /// OnAddInStartup runs, and AttachDocumentChangedEventHandler and SetEvents hook Word's
        /// events through it, so neither can run before that assignment.
        /// </summary>
        private static Word.Application app;
        /// <summary>
        /// Type.Missing, which Word's COM methods take in place of an optional argument so that the
        /// argument gets its default.
        /// </summary>
        private static object missing = Type.Missing;
        /// <summary>
        /// Static, so it is read from XmlLegislator's temp directory constant once, when the type
        /// is first used.
        /// </summary>
        private static string XmlDirectory = LegislatorWord.AddIn.Behaviour.XmlLegislator.XML_TEMP_DIRECTORY;
        /// <summary>
        /// Not initialised here, unlike the instance lists below, so it stays null until some code
        /// assigns it.
        /// </summary>
        private static List<ClosedDocumentInfo> ClosedDocuments;

        /// <summary>
        /// Set by AddTree from WApplication.ActiveDocument. While it is null,
        /// app_WindowSelectionChange does nothing, and it ignores a selection made in any other
        /// document.
        /// </summary>
        private Word.Document activeDoc;
        /// <summary>
        /// Replaced by AddTree with a new tree for each act. Until then it is null, and selection
        /// changes are not parsed.
        /// </summary>
        internal ILTreeView Tree;
        private ILErrorPanel ErrorPanel;
        internal LegislatorWord.AddIn.Ribbon2013 AddinRibbon;
        internal ILegislatorInfoController LegislatorInfoControllerInstance;

        private IStructureElementsManager _structureElementManager;
        private IDocumentManager _documentManager;
        private IAttributesManager _attributesManager;
        /// <summary>
        /// These three lists start empty and are passed by reference to each WordMain that AddTree
        /// makes, so entries added before a tree is built reach that WordMain.
        /// </summary>
        private List<DocumentGroup> documentGroups = new List<DocumentGroup>();
        private List<DocumentType> documentTypes = new List<DocumentType>();
        private List<LegislatorWord.Document.UserSettings.UserDocumentTypeSettings> userSettings = new List<LegislatorWord.Document.UserSettings.UserDocumentTypeSettings>();
        private IFormattingSettings formattingSettings;

        #region the active document's paragraphs
        /// <summary>
        /// Number of the paragraph that held the cursor when it was last recorded. When the cursor
        /// moves away, app_WindowSelectionChange parses this paragraph, but only if the number lies
        /// between 1 and the document's current paragraph count.
        /// </summary>
        private int ActiveParagraphNr { get; set; }
        /// <summary>
        /// Paragraph count as last recorded. If the current count differs,
        /// app_WindowSelectionChange skips parsing the paragraph that was left: for example, 40
        /// recorded against 41 now means paragraphs were added. The handler then records both
        /// values again through SetActiveParagraphNumberAndCount.
        /// </summary>
        internal int ParagraphsCount { get; private set; }
        internal int TablesCount { get; private set; }
        private int TableParagraphsCount { get; set; }
        internal int NonTableParagraphsCount { get; private set; }
        private int enterNewCreatedParagraphNr;
        private int enterNewCreatedParagraphNrOnTree;
        private int activeNoteNr;
        /// <summary>
        /// Starts at -1, which is below any paragraph number or count.
        /// </summary>
        private int paragraphsAsEmpty = -1;
        private string documentTextAfterRefreshingTree;
        private List<ITreeElem<IDocumentElement>> nodeswithUnitError = new List<ITreeElem<IDocumentElement>>();
        private ITreeElem<IDocumentElement> legalBasisNode;
        #endregion

        #region state of the document
        private bool IsLegislatorInfoExists;
        private bool vTempl;
        /// <summary>
        /// Copied onto the tree by AddTree after the protection properties of the document are set.
        /// </summary>
        internal bool DocumentProtected;
        internal bool DocumentSigned;
        internal bool DocumentWithoutNrDateSigned;
        private bool _geoDocument;
        private bool _eNadzorDocument;
        private bool IsNeedToRefreshZipxInRedaction;
        private string ErrorLogDirectory = LegislatorWord.DocTree.Utils.LegislatorUtils.LegislatorLogsPath;
        #endregion

        #region options
        private bool autoFormatting = true;
        private bool autoRenumbering;
        /// <summary>
        /// Starts true and is copied onto each new tree's AutoRefreshTree in AddTree.
        /// </summary>
        internal bool AutoRefreshTree = true;
        internal bool FormattingParagraphs;
        internal bool Formatting_FormatUnitErrors = true;
        internal bool Formatting_RemoveOrphansAndWidows = true;
        private bool formattingFromCursor;
        #endregion

        #region what the add-in is doing now
        internal bool MRefreshingTree;
        private Word.Document mRefreshingTreeDocument;
        private List<Word.Document> mRefreshingTreeOpenedDocuments = new List<Word.Document>();
        private bool MCreatingXML;
        internal bool creatingZTPReport;
        private bool onInit;
        /// <summary>
        /// Set at the end of SetEvents, whose first line returns when the flag is already true.
        /// Without it, a second call would add every handler again, so each Word event would run
        /// its handler twice.
        /// </summary>
        private bool SetEventsCalled;
        private bool appDocumentChanging;
        private bool addingTree;
        private bool refreshingTree;
        private bool paragraphChanging;
        private bool paragraphRemoving;
        private bool changingLevel;
        private bool eventSelectionChanged = true;
        private bool enterPressed;
        private bool addNewLine;
        private bool textOfParagraphChanged;
        internal bool addingNotes;
        private bool addingAttribute;
        private bool addingSignature;
        private bool attributesAdded;
        private bool removingEmptyPars;
        private bool fixingError;
        private bool fixingAllErrors;
        private bool treeItemClicked;
        private bool errorItemClicked;
        private bool nodeFromWordClicked;
        private bool attributeMenuReady;
        #endregion

        #region the key-binding template
        internal Word.AddIn addinKeys;
        private string addInName;
        private string TemplateFileName;
        private bool templateLoaded;
        /// <summary>
        /// Set to true by AddKeyBindings after it binds the template's keys. ClearKeyBindings sets
        /// it to false after it removes each binding whose command starts with LegislatorKeys.;
        /// that loop walks from the last binding down to the first, so removing one does not shift
        /// the bindings still to be checked.
        /// </summary>
        private bool keyBindings;
        private List<string> iconsFiles = new List<string>();
        #endregion

        #region the attribute fields
        private string copyAttribPrefix = WordMain.variableCopyPrefix;
        /// <summary>
        /// Initial colours of attribute fields: gray 25% shading for required fields, blue text for
        /// copy fields and gray text for the other fields.
        /// </summary>
        private Word.WdColor requiredFieldBackColor = Word.WdColor.wdColorGray25;
        private Word.WdColorIndex copyFieldForeColor = Word.WdColorIndex.wdBlue;
        private Word.WdColorIndex notCopyFieldForeColor = Word.WdColorIndex.wdGray25;

        // The buttons of the attribute menus, kept so that Word does not drop their Click handlers.
        private CommandBarButton commandBarButton1, commandBarButton2, commandBarButton3, commandBarButton4, commandBarButton5, commandBarButton6, commandBarButton7, commandBarButton8, commandBarButton9, commandBarButton10,
            commandBarButton11, commandBarButton12, commandBarButton13, commandBarButton14, commandBarButton15, commandBarButton16, commandBarButton17, commandBarButton18, commandBarButton19, commandBarButton20,
            commandBarButton21, commandBarButton22, commandBarButton23, commandBarButton24, commandBarButton25, commandBarButton26, commandBarButton27, commandBarButton28, commandBarButton29, commandBarButton30,
            commandBarButton31, commandBarButton32, commandBarButton33, commandBarButton34, commandBarButton35, commandBarButton36, commandBarButton37, commandBarButton38, commandBarButton39, commandBarButton40,
            commandBarButton41, commandBarButton42, commandBarButton43, commandBarButton44, commandBarButton45, commandBarButton46, commandBarButton47, commandBarButton48, commandBarButton49, commandBarButton50,
            commandBarButton51, commandBarButton52, commandBarButton53, commandBarButton54, commandBarButton55, commandBarButton56, commandBarButton57, commandBarButton58, commandBarButton59, commandBarButton60,
            commandBarButton61, commandBarButton62, commandBarButton63, commandBarButton64, commandBarButton65, commandBarButton66, commandBarButton67, commandBarButton68, commandBarButton69, commandBarButton70,
            commandBarButton71, commandBarButton72, commandBarButton73, commandBarButton74, commandBarButton75, commandBarButton76, commandBarButton77, commandBarButton78, commandBarButton79, commandBarButton80;
        /// <summary>
        /// A second set of eighty buttons. Each is named after one of the first eighty multiplied
        /// by 1000, for example commandBarButton7 and commandBarButton7000.
        /// </summary>
        private CommandBarButton commandBarButton1000, commandBarButton2000, commandBarButton3000, commandBarButton4000, commandBarButton5000, commandBarButton6000, commandBarButton7000, commandBarButton8000, commandBarButton9000, commandBarButton10000,
            commandBarButton11000, commandBarButton12000, commandBarButton13000, commandBarButton14000, commandBarButton15000, commandBarButton16000, commandBarButton17000, commandBarButton18000, commandBarButton19000, commandBarButton20000,
            commandBarButton21000, commandBarButton22000, commandBarButton23000, commandBarButton24000, commandBarButton25000, commandBarButton26000, commandBarButton27000, commandBarButton28000, commandBarButton29000, commandBarButton30000,
            commandBarButton31000, commandBarButton32000, commandBarButton33000, commandBarButton34000, commandBarButton35000, commandBarButton36000, commandBarButton37000, commandBarButton38000, commandBarButton39000, commandBarButton40000,
            commandBarButton41000, commandBarButton42000, commandBarButton43000, commandBarButton44000, commandBarButton45000, commandBarButton46000, commandBarButton47000, commandBarButton48000, commandBarButton49000, commandBarButton50000,
            commandBarButton51000, commandBarButton52000, commandBarButton53000, commandBarButton54000, commandBarButton55000, commandBarButton56000, commandBarButton57000, commandBarButton58000, commandBarButton59000, commandBarButton60000,
            commandBarButton61000, commandBarButton62000, commandBarButton63000, commandBarButton64000, commandBarButton65000, commandBarButton66000, commandBarButton67000, commandBarButton68000, commandBarButton69000, commandBarButton70000,
            commandBarButton71000, commandBarButton72000, commandBarButton73000, commandBarButton74000, commandBarButton75000, commandBarButton76000, commandBarButton77000, commandBarButton78000, commandBarButton79000, commandBarButton80000;
        #endregion
    }
}
