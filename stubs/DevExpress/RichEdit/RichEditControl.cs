// Stand-in for DevExpress XtraRichEdit's RichEditControl: a Windows Forms control that keeps a real document (the
// stand-in's document model) and shows its text, with its formatting, in a RichTextBox. Keys go through the
// replaceable keyboard handler service and commands through the replaceable command factory service.
// Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Services;
using DevExpress.XtraRichEdit.API.Internal.IDOM;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Handlers;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraSpellChecker;

namespace DevExpress.XtraRichEdit
{
    /// <summary>What a command needs of the editor it works on.</summary>
    public interface IRichEditControl
    {
        /// <summary>
        /// Keeps a document model behind a Windows Forms control and mirrors the main text and its
        /// character formatting into an inner RichTextBox. Each model content change redraws the
        /// whole text box, unless a BeginUpdate is open, in which case the redraw waits for the
        /// outermost EndUpdate. Selection moves flow both ways, and the refreshing flag stops each
        /// side from echoing the other's change back. Keys reach the registered keyboard handler
        /// service before the text box sees them, and commands come from the registered command
        /// factory service.
        /// </summary>
        Document Document { get; }
        bool ReadOnly { get; set; }
        RichEditCommand CreateCommand(RichEditCommandId commandId);
        T GetService<T>() where T : class;
        IWin32Window Owner { get; }
    }

    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public class RichEditView
    {
        /// <summary>
        /// Nothing in this control reads the zoom factor, so setting it changes no display in this
        /// stub, unlike DevExpress, where it scales the view.
        /// </summary>
        public float ZoomFactor { get; set; } = 1f;
    }

    public class RulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptions
    {
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
    }

    public class RichEditControl : Control, IRichEditControl
    {
        private readonly DocumentModel model = new DocumentModel();
        private readonly NativeDocument document;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly EditorView view;
        private bool modified, refreshing, refreshPending;
        private int updateCount;

        public RichEditControl()
        {
            document = new NativeDocument(model);
            view = new EditorView(this) { Dock = DockStyle.Fill, HideSelection = false, DetectUrls = false, AcceptsTab = true };
            Controls.Add(view);
            services[typeof(IRichEditCommandFactoryService)] = new RichEditCommandFactoryService(this);
            services[typeof(IKeyboardHandlerService)] = new RichEditKeyboardHandlerService(this);
            model.ContentChanged += (s, e) => OnModelContentChanged();
            model.SelectionChanged += (s, e) => OnModelSelectionChanged();
            view.SelectionChanged += (s, e) => OnViewSelectionChanged();
            view.MouseClick += (s, e) => OnMouseClick(e);
            view.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            view.KeyUp += (s, e) => GetService<IKeyboardHandlerService>()?.OnKeyUp(e);
            Size = new Size(400, 300);
        }

        #region document

        [Browsable(false)]
        public Document Document => document;
        [Browsable(false)]
        public RichEditView ActiveView { get; } = new RichEditView();
        /// <summary>
        /// The view type is never applied in this stub, so the text is always shown as one unpaged
        /// flow.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.PrintLayout;
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public SpellChecker SpellChecker { get; set; }

        public BorderStyles BorderStyle
        {
            get => view.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            // In this stub, every style other than NoBorder is shown as Fixed3D and reads back as
            // Default, while DevExpress keeps the style that was set.
            set => view.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }
        IWin32Window IRichEditControl.Owner => FindForm() ?? (IWin32Window)this;

        /// <summary>The unit of the document API's sizes (section margins and page size).</summary>
        public DocumentUnit Unit { get => document.Unit; set => document.Unit = value; }

        public bool ReadOnly
        {
            get => view.ReadOnly;
            set { view.ReadOnly = value; RaiseUpdateUI(); }
        }

        public bool Modified
        {
            get => modified;
            set
            {
                if (modified == value) return;
                modified = value;
                ModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string Text
        {
            get => document.Text;
            set => document.Text = value;
        }

        public event EventHandler ContentChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler UpdateUI;
        public event EventHandler ModifiedChanged;
        public event EventHandler DocumentLoaded;

        public void LoadDocument(string fileName) => LoadDocument(fileName, DocumentFormat.Undefined);

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            document.LoadDocument(fileName, format);
            AfterLoad();
        }

        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            document.LoadDocument(stream, format);
            AfterLoad();
        }

        public void LoadDocument(byte[] data) => LoadDocument(new MemoryStream(data), DocumentFormat.Undefined);

        private void AfterLoad()
        {
            Modified = false;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            document.SaveDocument(fileName, format);
            Modified = false;
        }

        /// <summary>Writes the document as a PDF file, its pages laid out from the section's page settings.</summary>
        public void ExportToPdf(string fileName)
        {
            using (var stream = File.Create(fileName)) PdfLayoutExporter.Export(model, stream);
        }

