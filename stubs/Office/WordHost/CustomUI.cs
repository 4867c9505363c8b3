// Stand-in for Word's handling of an add-in's customUI XML: builds the tabs, groups and controls, and calls
// the add-in's callbacks by name on its ribbon object as Word does: onLoad, getLabel, getVisible, getEnabled,
// getPressed, getContent, onAction (button, toggle, check box, menu item, gallery and drop-down items).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    sealed class CustomUI
    {
        sealed class Control : IRibbonControl
        {
            internal Control(string id, string tag, object context) { Id = id; Tag = tag; Context = context; }
            public string Id { get; }
            public string Tag { get; }
            public object Context { get; }
        }

        /// <summary>One element of the XML and the window control that shows it.</summary>
        sealed class Item
        {
            internal XElement X;
            internal System.Windows.Forms.Control Ui;
            internal string Id => (string)X.Attribute("id") ?? (string)X.Attribute("idMso") ?? (string)X.Attribute("idQ");
        }

        readonly object owner;
        readonly XDocument xml;
        readonly Word.Application app;
        readonly List<Item> items = new List<Item>();

        internal CustomUI(object owner, string customUI, Word.Application app)
        {
            this.owner = owner;
            this.app = app;
            xml = XDocument.Parse(customUI);
        }

        static string Local(XElement e) => e.Name.LocalName;

        IRibbonControl Ctl(XElement e) => new Control((string)e.Attribute("id") ?? (string)e.Attribute("idMso") ?? (string)e.Attribute("idQ"), (string)e.Attribute("tag"),
            app.Documents.Count > 0 ? (object)app.ActiveWindow : null);

        /// <summary>Calls the add-in's callback of that name with the arguments that its parameters take.</summary>
        object Call(string name, params object[] args)
        {
            // Non-public methods are found too, and a method with more parameters than are passed
            // is accepted, the rest filled with false or defaults. Word reaches callbacks only
            // through the public, COM-visible methods of the ribbon object.
            var methods = owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m.Name == name).ToList();
            var m1 = methods.FirstOrDefault(m => m.GetParameters().Length == args.Length)
                ?? methods.FirstOrDefault(m => m.GetParameters().Length > args.Length)
                ?? throw new MissingMethodException(owner.GetType().Name, name);
            var ps = m1.GetParameters();
            var call = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                call[i] = i < args.Length ? args[i] : ps[i].ParameterType.IsByRef ? (object)false : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
            return m1.Invoke(owner, call);
        }

        string Text(XElement e, string attr)
        {
            var get = (string)e.Attribute("get" + char.ToUpper(attr[0]) + attr.Substring(1));
            if (get != null) return Convert.ToString(Call(get, Ctl(e)));
            return (string)e.Attribute(attr);
        }

        bool Flag(XElement e, string attr, bool otherwise)
        {
            var get = (string)e.Attribute("get" + char.ToUpper(attr[0]) + attr.Substring(1));
            if (get != null) return Convert.ToBoolean(Call(get, Ctl(e)));
            var v = (string)e.Attribute(attr);
            return v == null ? otherwise : v == "true" || v == "1";
        }

        internal void Loaded(IRibbonUI ui)
        {
            var onLoad = (string)xml.Root.Attribute("onLoad");
            if (onLoad != null) Call(onLoad, ui);
        }

        internal void Build(TabControl tabs)
        {
            foreach (var tab in xml.Descendants().Where(e => Local(e) == "tab"))
            {
                // Word's own tabs show only when the add-in put groups of its own into them
                if (tab.Attribute("id") == null && !tab.Elements().Any(g => g.Attribute("id") != null)) continue;
                var page = new TabPage { Name = new Item { X = tab }.Id };
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                page.Controls.Add(row);
                items.Add(new Item { X = tab, Ui = page });
                // Groups with idMso are left out here, and a control with idMso inside a custom
                // group becomes a plain button with no command; Word shows the built-in group or
                // control in that place.
                foreach (var group in tab.Elements().Where(g => Local(g) == "group" && g.Attribute("idMso") == null))
                {
                    var box = Group("");
                    items.Add(new Item { X = group, Ui = box });
                    var inner = (FlowLayoutPanel)box.Controls[0];
                    foreach (var c in group.Elements()) AddControl(inner, c);
                    row.Controls.Add(box);
                }
                tabs.TabPages.Add(page);
            }
        }

        internal static GroupBox Group(string label)
        {
            var box = new GroupBox { Text = label, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MinimumSize = new Size(60, 90) };
            box.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = true, MaximumSize = new Size(0, 80) });
            return box;
        }

        internal static Button Button(string label) => new Button { Text = label, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(1) };

        /// <summary>
        /// Only labels, visibility, enabling and pressed state are shown. Image, imageMso,
        /// getImage, size, screentip and supertip are not read, and dialogBoxLauncher falls to the
        /// default case and is not shown; Word shows all of these.
        /// </summary>
        void AddControl(FlowLayoutPanel to, XElement c)
        {
            System.Windows.Forms.Control ui;
            switch (Local(c))
            {
                case "button":
                    var b = Button(""); b.Click += (s, e) => Guard(() => Act(c)); ui = b; break;
                case "toggleButton":
                case "checkBox":
                    var cb = new CheckBox { AutoSize = true, Appearance = Local(c) == "toggleButton" ? Appearance.Button : Appearance.Normal, AutoCheck = false };
                    cb.Click += (s, e) => Guard(() => Act(c)); ui = cb; break;
                case "menu":
                case "dynamicMenu":
                case "splitButton":
                case "gallery":
                case "dropDown":
                case "comboBox":
                    var mb = Button("");
                    mb.Click += (s, e) => Guard(() => Menu(c).Show(mb, new Point(0, mb.Height)));
                    ui = mb; break;
                case "editBox":
                    var tb = new TextBox { Width = 120 };
                    tb.Leave += (s, e) => Guard(() => { var ch = (string)c.Attribute("onChange"); if (ch != null) Call(ch, Ctl(c), tb.Text); });
                    ui = tb; break;
                case "labelControl":
                    ui = new Label { AutoSize = true }; break;
                case "separator":
                    ui = new Label { Width = 2, Height = 60, BorderStyle = BorderStyle.Fixed3D }; break;
                case "box":
                case "buttonGroup":
                    foreach (var inner in c.Elements()) AddControl(to, inner);
                    return;
                default:
                    return;
            }
            items.Add(new Item { X = c, Ui = ui });
            to.Controls.Add(ui);
        }

        /// <summary>The drop-down of a menu, split button, dynamic menu (its getContent XML), gallery or drop-down.</summary>
        ContextMenuStrip Menu(XElement c)
        {
            var menu = new ContextMenuStrip();
            foreach (var e in MenuItems(c))
            {
                if (Local(e) == "menuSeparator" || Local(e) == "separator") { menu.Items.Add(new ToolStripSeparator()); continue; }
                if (!Flag(e, "visible", true)) continue;
                var item = menu.Items.Add(Text(e, "label") ?? new Item { X = e }.Id);
                item.Enabled = Flag(e, "enabled", true);
                var x = e;
                item.Click += (s, a) => Guard(() => Act(x));
            }
            return menu;
        }

        /// <summary>The entries under a menu-like control, getContent called for a dynamic menu; gallery and
        /// drop-down entries come from their item callbacks.</summary>
        IEnumerable<XElement> MenuItems(XElement c)
        {
            switch (Local(c))
            {
                case "dynamicMenu":
                    // getContent is called on every opening, whatever invalidateContentOnDrop
                    // says; Word keeps the content it got until the control is invalidated, unless
                    // that attribute is true.
                    var content = Convert.ToString(Call((string)c.Attribute("getContent"), Ctl(c)));
                    if (string.IsNullOrEmpty(content)) return Enumerable.Empty<XElement>();
                    var menu = XElement.Parse(content);
                    return menu.Elements();
                case "gallery":
                case "dropDown":
                // A comboBox entry is handled like a drop-down item, so picking it calls the
                // comboBox's onAction. The customUI schema gives comboBox onChange instead, which
                // Word calls with the chosen text.
                case "comboBox":
                    var list = c.Elements().Where(e => Local(e) == "item").ToList();
                    var count = (string)c.Attribute("getItemCount");
                    if (count != null)
                    {
                        int n = Convert.ToInt32(Call(count, Ctl(c)));
                        for (int i = 0; i < n; i++)
                        {
                            var id = (string)c.Attribute("getItemID") != null ? Convert.ToString(Call((string)c.Attribute("getItemID"), Ctl(c), i)) : "item" + i;
                            var label = (string)c.Attribute("getItemLabel") != null ? Convert.ToString(Call((string)c.Attribute("getItemLabel"), Ctl(c), i)) : id;
                            list.Add(new XElement(c.Name.Namespace + "item", new XAttribute("id", id), new XAttribute("label", label)));
                        }
                    }
                    return list;
                case "splitButton":
                    return c.Elements().Where(e => Local(e) == "button" || Local(e) == "toggleButton")
                        .Concat(c.Elements().Where(e => Local(e) == "menu").SelectMany(MenuItems));
                default:
                    // Nested menus and split buttons are flattened into one list, with the
                    // sub-menu's own entry first and its entries after it; Word shows them as
                    // cascading sub-menus, and shows a split button's first button as its face.
                    return c.Elements().SelectMany(e => Local(e) == "menu" || Local(e) == "splitButton" ? new[] { e }.Concat(MenuItems(e)) : new[] { e });
            }
        }

        /// <summary>What Word does on a click: onAction with what the control's kind takes.</summary>
        void Act(XElement c)
        {
            var action = (string)c.Attribute("onAction");
            if (Local(c) == "item")
            {
                var parent = c.Parent ?? Owner(c);
                action = (string)parent?.Attribute("onAction");
                if (action != null)
                {
                    var list = MenuItems(parent).ToList();
                    int index = list.FindIndex(x => (string)x.Attribute("id") == (string)c.Attribute("id"));
                    Call(action, Ctl(parent), (string)c.Attribute("id"), index);
                }
            }
            else if (Local(c) == "toggleButton" || Local(c) == "checkBox")
            {
                bool pressed = !Flag(c, "pressed", false);
                if (action != null) Call(action, Ctl(c), pressed);
            }
            else if (action != null) Call(action, Ctl(c));
            // Every callback of every control is asked again after each action. Word keeps the
            // values it got until the add-in calls Invalidate or InvalidateControl on its
            // IRibbonUI.
            Refresh(null);
        }

        XElement Owner(XElement item) => items.Select(i => i.X).FirstOrDefault(x => (Local(x) == "gallery" || Local(x) == "dropDown" || Local(x) == "comboBox")
            && MenuItems(x).Any(e => (string)e.Attribute("id") == (string)item.Attribute("id")));

        /// <summary>Presses a control by id: one in the ribbon, or an entry of a menu, dynamic menu or gallery.</summary>
        /// <summary>
        /// Whether the control with the id is there for the user: it and its tab, group and menus visible, and it enabled
        /// (a callback that fails counts as its default, as in Word); null when the ribbon has no such control.
        /// </summary>
        internal bool? Shown(string id)
        {
            var e = xml.Descendants().FirstOrDefault(x => (string)x.Attribute("id") == id);
            if (e == null) return null;
            bool Safe(XElement x, string attr) { try { return Flag(x, attr, true); } catch { return true; } }
            return Safe(e, "enabled") && new[] { e }.Concat(e.Ancestors()).All(x => x.Attribute("id") == null || Safe(x, "visible"));
        }

        internal bool Press(string id)
        {
            foreach (var e in xml.Descendants().Where(e => (string)e.Attribute("id") == id))
                if (Local(e) != "tab" && Local(e) != "group" && Local(e) != "menu" && Local(e) != "dynamicMenu")
                { Act(e); return true; }
            foreach (var i in items.ToList())
                if (Local(i.X) == "dynamicMenu" || Local(i.X) == "gallery" || Local(i.X) == "dropDown" || Local(i.X) == "comboBox")
                {
                    var hit = MenuItems(i.X).FirstOrDefault(e => (string)e.Attribute("id") == id);
                    if (hit != null)
                    {
                        if (Local(hit) == "item") { var a = (string)i.X.Attribute("onAction"); if (a != null) Call(a, Ctl(i.X), id, MenuItems(i.X).ToList().IndexOf(hit)); Refresh(null); }
                        else Act(hit);
                        return true;
                    }
                }
            return false;
        }

        /// <summary>Asks the add-in again for labels, visibility, enabling and pressed state (all, or one control).</summary>
        internal void Refresh(string id)
        {
            foreach (var i in items.Where(i => id == null || i.Id == id))
            {
                try
                {
                    var label = Text(i.X, "label") ?? i.Id;
                    bool visible = Flag(i.X, "visible", true);
                    bool enabled = Flag(i.X, "enabled", true);
                    switch (i.Ui)
                    {
                        case TabPage p:
                            p.Text = label;
                            if (!visible && p.Parent is TabControl tc) { p.Tag = tc; tc.TabPages.Remove(p); }
                            else if (visible && p.Parent == null && p.Tag is TabControl owner) owner.TabPages.Add(p);
                            break;
                        case GroupBox g: g.Text = label; g.Visible = visible; break;
                        case CheckBox cb: cb.Text = label; cb.Visible = visible; cb.Enabled = enabled; cb.Checked = Flag(i.X, "pressed", false); break;
                        case TextBox tb:
                            tb.Visible = visible; tb.Enabled = enabled;
                            if ((string)i.X.Attribute("getText") != null) tb.Text = Convert.ToString(Call((string)i.X.Attribute("getText"), Ctl(i.X)));
                            break;
                        default: i.Ui.Text = Local(i.X) == "separator" ? "" : label; i.Ui.Visible = visible; i.Ui.Enabled = enabled; break;
                    }
                }
                catch (Exception e) { Console.Error.WriteLine("Wstążka, " + i.Id + ": " + Program.Inner(e)); }
            }
        }

        /// <summary>
        /// Every failure of a clicked control's callback is shown in a message box. Word shows
        /// add-in callback errors only when its option to show add-in user interface errors is on.
        /// </summary>
        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { MessageBox.Show(Program.Inner(e), "Word", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
    }
}
