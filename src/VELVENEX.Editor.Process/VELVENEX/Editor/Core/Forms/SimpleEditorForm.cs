using System.Drawing;
using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Forms
{
    /// <summary>
    /// A window with an editor for a short text (a reason, a justification), confirmed with OK.
    /// </summary>
    public class SimpleEditorForm : Form
    {
        private readonly EditorControl editor;
        private readonly Label description = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(6) };

        /// <param name="zipxConf">The configuration of the package the text belongs to, or null.</param>
        public SimpleEditorForm(IZipxConfiguration zipxConf)
        {
            editor = new EditorControl(zipxConf ?? new ZipxConfigurationBase(), InternalRelationType.Main) { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            CancelButton = cancel;
            Controls.Add(editor);
            Controls.Add(description);
            Controls.Add(buttons);
            ClientSize = new Size(600, 400);
        }

        /// <summary>Whether what is typed is marked as tracked changes.</summary>
        public bool TrackingChanges
        {
            get => editor.TrackingChanges;
            set => editor.TrackingChanges = value;
        }

        /// <summary>Whether the panel with the description (DescriptionText) above the editor is shown.</summary>
        public bool ShowDescriptionPanel
        {
            get => description.Visible;
            set => description.Visible = value;
        }

        public string DescriptionText
        {
            get => description.Text;
            set => description.Text = value;
        }

        /// <summary>Whether the formatting bars are shown; this window has none, its text is plain.</summary>
        public bool ShowEditBars { get; set; }

        public string EditorText
        {
            get => editor.Text;
            set => editor.Text = value;
        }
    }
}