        /// <summary>Defers refreshing the view until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
            model.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (updateCount == 0) return;
            updateCount--;
            model.EndUpdate();
            if (updateCount == 0 && refreshPending) RefreshView();
        }

        public void ScrollToCaret() => view.ScrollToCaret();
        /// <summary>
        /// The relative position is ignored in this stub, which only scrolls the caret into view,
        /// whereas DevExpress places the caret line at that fraction of the view's height.
        /// </summary>
        public void ScrollToCaret(float relativeVerticalPosition) => view.ScrollToCaret();

        #endregion

        #region commands and services

        public RichEditCommand CreateCommand(RichEditCommandId commandId) => GetService<IRichEditCommandFactoryService>().CreateCommand(commandId);

        public T GetService<T>() where T : class => services.TryGetValue(typeof(T), out object service) ? service as T : null;

        public void AddService(Type serviceType, object serviceInstance) => services[serviceType] = serviceInstance;

        public void RemoveService(Type serviceType) => services.Remove(serviceType);

        #endregion

        #region view

        private void OnModelContentChanged()
        {
            if (!Modified) Modified = true;
            RefreshView();
            ContentChanged?.Invoke(this, EventArgs.Empty);
            RaiseUpdateUI();
        }

        private void OnModelSelectionChanged()
        {
            if (refreshing) return;
            ShowSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            RaiseUpdateUI();
        }

        private void OnViewSelectionChanged()
        {
            if (refreshing) return;
            refreshing = true;
            try
            {
                if (model.ActivePieceTable != model.MainPieceTable) model.SetActivePieceTable(model.MainPieceTable);
                model.Selection.SetSelection(view.SelectionStart, view.SelectionStart + view.SelectionLength);
            }
            finally { refreshing = false; }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            RaiseUpdateUI();
        }

        private void RaiseUpdateUI() => UpdateUI?.Invoke(this, EventArgs.Empty);

        /// <summary>Shows the main text with its formatting (paragraph marks and line breaks as new lines).</summary>
        private void RefreshView()
        {
            if (updateCount > 0 || model.IsUpdateLocked) { refreshPending = true; return; }
            refreshPending = false;
            refreshing = true;
            try
            {
                var pieceTable = model.MainPieceTable;
                var defaults = model.DefaultCharacterFormatting;
                if (view.Font.Name != defaults.FontName || view.Font.Size != defaults.FontSize) view.Font = new Font(defaults.FontName, Math.Max(1f, defaults.FontSize));
                view.Text = pieceTable.Text.Replace('\r', '\n').Replace('\v', '\n');
                foreach (var run in pieceTable.GetRuns(0, pieceTable.Length))
                {
                    var f = run.Format;
                    if (f.Equals(defaults)) continue;
                    view.Select(run.Start, run.Length);
                    var style = (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0)
                        | (f.Underline != UnderlineType.None ? FontStyle.Underline : 0) | (f.Strikeout != StrikeoutType.None ? FontStyle.Strikeout : 0);
                    view.SelectionFont = new Font(f.FontName, Math.Max(1f, f.FontSize), style);
                    if (!f.ForeColor.IsEmpty) view.SelectionColor = f.ForeColor;
                }
            }
            finally { refreshing = false; }
            ShowSelection();
            view.ScrollToCaret();
        }

        private void ShowSelection()
        {
            if (model.ActivePieceTable != model.MainPieceTable) return;
            refreshing = true;
            try
            {
                var selection = model.Selection;
                view.Select(Math.Min(selection.NormalizedStart, view.TextLength), Math.Max(0, Math.Min(selection.Length, view.TextLength - selection.NormalizedStart)));
            }
            finally { refreshing = false; }
        }

        /// <summary>Focus goes on to the text box, where the keys are read.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view.Focus();
        }

        internal bool HandleKeyDown(KeyEventArgs e)
        {
            GetService<IKeyboardHandlerService>()?.OnKeyDown(e);
            return e.Handled;
        }

        internal bool HandleKeyPress(KeyPressEventArgs e)
        {
            GetService<IKeyboardHandlerService>()?.OnKeyPress(e);
            return e.Handled;
        }

        /// <summary>The text box that shows the document; every key goes to the editor's keyboard handler first.</summary>
        private class EditorView : RichTextBox
        {
            private readonly RichEditControl owner;

            public EditorView(RichEditControl owner)
            {
                this.owner = owner;
                ShortcutsEnabled = false;
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (owner.HandleKeyDown(e)) e.SuppressKeyPress = true;
                else base.OnKeyDown(e);
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                owner.HandleKeyPress(e);
                e.Handled = true;
            }
        }

        #endregion
    }
}
