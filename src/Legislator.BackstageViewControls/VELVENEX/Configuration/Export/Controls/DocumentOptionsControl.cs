using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Enumerations;
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// The text formatting options of documents (DocumentOptionsData) in their plainest working
    /// form: a property grid over a copy of the options, each element's settings expandable, and a
    /// toolbar button that puts the defaults back. Every change raises Modified; Save gives the
    /// edited copy. The hosting page's display settings (header type, client, project note,
    /// custom button) are kept; this page shows every option whatever they say.
    /// </summary>
    public class DocumentOptionsControl : XtraUserControl
    {
        private static bool convertersAdded;

        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, PropertySort = PropertySort.NoSort };
        private readonly ToolStrip toolbar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private DocumentOptionsData data;

        public DocumentOptionsControl()
        {
            AddExpandableConverters();
            var reset = new ToolStripButton("Przywróć ustawienia domyślne");
            reset.Click += (sender, e) =>
            {
                LoadData(DocumentOptionsData.Default);
                Modified?.Invoke(this, EventArgs.Empty);
            };
            toolbar.Items.Add(reset);
            grid.PropertyValueChanged += (sender, e) => Modified?.Invoke(this, EventArgs.Empty);
            Controls.Add(grid);
            Controls.Add(toolbar);
        }

        public event EventHandler Modified;

        public bool IsBusy { get; private set; }
        public string CustomButtonText { get; set; }
        public bool CustomButtonVisible { get; set; }
        public LegalActHeaderType HeaderType { get; set; }
        public bool IsLegislatorClient { get; set; }
        public bool ProjectNoteVisibility { get; set; }

        public bool ShowToolbar
        {
            get => toolbar.Visible;
            set => toolbar.Visible = value;
        }

        /// <summary>
        /// Shows a copy of the options, so nothing changes until Save is asked for.
        /// </summary>
        public void LoadData(DocumentOptionsData options)
        {
            try
            {
                IsBusy = true;
                data = (options ?? DocumentOptionsData.Default).Clone();
                grid.SelectedObject = data;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public DocumentOptionsData Save()
        {
            return data.Clone();
        }

        public void SetGroupColorColors(Color backColor, Color foreColor)
        {
            grid.ViewBackColor = backColor;
            grid.ViewForeColor = foreColor;
        }

        /// <summary>
        /// Lets the grid open each element's settings, down to the plain values.
        /// </summary>
        private static void AddExpandableConverters()
        {
            if (convertersAdded)
            {
                return;
            }
            convertersAdded = true;
            var seen = new HashSet<Type>();
            var types = new Stack<Type>(new[] { typeof(DocumentOptionsData) });
            while (types.Count > 0)
            {
                foreach (var property in types.Pop().GetProperties().Where(x => x.CanRead && x.CanWrite))
                {
                    var type = property.PropertyType;
                    if (type.IsClass && type != typeof(string) && !typeof(System.Collections.IEnumerable).IsAssignableFrom(type) && seen.Add(type))
                    {
                        TypeDescriptor.AddAttributes(type, new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
                        types.Push(type);
                    }
                }
            }
        }
    }
}
