// Stand-in for Microsoft.Office.Interop.Word.Application: the open documents, the Selection, the windows and the
// application events that the add-ins subscribe to. Word itself is not rebuilt; WordHost.exe shows one window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_DocumentChangeEventHandler();
    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_NewDocumentEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler(Document Doc, ref bool Cancel);
    public delegate void ApplicationEvents4_DocumentBeforeSaveEventHandler(Document Doc, ref bool SaveAsUI, ref bool Cancel);
    public delegate void ApplicationEvents4_WindowActivateEventHandler(Document Doc, Window Wn);
    public delegate void ApplicationEvents4_WindowDeactivateEventHandler(Document Doc, Window Wn);
    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);
    public delegate void ApplicationEvents4_WindowBeforeDoubleClickEventHandler(Selection Sel, ref bool Cancel);
    public delegate void ApplicationEvents4_WindowBeforeRightClickEventHandler(Selection Sel, ref bool Cancel);
    public delegate void ApplicationEvents4_ProtectedViewWindowDeactivateEventHandler(ProtectedViewWindow PvWindow);
    public delegate void ApplicationEvents4_QuitEventHandler();

    /// <summary>Application.Application, which a class cannot declare on itself.</summary>
    public abstract class _Application
    {
        public Application Application => (Application)this;
    }

    public class Application : _Application
    {
        Document active;
        readonly Document scratch;

        /// <summary>The Word last started in this process.</summary>
        internal static Application Running;

        public Application()
        {
            Running = this;
            Documents = new Documents(this);
            scratch = new Document(this);
            Selection = new Selection(this, scratch.Main);
            CommandBars = new CommandBars();
            AddIns = new AddIns();
            Templates = new Templates();
            // The normal template path points into the temporary folder, unlike Word, whose
            // Normal.dotm sits in the user's Templates folder.
            NormalTemplate = new Template(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Normal.dotm"));
            Options = new Options();
            KeyBindings = new KeyBindings();
            Dialogs = new Dialogs();
            // Word's first start gives the user's profile its settings key, with the trusted locations under it.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\" + Version + @"\Word\Security\Trusted Locations")?.Dispose();
        }

        public string Name => "Microsoft Word";
        public string Version => "16.0";
        /// <summary>
        /// Build repeats the bare version with no build number, unlike Word, which reports its full
        /// build.
        /// </summary>
        public string Build => "16.0";
        /// <summary>
        /// Path is this program's base directory, not the folder Word is installed in.
        /// </summary>
        public string Path => AppDomain.CurrentDomain.BaseDirectory;
        public string StartupPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
        public bool Visible { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;
        public WdAlertLevel DisplayAlerts { get; set; } = WdAlertLevel.wdAlertsAll;
        public string StatusBar { get; set; }
        public string Caption { get; set; } = "Word";
        public string UserName { get; set; } = Environment.UserName;
        public WdWindowState WindowState { get; set; }
        public Documents Documents { get; }
        public Selection Selection { get; }
        public CommandBars CommandBars { get; }
        public AddIns AddIns { get; }
        public Templates Templates { get; }
        public Template NormalTemplate { get; }
        public Options Options { get; }
        public KeyBindings KeyBindings { get; }
        public Dialogs Dialogs { get; }
        public UndoRecord UndoRecord { get; } = new UndoRecord();
        public ProtectedViewWindows ProtectedViewWindows { get; } = new ProtectedViewWindows();
        public dynamic WordBasic { get; } = new WordBasic();

        public Document ActiveDocument => active ?? throw new System.Runtime.InteropServices.COMException("To polecenie jest niedostępne, ponieważ nie jest otwarty żaden dokument.");
        public Window ActiveWindow => ActiveDocument.ActiveWindow;
        public Windows Windows
        {
            get { var w = new Windows(); foreach (Document d in Documents) foreach (Window x in d.Windows) w.Add(x); return w; }
        }

        /// <summary>What Range.Copy put aside for Paste.</summary>
        internal Fragment Clipboard { get => clipboard; set => clipboard = value; }
        static Fragment clipboard;

        public float LinesToPoints(float Lines) => Lines * 12f;
        public float CentimetersToPoints(float Centimeters) => Centimeters * 72f / 2.54f;
        public float PointsToInches(float Points) => Points / 72f;

        /// <summary>
        /// Activate, Resize and Move do nothing in this stub, whereas Word brings its window
        /// forward, resizes it or moves it.
        /// </summary>
        public void Activate() { }
        public void Resize(int Width, int Height) { }
        public void Move(int Left, int Top) { }
        /// <summary>
        /// Run executes no macro and returns null; Word runs the named macro with the given
        /// arguments and gives back its result.
        /// </summary>
        public object Run(string MacroName, params object[] args) => null;

        /// <summary>
        /// With SaveChanges omitted, every document closes unsaved here, while Word asks the user
        /// about each changed document.
        /// </summary>
        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            foreach (Document d in Documents) d.Close(SaveChanges ?? WdSaveOptions.wdDoNotSaveChanges);
            Quit_Event?.Invoke();
        }
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Quit(SaveChanges, OriginalFormat, RouteDocument);
        public void Quit(ref object SaveChanges) => Quit(SaveChanges);
        public void Quit(object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Quit(SaveChanges, OriginalFormat, RouteDocument);

        public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_NewDocumentEventHandler NewDocument;
        public event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        public event ApplicationEvents4_DocumentBeforeSaveEventHandler DocumentBeforeSave;
        public event ApplicationEvents4_WindowActivateEventHandler WindowActivate;
        public event ApplicationEvents4_WindowDeactivateEventHandler WindowDeactivate;
        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;
        public event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
        public event ApplicationEvents4_WindowBeforeRightClickEventHandler WindowBeforeRightClick;
        public event ApplicationEvents4_ProtectedViewWindowDeactivateEventHandler ProtectedViewWindowDeactivate;
        public event ApplicationEvents4_QuitEventHandler Quit_Event;

        internal void Opened(Document doc, bool isNew, bool visible)
        {
            if (!visible) return;
            if (isNew) NewDocument?.Invoke(doc); else DocumentOpen?.Invoke(doc);
            Activate(doc);
        }

        internal void Activate(Document doc)
        {
            if (active == doc) return;
            var old = active;
            if (old != null) { old.Cursor = new[] { Selection.Start, Selection.End }; WindowDeactivate?.Invoke(old, old.ActiveWindow); }
            active = doc;
            // Each window keeps its own cursor: a document activated again has it where it was left.
            Selection.Story = doc.Main;
            Selection.SetRange(doc.Cursor[0], doc.Cursor[1]);
            DocumentChange?.Invoke();
            WindowActivate?.Invoke(doc, doc.ActiveWindow);
        }

        internal void Closed(Document doc)
        {
            if (active != doc) return;
            active = Documents.list.LastOrDefault();
            Selection.Story = active?.Main ?? scratch.Main;
            Selection.SetRange(active?.Cursor[0] ?? 0, active?.Cursor[1] ?? 0);
            DocumentChange?.Invoke();
            if (active != null) WindowActivate?.Invoke(active, active.ActiveWindow);
        }

        internal bool RaiseBeforeSave(Document doc, bool saveAsUI)
        {
            bool cancel = false;
            DocumentBeforeSave?.Invoke(doc, ref saveAsUI, ref cancel);
            return !cancel;
        }

        internal bool RaiseBeforeClose(Document doc)
        {
            bool cancel = false;
            DocumentBeforeClose?.Invoke(doc, ref cancel);
            return cancel;
        }

        /// <summary>What the host window calls when the user moves the cursor or clicks in the text.</summary>
        public void RaiseSelectionChange() => WindowSelectionChange?.Invoke(Selection);
        public bool RaiseBeforeDoubleClick() { bool c = false; WindowBeforeDoubleClick?.Invoke(Selection, ref c); return c; }
    }

    /// <summary>WordBasic, reached late-bound: only IsAutosaveEvent is asked for.</summary>
    public class WordBasic
    {
        public int IsAutosaveEvent => 0;
    }

    public class UndoRecord
    {
        public bool IsRecordingCustomRecord { get; private set; }
        public string CustomRecordName { get; private set; }
        public void StartCustomRecord(string Name = null) { IsRecordingCustomRecord = true; CustomRecordName = Name; }
        public void EndCustomRecord() { IsRecordingCustomRecord = false; }
    }
}
