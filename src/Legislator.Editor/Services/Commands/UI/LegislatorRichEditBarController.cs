/*
 * Bar controller that exposes its control as a LegislatorEditor and announces control switches.
 * SetControlCore raises BeforeControlChanged with the outgoing editor, performs the base switch,
 * then raises ControlChanged with the new control. Ribbon items use this sequence to detach from
 * the old editor and attach to the new one.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Handlers;
using DevExpress.XtraRichEdit.Commands.Internal;
using DevExpress.XtraRichEdit.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Legislator.Editor.Services.Commands.UI
{
    public class LegislatorRichEditBarController : RichEditBarController
    {
        [Browsable(false), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LegislatorEditor Editor
        {
            // Null when the bound control is not a LegislatorEditor.
            get { return base.RichEditControl as LegislatorEditor; }
        }

        public LegislatorRichEditBarController() : base()
        {

        }

        public event EventHandler BeforeControlChanged;
        public event EventHandler ControlChanged;

        protected override void SetControlCore(RichEditControl value)
        {
            if (BeforeControlChanged.IsNotNull())
            {
                // Raised before the base switch, so the sender is the outgoing editor, which may
                // be null.
                BeforeControlChanged(Editor, EventArgs.Empty);
            }

            base.SetControlCore(value);

            if (ControlChanged.IsNotNull())
            {
                // Raised after the base switch; the sender is the new control as passed in, which
                // may be null.
                ControlChanged(value, EventArgs.Empty);
            }
        }
    }
}
