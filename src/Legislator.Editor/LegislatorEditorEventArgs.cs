/*
 * Event data carrying a DocumentRange; LegislatorEditor passes it to AfterPaste handlers through
 * RaiseAfterPaste.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor
{
    public class LegislatorEditorEventArgs : EventArgs
    {
        public DocumentRange Range { get; set; }

        public LegislatorEditorEventArgs()
            : base()
        {

        }

        public LegislatorEditorEventArgs(DocumentRange range)
            : this()
        {
            Range = range;
        }
    }
}
