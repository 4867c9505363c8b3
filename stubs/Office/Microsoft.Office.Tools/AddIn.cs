// Stand-in for the VSTO runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Word,
// Microsoft.VisualStudio.Tools.Applications.Runtime): the base class of an application add-in, its custom
// task panes and the factory the host hands to the add-in. The host (WordHost.exe) drives an add-in through
// IAddInEntry in the order VSTO does: constructor, Initialize, InitializeDataBindings, FinishInitialization
// (which raises Startup), the ribbon, and OnShutdown at the end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>Marks the add-in class that the host starts.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { Index = index; }
        public int Index { get; }
    }

    /// <summary>How the host drives an add-in through its start and end.</summary>
    public interface IAddInEntry
    {
        void Initialize();
        void InitializeDataBindings();
        void FinishInitialization();
        void OnShutdown();
        IRibbonExtensibility CreateRibbonExtensibility();
        object RequestComAddInAutomationService();
    }

    /// <summary>The cache of data kept in a document for a document-level customization; application add-ins have none.</summary>
    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Tools
{
    public class AddInBase : IAddInEntry, ISupportInitialize, IDisposable
    {
        readonly IServiceProvider services;

        protected AddInBase(Microsoft.Office.Tools.Word.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            Factory = factory;
            services = serviceProvider;
            PrimaryCookie = primaryCookie;
            Identifier = identifier;
        }

        internal Microsoft.Office.Tools.Word.ApplicationFactory Factory { get; }
        public string PrimaryCookie { get; }
        public string Identifier { get; }
        protected ICachedDataHost DataHost => null;

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>A host object (the Word Application) by its type, from the host's service provider.</summary>
        protected T GetHostItem<T>(Type type, string cookie) => (T)services.GetService(type);

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() => OnStartup();
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() => null;
        protected virtual object RequestComAddInAutomationService() => null;

        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }

        void IAddInEntry.Initialize() => Initialize();
        void IAddInEntry.InitializeDataBindings() => InitializeDataBindings();
        void IAddInEntry.FinishInitialization() => FinishInitialization();
        void IAddInEntry.OnShutdown() => OnShutdown();
        IRibbonExtensibility IAddInEntry.CreateRibbonExtensibility() => CreateRibbonExtensibilityObject();
        object IAddInEntry.RequestComAddInAutomationService() => RequestComAddInAutomationService();
    }

    /// <summary>A pane beside the document holding an add-in's control; the host shows it while Visible.</summary>
    public class CustomTaskPane : IDisposable
    {
        bool visible;
        MsoCTPDockPosition dock = MsoCTPDockPosition.msoCTPDockPositionRight;
        internal CustomTaskPane(UserControl control, string title, object window) { Control = control; Title = title; Window = window; }

        public UserControl Control { get; }
        public string Title { get; }
        public object Window { get; }
        public int Width { get; set; } = 300;
        public int Height { get; set; } = 300;
        public MsoCTPDockPosition DockPosition { get => dock; set { dock = value; DockPositionChanged?.Invoke(this, EventArgs.Empty); } }
        public bool Visible
        {
            get => visible;
            set { if (visible == value) return; visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler VisibleChanged;
        public event EventHandler DockPositionChanged;
        public void Dispose() { Visible = false; Control?.Dispose(); }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, ISupportInitialize, IDisposable
    {
        readonly List<CustomTaskPane> list = new List<CustomTaskPane>();
        internal CustomTaskPaneCollection() { }

        /// <summary>Raised for the host when a pane is added or removed, or shown or hidden.</summary>
        public event EventHandler Changed;

        public int Count => list.Count;
        public CustomTaskPane this[int index] => list[index];

        public CustomTaskPane Add(UserControl control, string title) => Add(control, title, null);
        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            var pane = new CustomTaskPane(control, title, window);
            pane.VisibleChanged += (s, e) => Changed?.Invoke(s, e);
            pane.DockPositionChanged += (s, e) => Changed?.Invoke(s, e);
            list.Add(pane);
            Changed?.Invoke(pane, EventArgs.Empty);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            bool r = list.Remove(customTaskPane);
            if (r) { customTaskPane.Visible = false; Changed?.Invoke(customTaskPane, EventArgs.Empty); }
            return r;
        }
        public void RemoveAt(int index) => Remove(list[index]);

        public IEnumerator<CustomTaskPane> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { foreach (var p in list.ToList()) Remove(p); }
    }

    /// <summary>Smart tags went out of Word long ago; the collection only has to exist.</summary>
    public class SmartTagCollection : ISupportInitialize, IDisposable
    {
        internal SmartTagCollection() { }
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Word
{
    /// <summary>What the host hands an add-in: the makers of ribbons, panes and document wrappers.</summary>
    public class ApplicationFactory
    {
        readonly RibbonFactory ribbons = new RibbonFactory();
        readonly Dictionary<Microsoft.Office.Interop.Word.Document, Document> documents = new Dictionary<Microsoft.Office.Interop.Word.Document, Document>();

        /// <summary>The panes collections made for add-ins, for the host to show.</summary>
        public List<CustomTaskPaneCollection> TaskPanes { get; } = new List<CustomTaskPaneCollection>();

        public RibbonFactory GetRibbonFactory() => ribbons;

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            var c = new CustomTaskPaneCollection();
            TaskPanes.Add(c);
            return c;
        }

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            => new SmartTagCollection();

        /// <summary>The VSTO wrapper of a Word document, one for each document.</summary>
        public Document GetVstoObject(Microsoft.Office.Interop.Word.Document document)
        {
            if (document == null) return null;
            if (!documents.TryGetValue(document, out var d)) documents[document] = d = new Document(document, () => documents.Remove(document));
            return d;
        }

    }

    /// <summary>The VSTO wrapper of a Word document: raises Shutdown when the document closes.</summary>
    public class Document
    {
        internal Document(Microsoft.Office.Interop.Word.Document inner, Action closed)
        {
            InnerObject = inner;
            inner.Close_Event += () => { closed(); Shutdown?.Invoke(this, EventArgs.Empty); };
        }

        public Microsoft.Office.Interop.Word.Document InnerObject { get; }
        public string FullName => InnerObject.FullName;
        public string Name => InnerObject.Name;
        public event EventHandler Shutdown;
    }
}
