// Stand-in for office.dll (Microsoft.Office.Core): the ribbon interfaces that an add-in and its host share,
// command bars (context menus), custom XML parts, document properties and signatures, and stdole's picture.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    /// <summary>What an add-in hands to the host: the ribbon's XML; its callbacks are found by name on the same object.</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>The control whose callback the host calls.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
        string Tag { get; }
        object Context { get; }
    }

    /// <summary>The host's ribbon, handed to the onLoad callback.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
        void InvalidateControlMso(string ControlID);
        void ActivateTab(string ControlID);
        void ActivateTabMso(string ControlID);
    }

    public enum RibbonControlSize { RibbonControlSizeLarge = 1 }
    public enum BackstageGroupStyle { BackstageGroupStyleWarning = 1 }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft = 0, msoCTPDockPositionRight = 2, msoCTPDockPositionBottom = 3 }
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0 }
    public enum MsoDocProperties { msoPropertyTypeString = 4 }
    public enum MsoTriState { msoFalse = 0 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars : IEnumerable
    {
        readonly List<CommandBar> list = new List<CommandBar>();
        public int Count => list.Count;
        /// <summary>A context menu by name; Word has one for every place, so one is made on first use.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                if (Index is int i) return list[i - 1];
                var name = Convert.ToString(Index);
                var bar = list.FirstOrDefault(b => b.Name == name);
                // Office raises an error for a bar name it does not know; this stub makes a new,
                // empty bar for any name.
                if (bar == null) list.Add(bar = new CommandBar(name));
                return bar;
            }
        }
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class CommandBarControl
    {
        internal CommandBarControls Owner;
        public string Caption { get; set; }
        public string Tag { get; set; } = "";
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Index => Owner.list.IndexOf(this) + 1;
        public MsoControlType Type { get; internal set; }
        public object Parameter { get; set; }
        public void Delete(object Temporary = null) => Owner.list.Remove(this);
        /// <summary>
        /// Does nothing in this stub, while Office runs the command or procedure assigned to the
        /// control; in this stub only PerformClick raises Click.
        /// </summary>
        public void Execute() { }
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
        public stdole.IPictureDisp Picture { get; set; }
        public stdole.IPictureDisp Mask { get; set; }
        public MsoTriState State { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;
        /// <summary>What the host calls when the menu item is chosen; true when a handler cancelled the default action.</summary>
        public bool PerformClick() { bool cancel = false; Click?.Invoke(this, ref cancel); return cancel; }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarControls Controls { get; } = new CommandBarControls();
        public CommandBar CommandBar => new CommandBar(Caption, Controls);
    }

    public class CommandBarControls : IEnumerable
    {
        internal readonly List<CommandBarControl> list = new List<CommandBarControl>();
        public int Count => list.Count;
        public CommandBarControl this[object Index] => Index is int i ? list[i - 1] : list.FirstOrDefault(c => c.Caption == Convert.ToString(Index) || c.Tag == Convert.ToString(Index));
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();

        /// <summary>
        /// Id and Temporary are ignored in this stub, while Office uses Id to add a built-in
        /// control and Temporary to drop the control when the application closes.
        /// </summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            var t = Type is MsoControlType m ? m : MsoControlType.msoControlButton;
            CommandBarControl c = t == MsoControlType.msoControlPopup ? new CommandBarPopup() : (CommandBarControl)new CommandBarButton();
            c.Type = t;
            c.Owner = this;
            c.Parameter = Parameter;
            if (Before is int b && b >= 1 && b <= list.Count) list.Insert(b - 1, c); else list.Add(c);
            return c;
        }
    }

    public class CommandBar
    {
        internal CommandBar(string name, CommandBarControls controls = null) { Name = name; Controls = controls ?? new CommandBarControls(); }
        public string Name { get; }
        public string NameLocal => Name;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; }
        /// <summary>Takes the menu back to what it was: the items added by add-ins go.</summary>
        public void Reset() => Controls.list.Clear();
        /// <summary>
        /// Shows nothing in this stub, while Office displays the bar as a shortcut menu at the
        /// given point or at the pointer.
        /// </summary>
        public void ShowPopup(object x = null, object y = null) { }
    }

    /// <summary>An XML part kept inside the document; its namespace is that of its root element.</summary>
    public class CustomXMLPart
    {
        internal CustomXMLParts Owner;
        string xml;
        internal CustomXMLPart(string xml, bool builtIn) { this.xml = xml; BuiltIn = builtIn; Id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}"; }
        public string Id { get; }
        public string XML => xml;
        public bool BuiltIn { get; }
        public string NamespaceURI
        {
            get { try { return XDocument.Parse(xml).Root.Name.NamespaceName; } catch { return ""; } }
        }
        public bool Load(string FilePath) { xml = System.IO.File.ReadAllText(FilePath); return true; }
        public void Delete() => Owner.list.Remove(this);
    }

    public class CustomXMLParts : IEnumerable<CustomXMLPart>
    {
        internal readonly List<CustomXMLPart> list = new List<CustomXMLPart>();
        public int Count => list.Count;
        public CustomXMLPart this[object Index] => Index is int i ? list[i - 1] : list.FirstOrDefault(p => p.Id == Convert.ToString(Index));

        /// <summary>
        /// SchemaCollection is ignored in this stub, so the XML is not validated against any schema
        /// as Office does; it is only checked for being well-formed.
        /// </summary>
        public CustomXMLPart Add(string XML = "", object SchemaCollection = null) => Add(XML, false);

        internal CustomXMLPart Add(string xml, bool builtIn)
        {
            if (!string.IsNullOrEmpty(xml)) XDocument.Parse(xml);
            var p = new CustomXMLPart(xml ?? "", builtIn) { Owner = this };
            list.Add(p);
            return p;
        }

        public CustomXMLParts SelectByNamespace(string NamespaceURI)
        {
            var r = new CustomXMLParts();
            r.list.AddRange(list.Where(p => p.NamespaceURI == NamespaceURI));
            return r;
        }

        public IEnumerator<CustomXMLPart> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DocumentProperty
    {
        internal DocumentProperties Owner;
        public string Name { get; internal set; }
        public object Value { get; set; }
        public MsoDocProperties Type { get; internal set; }
        public bool LinkToContent { get; internal set; }
        public void Delete() => Owner.list.Remove(this);
    }

    public class DocumentProperties : IEnumerable
    {
        internal readonly List<DocumentProperty> list = new List<DocumentProperty>();
        public int Count => list.Count;
        public DocumentProperty this[object Index]
        {
            get
            {
                if (Index is int i) return list[i - 1];
                return list.FirstOrDefault(p => string.Equals(p.Name, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase))
                    ?? throw new ArgumentException("Nie ma takiej właściwości: " + Index);
            }
        }
        /// <summary>
        /// LinkSource is ignored in this stub, so a linked property keeps only the Value given,
        /// while Office takes a linked property's value from its source.
        /// </summary>
        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            if (list.Any(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase))) throw new ArgumentException("Właściwość już istnieje: " + Name);
            var p = new DocumentProperty { Owner = this, Name = Name, LinkToContent = LinkToContent, Type = Type is MsoDocProperties t ? t : MsoDocProperties.msoPropertyTypeString, Value = Value };
            list.Add(p);
            return p;
        }
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    /// <summary>The digital signatures of a document. Signing is done by the suite's own signer, never through Word here, so the set stays as read.</summary>
    public class Signature
    {
        public string Signer { get; internal set; }
        public bool IsValid { get; internal set; }
        public DateTime SignDate { get; internal set; }
        /// <summary>
        /// Does nothing in this stub, so the signature stays in its set, while Office removes it
        /// from the document.
        /// </summary>
        public void Delete() { }
    }

    public class SignatureSet : IEnumerable
    {
        internal readonly List<Signature> list = new List<Signature>();
        public int Count => list.Count;
        public Signature this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
}

namespace stdole
{
    /// <summary>A picture as a menu item or ribbon image is given it.</summary>
    public interface IPictureDisp
    {
        int Handle { get; }
        int Width { get; }
        int Height { get; }
    }
}
