// Stand-in for DevExpress XtraEditors.Repository, .Controls, .Registrator, .ViewInfo and .Drawing (not served): the
// editors' Properties objects, which tell their owner editor when a setting changes, the editor buttons and items,
// the event arguments, and the registry of editors with the painter that draws a link's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; a change is handed to the owner editor, which shows it on its inner control.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private BorderStyles borderStyle;
        private int updateCount;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            LookAndFeel = new UserLookAndFeel(this);
        }

        public BaseEdit OwnerEdit { get; private set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", string.Empty);
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public DefaultBoolean AllowHtmlDraw { get; set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event KeyEventHandler KeyDown;
        public event EventHandler Leave;

        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseLeave(object sender, EventArgs e) => Leave?.Invoke(sender, e);

        internal void SetOwnerEdit(BaseEdit owner) { OwnerEdit = owner; }

        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; OnPropertiesChanged(); } }
        void ISupportInitialize.BeginInit() => BeginUpdate();
        void ISupportInitialize.EndInit() => EndUpdate();

        /// <summary>Tells the owner editor that a setting changed, unless an update is under way.</summary>
        protected internal void OnPropertiesChanged()
        {
            if (updateCount == 0) OwnerEdit?.OnPropertiesChanged();
        }

        /// <summary>The text that shows a value in this editor.</summary>
        public virtual string FormatValue(object value) => value == null || value is DBNull ? string.Empty : value.ToString();

        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
    }

    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;
        private bool useSystemPasswordChar;
        private CharacterCasing characterCasing;

        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get => characterCasing; set { characterCasing = value; OnPropertiesChanged(); } }
        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public override string FormatValue(object value)
        {
            if (value is IFormattable formattable && !string.IsNullOrEmpty(DisplayFormat.FormatString))
                return formattable.ToString(DisplayFormat.FormatString, null);
            return base.FormatValue(value);
        }
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private bool wordWrap = true;
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool acceptsTab;

        public bool WordWrap { get => wordWrap; set { wordWrap = value; OnPropertiesChanged(); } }
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; OnPropertiesChanged(); } }
        public bool AcceptsTab { get => acceptsTab; set { acceptsTab = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(this); }

        public EditorButtonCollection Buttons { get; }
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButtonClick(object sender, EditorButton button) => ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        internal void RaiseButtonPressed(object sender, EditorButton button) => ButtonPressed?.Invoke(sender, new ButtonPressedEventArgs(button));
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private int dropDownRows = 7;

        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(this); }

        public ComboBoxItemCollection Items { get; }
        public int DropDownRows { get => dropDownRows; set { dropDownRows = value; OnPropertiesChanged(); } }

        public event CancelEventHandler QueryPopUp;

        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public string DisplayFormatString => string.IsNullOrEmpty(DisplayFormat.FormatString) ? "yyyy-MM-dd" : DisplayFormat.FormatString;
        /// <summary>
        /// Returns these same properties in this stub, whereas DevExpress gives the separate
        /// properties of the calendar's time editor; a setting made through it here lands on the
        /// date editor itself.
        /// </summary>
        public RepositoryItemDateEdit CalendarTimeProperties => this;
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue, maxValue, increment = 1m;
        private bool isFloatValue = true;

        public decimal MinValue { get => minValue; set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => maxValue; set { maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get => increment; set { increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => isFloatValue; set { isFloatValue = value; OnPropertiesChanged(); } }
        public SpinStyles SpinStyle { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";
        private bool allowGrayed;
        private HorzAlignment glyphAlignment;

        public string Caption { get => caption; set { caption = value; OnPropertiesChanged(); } }
        public bool AllowGrayed { get => allowGrayed; set { allowGrayed = value; OnPropertiesChanged(); } }
        public HorzAlignment GlyphAlignment { get => glyphAlignment; set { glyphAlignment = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int columns;

        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(this); }

        public RadioGroupItemCollection Items { get; }
        public int Columns { get => columns; set { columns = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private string caption;

        public string Caption { get => caption; set { caption = value; OnPropertiesChanged(); } }
        public Color LinkColor { get; set; } = Color.Blue;
        public KeyShortcut StartKey { get; set; }
        public bool SingleClick { get; set; }
        public override string EditorTypeName => "HyperLinkEdit";

        public event OpenLinkEventHandler OpenLink;

        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e) => OpenLink?.Invoke(sender, e);
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember, valueMember;

        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; OnPropertiesChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public BestFitMode BestFitMode { get; set; }

        /// <summary>The ValueMember of a row (the row itself when no member is named).</summary>
        internal object GetValue(object row)
        {
            if (row == null || string.IsNullOrEmpty(valueMember)) return row;
            return TypeDescriptor.GetProperties(row)[valueMember]?.GetValue(row);
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        /// <summary>What the search filters (a tree list).</summary>
        public object Client { get; set; }
    }

    public class ClearButton : EditorButton
    {
        public ClearButton() : base(ButtonPredefines.Delete) { }
    }

    public class SearchButton : EditorButton
    {
        public SearchButton() : base(ButtonPredefines.Search) { }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public int Add(RepositoryItem item) => List.Add(item);
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) List.Add(item); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Close, Delete, Search, Clear, OK, Plus, Minus, Right, Left, Up, Down, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum SpinStyles { Vertical }
    public enum BestFitMode { None, BestFitResizePopup }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>A button at an editor's side.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        /// <summary>
        /// enableImageTransparency is ignored in this stub, while DevExpress keeps it on the
        /// button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageLocation = imageLocation;
            Image = image; Shortcut = shortcut; Appearance.Assign(appearance); ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }

        /// <summary>
        /// imageKey and the hovered, pressed and disabled appearances are dropped in this stub,
        /// while DevExpress keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, string imageKey, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed,
            AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, superTip, enableImageTransparency) { }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index => Collection?.IndexOf(this) ?? -1;
        internal EditorButtonCollection Collection { get; set; }

        /// <summary>The text on the button: the caption, or a sign for its kind.</summary>
        internal string DisplayText
        {
            get
            {
                // The stub shows a text character for a predefined kind, where DevExpress draws
                // the skin's glyph for it.
                if (!string.IsNullOrEmpty(Caption) || Image != null) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "\u25BE";
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "\u00D7";
                    case ButtonPredefines.Search: return "\u2315";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Up: return "\u25B4";
                    default: return string.Empty;
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        private readonly Repository.RepositoryItem owner;
        public EditorButtonCollection(Repository.RepositoryItem owner) { this.owner = owner; }
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton button) => List.Add(button);
        public void AddRange(EditorButton[] buttons) { foreach (var button in buttons) List.Add(button); }
        public void Remove(EditorButton button) => List.Remove(button);
        public int IndexOf(EditorButton button) => List.IndexOf(button);
        protected override void OnClearComplete() => owner.OnPropertiesChanged();
        protected override void OnInsertComplete(int index, object value) { ((EditorButton)value).Collection = this; owner.OnPropertiesChanged(); }
        protected override void OnRemoveComplete(int index, object value) => owner.OnPropertiesChanged();
    }

    /// <summary>The items of a combo box.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        private readonly Repository.RepositoryItem owner;
        private int updateCount;

        public ComboBoxItemCollection(Repository.RepositoryItem owner) { this.owner = owner; }

        public object this[int index] { get => List[index]; set => List[index] = value; }
        public int Add(object item) => List.Add(item);
        public void AddRange(ICollection items) { BeginUpdate(); try { foreach (var item in items) List.Add(item); } finally { EndUpdate(); } }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; Changed(); } }

        private void Changed() { if (updateCount == 0) owner.OnPropertiesChanged(); }
        protected override void OnClearComplete() => Changed();
        protected override void OnInsertComplete(int index, object value) => Changed();
        protected override void OnRemoveComplete(int index, object value) => Changed();
        protected override void OnSetComplete(int index, object oldValue, object newValue) => Changed();
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() => Description;
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        private readonly Repository.RepositoryItem owner;
        public RadioGroupItemCollection(Repository.RepositoryItem owner) { this.owner = owner; }
        public RadioGroupItem this[int index] => (RadioGroupItem)List[index];
        public int Add(RadioGroupItem item) => List.Add(item);
        public void AddRange(RadioGroupItem[] items) { foreach (var item in items) List.Add(item); }
        public void Remove(RadioGroupItem item) => List.Remove(item);
        protected override void OnClearComplete() => owner.OnPropertiesChanged();
        protected override void OnInsertComplete(int index, object value) => owner.OnPropertiesChanged();
        protected override void OnRemoveComplete(int index, object value) => owner.OnPropertiesChanged();
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];
        public int Add(LookUpColumnInfo column) => List.Add(column);
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var column in columns) List.Add(column); }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>The registry of editors by name: control, properties, view-info and painter.</summary>
    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }

    public class EditorClassInfo
    {
        /// <summary>
        /// designTimeVisible and image are ignored in this stub, while DevExpress keeps them on the
        /// registration info.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, Drawing.BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter;
        }

        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public Drawing.BaseEditPainter Painter { get; }
    }

    public class EditorClassInfoCollection : CollectionBase
    {
        /// <summary>The editor registered under a name, the last one registered winning; null when none is.</summary>
        public EditorClassInfo this[string name]
        {
            get
            {
                for (int i = List.Count - 1; i >= 0; i--) if (((EditorClassInfo)List[i]).Name == name) return (EditorClassInfo)List[i];
                return null;
            }
        }
        public int Add(EditorClassInfo info) => List.Add(info);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(Repository.RepositoryItem item) { Item = item; }
        public Repository.RepositoryItem Item { get; }
        public BaseEdit OwnerEdit => Item?.OwnerEdit;
        public Rectangle Bounds { get; set; }
        public virtual TextOptions DefaultTextOptions { get; } = new TextOptions();
        public AppearanceObject PaintAppearance => Item?.Appearance ?? new AppearanceObject();
    }

    public class HyperLinkEditViewInfo : BaseEditViewInfo
    {
        public HyperLinkEditViewInfo(Repository.RepositoryItem item) : base(item) { }
        /// <summary>Set when the link is drawn in a selected cell of a grid or tree; a stand-alone link never is.</summary>
        public bool IsCellSelected { get; set; }
        public Color GetTextColor() => (Item as Repository.RepositoryItemHyperLinkEdit)?.LinkColor ?? Color.Blue;
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(ViewInfo.BaseEditViewInfo viewInfo, Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        {
            ViewInfo = viewInfo; Cache = cache; Bounds = bounds;
        }
        public ViewInfo.BaseEditViewInfo ViewInfo { get; }
        public Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
    }

    public class BaseEditPainter { }

    /// <summary>Draws a link's text, underlined, in the link colour.</summary>
    public class HyperLinkEditPainter : BaseEditPainter
    {
        internal void Draw(ControlGraphicsInfoArgs info, string text)
        {
            var appearance = info.ViewInfo.PaintAppearance;
            DrawString(info, info.Bounds, text, appearance);
        }

        protected virtual void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            var viewInfo = (ViewInfo.HyperLinkEditViewInfo)info.ViewInfo;
            Brush brush = info.Cache.GetSolidBrush(viewInfo.GetTextColor());
            Font font = ResourceCache.DefaultCache.GetFont(appearance.Font, appearance.Font.Style | FontStyle.Underline);
            appearance.DrawString(info.Cache, text, bounds, font, brush, appearance.GetStringFormat(viewInfo.DefaultTextOptions));
        }
    }
}
