using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.UserControls;
using Microsoft.Office.Tools;
using Utils = LegislatorWord.AddIn.Behaviour.Utils;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.AddIn
{
    /// <summary>
    /// The add-in's start in Word: the Word events it follows, the structure tree and error panes of
    /// each act window, and the keys that the key-binding template hands over to the add-in.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        #region start and Word events

        /// <summary>
        /// VSTO's Startup: the add-in starts as it does on a document change, so an act that Word
        /// opened with it gets its panes, and any other document waits for Word's DocumentChange.
        /// </summary>
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            app = Application;
            OnAddInStartup();
        }

        /// <summary>Word's DocumentChange is what starts the add-in on an act; it is hooked once.</summary>
        private void AttachDocumentChangedEventHandler()
        {
            app.DocumentChange -= app_DocumentChange;
            app.DocumentChange += app_DocumentChange;
        }

        /// <summary>The other Word events the add-in answers, hooked once the first act is open.</summary>
        private void SetEvents()
        {
            if (SetEventsCalled)
                return;
            app.DocumentBeforeSave += app_DocumentBeforeSave;
            app.DocumentBeforeClose += app_DocumentBeforeClose;
            app.WindowBeforeDoubleClick += app_WindowBeforeDoubleClick;
            app.WindowBeforeRightClick += app_WindowBeforeRightClick;
            app.WindowSelectionChange += app_WindowSelectionChange;
            app.ProtectedViewWindowDeactivate += app_ProtectedViewWindowDeactivate;
            // routed to Application_WindowActivate only while SetWindowActivate holds it (a refresh)
            app.WindowActivate += (doc, window) => App?.Invoke(doc, window);
            SetEventsCalled = true;
        }

        /// <summary>While the tree of one document is worked on, activating another is refused.</summary>
        private void SetWindowActivate()
        {
            App = Application_WindowActivate;
        }

        private bool ActiveDocumentExists()
        {
            try
            {
                return app.Documents.Count > 0 && app.ActiveDocument != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Moving the cursor to another paragraph parses the paragraph that was left, as the text
        /// typed into it may have made it another unit; the tree then shows the paragraph reached.
        /// </summary>
        private void app_WindowSelectionChange(Word.Selection Sel)
        {
            try
            {
                if (!EventSelChanged() || Tree == null || activeDoc == null || Sel.Document != activeDoc || !KeyEventsEnabled())
                    return;
                int newActiveParagraphNr = Utils.GetActiveParagraphNr(app, activeDoc);
                bool paragraphsCountChanged = Utils.GetParagraphsCount(activeDoc) != ParagraphsCount;
                if (Sel.Tables.Count > 0)
                    CheckTable(Sel, newActiveParagraphNr, paragraphsCountChanged);
                else if (Tree.AutoAnalysis && !paragraphsCountChanged && newActiveParagraphNr != ActiveParagraphNr && ActiveParagraphNr > 0 && ActiveParagraphNr <= activeDoc.Paragraphs.Count)
                    ParagraphChanged(ActiveParagraphNr, newActiveParagraphNr, true, Sel, true, false, true, false, null, true, false);
                SetActiveParagraphNumberAndCount(activeDoc);
                SetClickedParagraphOnTree();
            }
            catch (Exception ex)
            {
                SetErrorText(true, "", ex);
            }
        }

        #endregion

        #region panes of the document window

        /// <summary>
        /// Makes the structure tree and the error pane of the active document. The tree is read
        /// from the act's .zipx when it keeps one there, else (or when refreshTree) the document is
        /// analysed.
        /// </summary>
        private void AddTree(bool refreshTree)
        {
            activeDoc = WApplication.ActiveDocument;
            var wordMain = new WordMain(documentGroups, documentTypes, userSettings);
            var tree = new LTree(wordMain) { WordWindow = activeDoc.ActiveWindow };
            tree.AddLegalBasis += lTree_AddLegalBasis;
            tree.RecognizeLegalBasis += lTree_RecognizeLegalBasis;
            tree.RebuiltLegalBasis += lTree_RebuiltLegalBasis;
            tree.NodeMouseClick += lTree_NodeMouseClick;
            tree.NodeMouseDblClick += lTree_NodeMouseDblClick;
            tree.RefreshAllTree += lTree_RefreshAllTree;
            tree.RemoveEmptyParagraphs += lTree_RemoveEmptyParagraphs;
            tree.SetVisibilityOfErrorPanel += lTree_SetVisibilityOfErrorPanel;
            tree.AutoRefreshCheckedChanged += lTree_AutoRefreshCheckedChanged;
            tree.Node_MouseDown += lTree_Node_MouseDown;
            Tree = tree;
            Tree.Template = Template;
            Tree.AutoRefreshTree = AutoRefreshTree;

            CustomTaskPane treePane = CustomTaskPanes.Add(tree, "Struktura dokumentu", activeDoc.ActiveWindow);
            treePane.Width = 320;
            treePane.Visible = true;
            treePane.VisibleChanged += treeTaskPane_VisibleChanged;
            AddErrorPanel(activeDoc, wordMain, false);

            LoadFormattingSettings();
            AllowUnitText(activeDoc);
            AnalyzeWhiteSpaces(activeDoc);
            var info = LegislatorInfoControllerInstance.GetLegislatorInfo(activeDoc);
            SetProtectedViewWhenXmlIsBlocked(info, activeDoc);
            SetProtectionProperties(activeDoc);
            Tree.DocumentProtected = DocumentProtected;
            Tree.OnDocumentLoad(info);
            activeDoc.ContentControlOnExit += ActiveDocument_ContentControlOnExit;

            if (GeoDocument(activeDoc))
            {
                FormatGeoDocument(activeDoc);
                return;
            }
            // the text is analysed as the user types only once the tree stands for the document
            Tree.AutoAnalysis = (!refreshTree && LoadTree()) || RefreshTree(true, false, activeDoc, false, false, true, true);
            SetAttributesOnLoad(activeDoc);
            SetActiveParagraphNumberAndCount(activeDoc);
            TreeAdded?.Invoke(Tree, EventArgs.Empty);
        }

        #endregion

        #region keys of the key-binding template

        /// <summary>The keys the template's macros take over, with the code each macro passes to CallKey.</summary>
        private static readonly (int Key, int Code)[] TemplateKeys =
        {
            ((int)Word.WdKey.wdKeyReturn, 1), ((int)Word.WdKey.wdKeyBackspace, 2), ((int)Word.WdKey.wdKeyDelete, 3),
            // Alt+Shift+Left and Alt+Shift+Right (key codes 37 and 39): one level up and down
            ((int)Word.WdKey.wdKeyAlt + (int)Word.WdKey.wdKeyShift + 37, 4), ((int)Word.WdKey.wdKeyAlt + (int)Word.WdKey.wdKeyShift + 39, 5),
        };

        /// <summary>The template's macro that calls CallKey with a key's code.</summary>
        private static string KeyMacro(int code) => "LegislatorKeys.CallKey" + code;

        private void AddKeyBindings(Word.AddIn template)
        {
            if (template == null)
                return;
            foreach (var key in TemplateKeys)
                app.KeyBindings.Add(Word.WdKeyCategory.wdKeyCategoryMacro, KeyMacro(key.Code), key.Key);
            keyBindings = true;
        }

        private void ClearKeyBindings(Word.AddIn template)
        {
            for (int i = app.KeyBindings.Count; i >= 1; i--)
            {
                Word.KeyBinding binding = app.KeyBindings[i];
                if (binding.Command != null && binding.Command.StartsWith("LegislatorKeys."))
                    binding.Clear();
            }
            keyBindings = false;
        }

        #endregion

        #region window icon (user32)

        private const int WM_SETICON = 0x0080;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr LoadImage(IntPtr hinst, string lpszName, uint uType, int cxDesired, int cyDesired, uint fuLoad);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        #endregion
    }
}
