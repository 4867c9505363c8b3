// Stand-in for VSTO's designer ribbon (Microsoft.Office.Tools.Ribbon): a ribbon class made in the add-in's
// designer holds tabs, groups and controls; the host shows them and raises Click when a button is pressed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        internal RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
        internal RibbonUIEventArgs(IRibbonUI ui) { RibbonUI = ui; }
        public IRibbonUI RibbonUI { get; }
    }

    /// <summary>Makes the designer ribbon's parts, and keeps the ribbons made with it for the add-in's Globals.Ribbons.</summary>
    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        internal RibbonFactory() { }
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonDialogLauncher CreateRibbonDialogLauncher() => new RibbonDialogLauncher();
    }

    public abstract class RibbonComponent : IDisposable
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout = true) { }
        public void PerformLayout() { }
        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing) { }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        bool visible = true, enabled = true;
        public string Id => Name;
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
        public RibbonComponent Parent { get; internal set; }
        internal RibbonBase Ribbon { get; set; }
        internal void Changed() => Ribbon?.RaiseChanged();
    }

    public class RibbonButton : RibbonControl
    {
        string label;
        internal RibbonButton() { }
        public string Label { get => label; set { label = value; Changed(); } }
        public RibbonControlSize ControlSize { get; set; }
        /// <summary>
        /// Image, ShowImage and SuperTip are only stored. Unlike Label, Visible and Enabled, they
        /// do not call Changed, so a change made after the ribbon loads is not reported through
        /// ControlsChanged; in VSTO such a change shows on the ribbon.
        /// </summary>
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public string SuperTip { get; set; }
        public event RibbonControlEventHandler Click;
        /// <summary>What the host calls when the button is pressed.</summary>
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonDialogLauncher : RibbonControl
    {
        internal RibbonDialogLauncher() { }
        public event RibbonControlEventHandler Click;
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonGroup : RibbonControl
    {
        string label;
        internal RibbonGroup() { Items = new Parts<RibbonControl>(this); }
        public string Label { get => label; set { label = value; Changed(); } }
        public Parts<RibbonControl> Items { get; }
        public RibbonDialogLauncher DialogLauncher { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        string label;
        internal RibbonTab() { Groups = new Parts<RibbonGroup>(this); }
        public string Label { get => label; set { label = value; Changed(); } }
        public Parts<RibbonGroup> Groups { get; }
    }

    /// <summary>The tabs of a ribbon, groups of a tab or controls of a group.</summary>
    public class Parts<T> : Collection<T> where T : RibbonComponent
    {
        readonly RibbonComponent owner;
        internal Parts(RibbonComponent owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is RibbonControl c) c.Parent = owner;
        }
    }

    /// <summary>The base of a ribbon made in the designer.</summary>
    public class RibbonBase : RibbonComponent
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new Parts<RibbonTab>(this);
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }
        public string RibbonType { get; set; }
        public Parts<RibbonTab> Tabs { get; }
        public IRibbonUI RibbonUI { get; private set; }
        public event RibbonUIEventHandler Load;
        public event RibbonUIEventHandler Close;

        /// <summary>Raised for the host when a label, Visible or Enabled changes.</summary>
        public event EventHandler ControlsChanged;
        internal void RaiseChanged() => ControlsChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>What the host calls once the ribbon is shown: ties the controls to this ribbon and raises Load.</summary>
        public void RaiseLoad(IRibbonUI ui)
        {
            RibbonUI = ui;
            foreach (var c in AllControls()) c.Ribbon = this;
            Load?.Invoke(this, new RibbonUIEventArgs(ui));
        }

        public void RaiseClose() => Close?.Invoke(this, new RibbonUIEventArgs(RibbonUI));

        IEnumerable<RibbonControl> AllControls()
        {
            foreach (var t in Tabs)
            {
                yield return t;
                foreach (var g in t.Groups)
                {
                    yield return g;
                    if (g.DialogLauncher != null) yield return g.DialogLauncher;
                    foreach (var i in g.Items) yield return i;
                }
            }
        }
    }

    /// <summary>The ribbons of an add-in, as its generated ThisRibbonCollection reaches them.</summary>
    public class RibbonCollectionBase : IEnumerable<RibbonBase>
    {
        readonly RibbonFactory factory;
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        protected T GetRibbon<T>() where T : RibbonBase => factory.Ribbons.OfType<T>().FirstOrDefault();
        public IEnumerator<RibbonBase> GetEnumerator() => factory.Ribbons.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
