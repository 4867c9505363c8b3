/*
 * Registers a custom hyperlink editor with the DevExpress editor registry and gives it its own
 * painter. The static constructors of both the repository item and the editor call Register, so
 * registration happens when either type is first used. The editor turns UseFont back on after
 * every appearance change. The painter draws text itself only when no owning editor control is
 * present.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository {
    [UserRepositoryItem("Register")]
    public class SolmerenRepositoryItemHyperLinkEdit : RepositoryItemHyperLinkEdit {
        internal const string EditorName = "SolmerenHyperLinkEdit";
        static SolmerenRepositoryItemHyperLinkEdit() {
            Register();
        }

        public SolmerenRepositoryItemHyperLinkEdit() {
        }

        public static void Register() {
            // The entry ties the editor name to the editor class, the repository item, the
            // standard view info and a single shared painter instance.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(SolmerenHyperLinkEdit),
                typeof(SolmerenRepositoryItemHyperLinkEdit), typeof(HyperLinkEditViewInfo),
                new SolmerenHyperLinkEditPainter(), true, null));
        }

        public override string EditorTypeName { get { return EditorName; } }
    }
    public class SolmerenHyperLinkEdit : HyperLinkEdit {
        private int lockUpdate;
        static SolmerenHyperLinkEdit() {
            SolmerenRepositoryItemHyperLinkEdit.Register();
        }
        public SolmerenHyperLinkEdit() {
            Properties.Appearance.Changed += this.Appearance_Changed;
        }

        private void Appearance_Changed(object sender, EventArgs e) {
            // Setting UseFont raises Changed again, and this counter makes that nested call return
            // at once instead of recursing.
            if (lockUpdate != 0)
                return;
            lockUpdate++;
            try {
                Properties.Appearance.Options.UseFont = true;
            }
            finally {
                lockUpdate--;
            }
        }
    }

    public class SolmerenHyperLinkEditPainter : HyperLinkEditPainter {
        protected override void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, String text, AppearanceObject appearance) {
            HyperLinkEditViewInfo viewInfo = info.ViewInfo as HyperLinkEditViewInfo;
            // When an owning editor exists, the base hyperlink drawing is used unchanged.
            if (viewInfo.OwnerEdit != null) {
                base.DrawString(info, bounds, text, appearance);
                return;
            }
            // A selected cell uses the appearance's fore color, and any other cell uses the view
            // info's link text color.
            Brush brush = info.Cache.GetSolidBrush(viewInfo.IsCellSelected ? appearance.ForeColor : viewInfo.GetTextColor());
            Font font = ResourceCache.DefaultCache.GetFont(appearance.Font, appearance.Font.Style | FontStyle.Regular);
            appearance.DrawString(info.Cache, text, bounds, font, brush, appearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));
        }
    }
}
