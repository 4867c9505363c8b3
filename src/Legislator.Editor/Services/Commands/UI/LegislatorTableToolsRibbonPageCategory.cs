/*
 * Table tools ribbon category that reports no command while a LegislatorEditor is tracking
 * changes. CommandId returns RichEditCommandId.None in that case and the base id otherwise,
 * including when the control is not a LegislatorEditor.
 */
using System;
using DevExpress.XtraBars.Commands.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.UI;

namespace Legislator.Editor.Services.Commands.UI
{
    public class LegislatorTableToolsRibbonPageCategory : TableToolsRibbonPageCategory
    {
        public LegislatorEditor Editor
        {
            get
            {
                // Null when there is no control or the control is not a LegislatorEditor, so
                // CommandId falls back to the base id.
                if (Control.IsNotNull())
                {
                    return Control as LegislatorEditor;
                }
                return null;
            }
        }

        public LegislatorTableToolsRibbonPageCategory() : base()
        {

        }

        public override RichEditCommandId CommandId
        {
            get
            {
                if (Editor.IsNotNull() && Editor.TrackingChanges)
                {
                    return RichEditCommandId.None;
                }
                return base.CommandId;
            }
        }
    }
}
