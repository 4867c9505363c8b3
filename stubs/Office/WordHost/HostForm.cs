// Stand-in for Word's window: the add-in's ribbon (from its customUI XML or its designer ribbon) above the
// active document's text, and the add-in's visible task panes at the side.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    sealed class HostForm : Form, IRibbonUI, IServiceProvider
    {
        internal readonly Word.Application App = new Word.Application();
        readonly Microsoft.Office.Tools.Word.ApplicationFactory factory = new Microsoft.Office.Tools.Word.ApplicationFactory();
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Top, Height = 120 };
        readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = true, Font = new Font(FontFamily.GenericSerif, 11) };
        readonly Panel panes = new Panel { Dock = DockStyle.Right, Width = 0 };
        readonly Timer refresh = new Timer { Interval = 1000 };
        IAddInEntry addIn;

        /// <summary>The loaded add-in, as the host holds it.</summary>
        internal object AddIn => addIn;
        CustomUI customUI;
        readonly List<RibbonBase> designer = new List<RibbonBase>();
        string shown;

        internal HostForm()
        {
            Text = "Word";
            Width = 1100;
            Height = 750;
            Controls.Add(text);
            Controls.Add(panes);
            Controls.Add(tabs);
            App.DocumentChange += ShowDocument;
            refresh.Tick += (s, e) => ShowDocument();
            refresh.Start();
            text.MouseUp += (s, e) => FollowCursor();
            text.KeyUp += (s, e) => FollowCursor();
            text.MouseDoubleClick += (s, e) => { FollowCursor(); App.RaiseBeforeDoubleClick(); };
        }

        public object GetService(Type serviceType) => serviceType == typeof(Word.Application) ? App : null;

        /// <summary>Loads an add-in as VSTO does: its class with the factory and services, Initialize, the data
        /// bindings, FinishInitialization (the Startup event), then its ribbon.</summary>
        internal void LoadAddIn(string path)
        {
            var asm = Assembly.LoadFrom(path);
            var types = asm.GetTypes();
            var type = types.FirstOrDefault(t => typeof(AddInBase).IsAssignableFrom(t) && t.GetCustomAttribute<StartupObjectAttribute>() != null)
                ?? types.FirstOrDefault(t => typeof(AddInBase).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new InvalidOperationException("W " + path + " nie ma klasy dodatku (AddInBase).");
            addIn = (IAddInEntry)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { factory, (IServiceProvider)this }, null);
            addIn.Initialize();
            addIn.InitializeDataBindings();
            addIn.FinishInitialization();
            foreach (var c in factory.TaskPanes) c.Changed += (s, e) => ShowPanes();
            ShowPanes();
            Text = type.Assembly.GetName().Name + " - Word";

            var rx = addIn.CreateRibbonExtensibility();
            if (rx != null)
            {
                var xml = rx.GetCustomUI("Microsoft.Word.Document");
                if (!string.IsNullOrEmpty(xml))
                {
                    customUI = new CustomUI(rx, xml, App);
                    customUI.Build(tabs);
                    customUI.Loaded(this);
                }
            }
            // the designer ribbons: each is made with the add-in's own factory and registers itself there
            foreach (var t in types.Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null))
            {
                var ribbon = (RibbonBase)Activator.CreateInstance(t, true);
                designer.Add(ribbon);
                BuildDesigner(ribbon);
                ribbon.ControlsChanged += (s, e) => BuildDesigner((RibbonBase)s);
                ribbon.RaiseLoad(this);
            }
        }

        internal void ShutdownAddIn()
        {
            foreach (var r in designer) r.RaiseClose();
            addIn?.OnShutdown();
            addIn = null;
            // Word ends: its dialogs are no longer answered (a handler left would answer another Word's in this process).
            Application.Idle -= answering;
            answering = null;
        }

        internal void OpenDocument(string path)
        {
            if (path != null) App.Documents.Open(path);
            else App.Documents.Add();
            // as in Word, the ribbon asks its callbacks once the window has its document
            customUI?.Refresh(null);
            ShowDocument();
        }

        /// <summary>Presses a ribbon control by its id as a click would.</summary>
        internal bool Press(string id)
        {
            if (customUI?.Shown(id) == false)
            {
                Console.WriteLine("niedostępny: " + id);
                return false;
            }
            bool done = customUI != null && customUI.Press(id);
            if (!done)
                foreach (var r in designer)
                    foreach (var t in r.Tabs)
                        foreach (var g in t.Groups)
                        {
                            if (g.DialogLauncher != null && g.Name == id) { g.DialogLauncher.PerformClick(); done = true; }
                            foreach (var b in g.Items.OfType<RibbonButton>().Where(b => b.Name == id)) { b.PerformClick(); done = true; }
                        }
            ShowDocument();
            // the window shows what the click changed (panes laid out, lists filled) before the next step
            Application.DoEvents();
            return done;
        }

        /// <summary>Whether the ribbon's control is there for the user (visible and enabled); null when it has none of the id.</summary>
        internal bool? Shown(string id) => customUI?.Shown(id);

        /// <summary>What the dialogs that opened said (caption: text), in order.</summary>
        internal readonly List<string> Dialogs = new List<string>();

        /// <summary>Sees each dialog before it is answered; true when it answered the dialog itself.</summary>
        internal Func<Form, bool> OnDialog;

        /// <summary>The answer given to dialogs while no user is there.</summary>
        internal DialogResult Answer = DialogResult.Yes;
        EventHandler answering;

        /// <summary>
        /// Without a user, each modal dialog that opens is noted, printed and closed with Answer (a button with that
        /// result, else its accept button for Yes and its cancel button otherwise, else its one button), unless OnDialog answers it.
        /// A dialog still open once its answer has run (one that refused the answer) is cancelled.
        /// The dialogs are looked for whenever a message loop has nothing left to do (Application.Idle, which Mono raises
        /// on every thread): a dialog's own modal loop goes idle once it is shown, on whichever thread it runs. (A timer
        /// ticks only on the thread that started it, and one started before that thread had a window goes to the thread
        /// of the next window activated, such as the wait form's, which ends.)
        /// </summary>
        internal void AnswerDialogs(DialogResult answer)
        {
            Answer = answer;
            var seen = new HashSet<Form>();
            var answered = new HashSet<Form>();
            answering = (s, e) =>
            {
                List<Form> forms = null;
                while (forms == null)
                    try { forms = Application.OpenForms.Cast<Form>().ToList(); }
                    catch (InvalidOperationException) { } // a window of another thread opened or closed meanwhile
                // this thread's dialogs, innermost last: the loop that is idle is the last one's
                var dialogs = forms.Where(f => !f.IsDisposed && f.IsHandleCreated && !f.InvokeRequired && f.Visible && f.Modal).ToList();
                lock (seen)
                {
                    // a dialog that closed is answered anew when it is shown again
                    seen.RemoveWhere(f => f.IsDisposed || !f.Visible || !f.Modal);
                    answered.RemoveWhere(f => !seen.Contains(f));
                    var last = dialogs.LastOrDefault();
                    if (last != null && answered.Remove(last))
                    {
                        // its answer ran and it is open still, with nothing of its own open
                        Dialogs.Add(last.Text + ": (anulowane)");
                        Console.WriteLine("okno anulowane: " + last.Text);
                        last.BeginInvoke((Action)(() => { if (last.Visible) last.DialogResult = DialogResult.Cancel; }));
                        return;
                    }
                    foreach (var form in dialogs.Where(seen.Add))
                    {
                        var field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        string text = form.Text + ": " + (field?.GetValue(form) as string ?? string.Join(" ", Descendants(form).OfType<Label>().Select(l => l.Text)));
                        Dialogs.Add(text);
                        Console.WriteLine("okno: " + text);
                        // Answered after this, by the dialog's loop, so that a dialog the answer opens runs a loop of its own.
                        form.BeginInvoke((Action)(() =>
                        {
                            AnswerDialog(form);
                            lock (seen) if (!form.IsDisposed && form.Visible) answered.Add(form);
                        }));
                    }
                }
            };
            Application.Idle += answering;
        }

        void AnswerDialog(Form form)
        {
            if (OnDialog != null && OnDialog(form))
                return;
            if (AnswerFileDialog(form))
                return;
            var buttons = Descendants(form).OfType<Button>().ToList();
            var button = buttons.FirstOrDefault(b => b.DialogResult == Answer)
                ?? (Answer == DialogResult.Yes ? form.AcceptButton as Button ?? buttons.FirstOrDefault(b => b.DialogResult == DialogResult.OK) : form.CancelButton as Button)
                ?? buttons.FirstOrDefault(b => b.DialogResult != DialogResult.None);
            if (button != null) button.PerformClick();
            else form.DialogResult = Answer;
        }

        /// <summary>The paths typed, one each, into the next file dialogs (Save As, Open); with none left a file dialog is cancelled.</summary>
        internal readonly Queue<string> FileNames = new Queue<string>();

        /// <summary>A file dialog (Mono's common dialog form) gets the next of FileNames in its file name box and is confirmed.</summary>
        private bool AnswerFileDialog(Form form)
        {
            if (form.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm")
                return false;
            var box = Descendants(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            if (box == null || FileNames.Count == 0)
            {
                Console.WriteLine("plik: (anulowano)");
                form.DialogResult = DialogResult.Cancel;
                return true;
            }
            box.Text = FileNames.Dequeue();
            Console.WriteLine("plik: " + box.Text);
            ((Button)form.AcceptButton).PerformClick();
            return true;
        }

        internal static IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control parent) =>
            parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>Puts the cursor at a character position of the active document ("end": before its last mark).</summary>
        internal void Cursor(string position)
        {
            int p = position == "end" ? App.ActiveDocument.Content.End - 1 : int.Parse(position);
            App.Selection.SetRange(p, p);
            App.RaiseSelectionChange();
        }

        /// <summary>Types text at the cursor as the keyboard would.</summary>
        internal void TypeText(string text)
        {
            App.Selection.TypeText(text);
            ShowDocument();
        }

        /// <summary>
        /// A key the add-in's key-binding template takes over: its macro calls CallKey(code) on the object the add-in
        /// hands to COM (RequestComAddInAutomationService).
        /// </summary>
        /// <summary>
        /// Word's own commands on the active document: save (Ctrl+S: the document's file) and close (the window's close
        /// button: a changed document asks whether to save it).
        /// </summary>
        internal void WordCommand(string command)
        {
            var doc = App.ActiveDocument;
            switch (command)
            {
                case "save":
                    doc.Save();
                    break;
                case "close":
                    object how = Word.WdSaveOptions.wdDoNotSaveChanges;
                    if (!doc.Saved)
                    {
                        var answer = MessageBox.Show(this, "Czy chcesz zapisać zmiany w dokumencie " + doc.Name + "?", "Microsoft Word", MessageBoxButtons.YesNoCancel);
                        if (answer == DialogResult.Cancel) return;
                        if (answer == DialogResult.Yes) how = Word.WdSaveOptions.wdSaveChanges;
                    }
                    doc.Close(how);
                    break;
                default:
                    throw new ArgumentException("Nieznane polecenie Worda: " + command);
            }
            ShowDocument();
        }

        internal void Key(int code)
        {
            var automation = addIn?.RequestComAddInAutomationService() ?? throw new InvalidOperationException("Dodatek nie udostępnia obiektu automatyzacji.");
            automation.GetType().GetMethod("CallKey").Invoke(automation, new object[] { code });
            ShowDocument();
        }

        void BuildDesigner(RibbonBase ribbon)
        {
            if (InvokeRequired) { BeginInvoke((Action)(() => BuildDesigner(ribbon))); return; }
            foreach (var old in tabs.TabPages.Cast<TabPage>().Where(p => p.Tag == ribbon).ToList()) tabs.TabPages.Remove(old);
            foreach (var tab in ribbon.Tabs.Where(t => t.Visible))
            {
                var page = new TabPage(tab.Label ?? tab.Name) { Tag = ribbon };
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var g in tab.Groups.Where(g => g.Visible))
                {
                    var box = CustomUI.Group(g.Label ?? g.Name);
                    var inner = (FlowLayoutPanel)box.Controls[0];
                    foreach (var b in g.Items.OfType<RibbonButton>().Where(b => b.Visible))
                    {
                        var button = CustomUI.Button(b.Label ?? b.Name);
                        button.Name = b.Name;
                        button.Enabled = b.Enabled;
                        var rb = b;
                        button.Click += (s, e) => Run(() => rb.PerformClick());
                        inner.Controls.Add(button);
                    }
                    if (g.DialogLauncher != null)
                    {
                        var launcher = CustomUI.Button("↘");
                        var dl = g.DialogLauncher;
                        launcher.Click += (s, e) => Run(() => dl.PerformClick());
                        inner.Controls.Add(launcher);
                    }
                    row.Controls.Add(box);
                }
                page.Controls.Add(row);
                tabs.TabPages.Add(page);
            }
        }

        void Run(Action a)
        {
            try { a(); }
            catch (Exception e) { MessageBox.Show(this, Program.Inner(e), "Word", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            ShowDocument();
        }

        void ShowDocument()
        {
            if (InvokeRequired) { BeginInvoke((Action)ShowDocument); return; }
            string t = App.Documents.Count == 0 ? "" : App.ActiveDocument.Content.Text;
            if (t == shown) return;
            shown = t;
            text.Text = t.Replace("\r", Environment.NewLine).Replace('\v', '\u21B5').Replace('\a', '|').Replace('\f', '\u00B6').Replace('\u0002', '*');
            text.SelectionStart = 0;
            if (App.Documents.Count > 0) Text = App.ActiveDocument.Name + " - " + (Text.Contains(" - ") ? Text.Substring(Text.LastIndexOf(" - ") + 3) : "Word");
        }

        /// <summary>Moves Word's Selection to where the cursor stands in the text.</summary>
        void FollowCursor()
        {
            if (App.Documents.Count == 0) return;
            int Pos(int p) => text.Text.Substring(0, Math.Min(p, text.Text.Length)).Replace(Environment.NewLine, "\r").Length;
            App.Selection.SetRange(Pos(text.SelectionStart), Pos(text.SelectionStart + text.SelectionLength));
            App.RaiseSelectionChange();
        }

        /// <summary>The add-in's task panes shown beside the document.</summary>
        internal List<CustomTaskPane> Panes => factory.TaskPanes.SelectMany(c => c).Where(p => p.Visible && p.Control != null).ToList();

        void ShowPanes()
        {
            if (InvokeRequired) { BeginInvoke((Action)ShowPanes); return; }
            panes.Controls.Clear();
            var visible = Panes;
            foreach (var p in visible)
            {
                var box = new GroupBox { Text = p.Title, Dock = DockStyle.Top, Height = Math.Max(200, Height / Math.Max(1, visible.Count) - 20) };
                p.Control.Dock = DockStyle.Fill;
                box.Controls.Add(p.Control);
                panes.Controls.Add(box);
            }
            panes.Width = visible.Count == 0 ? 0 : visible.Max(p => p.Width);
        }

        // IRibbonUI: what the add-in's onLoad callback keeps
        public void Invalidate() => customUI?.Refresh(null);
        public void InvalidateControl(string ControlID) => customUI?.Refresh(ControlID);
        public void InvalidateControlMso(string ControlID) => customUI?.Refresh(ControlID);
        public void ActivateTab(string ControlID)
        {
            var page = tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Name == ControlID);
            if (page != null) tabs.SelectedTab = page;
        }
        public void ActivateTabMso(string ControlID) => ActivateTab(ControlID);
    }
}
