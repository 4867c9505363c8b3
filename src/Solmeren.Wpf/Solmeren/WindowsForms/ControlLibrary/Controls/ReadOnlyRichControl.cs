/*
 * Shows a document read-only inside a given parent control. Each public constructor first loads a
 * file or stream through the chained protected constructor, which sets read-only mode, and then
 * calls addToParent. addToParent hides the rulers and border, fills the parent, and shows pages as
 * A4 portrait in print layout.
 */
using System.Drawing.Printing;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
    public class ReadOnlyRichControl : RichEditControl
    {
        protected ReadOnlyRichControl() : base()
        {
            ReadOnly = true;
        }
        public ReadOnlyRichControl(string fileName, DocumentFormat format, Control parent) : this()
        {
            LoadDocument(fileName, format);
            addToParent(parent);
        }
        public ReadOnlyRichControl(Stream fileData, DocumentFormat format, Control parent) : this()
        {
            LoadDocument(fileData, format);
            addToParent(parent);
        }
        private void addToParent(Control parent)
        {
            ReadOnly = true;
            Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            Dock = DockStyle.Fill;
            Parent = parent;
            // If reading or setting the first section's page throws, the error is ignored and the
            // document keeps its own page setup.
            try
            {
                Document.Sections[0].Page.PaperKind = PaperKind.A4;
                Document.Sections[0].Page.Landscape = false;
            }
            catch { }
            // Print layout at zoom factor 1.0 shows pages at 100%, so the A4 portrait setup above
            // is what the user sees.
            ActiveViewType = RichEditViewType.PrintLayout;
            ActiveView.ZoomFactor = 1.0f;
            parent.Controls.Add(this);
        }
    }
}
