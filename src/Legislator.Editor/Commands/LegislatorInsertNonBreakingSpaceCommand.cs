/*
 * Inserts a non-breaking space and, while the editor tracks changes, marks the inserted range as
 * added. The caret position is read before and after the base insert, and the difference is the
 * length of the range. For example, caret 100 before and 101 after gives a range at 100 with
 * length 1.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
    public class LegislatorInsertNonBreakingSpaceCommand : InsertNonBreakingSpaceCommand
    {
        public LegislatorInsertNonBreakingSpaceCommand(IRichEditControl control)
            : base(control)
        {
        }

        public override void Execute()
        {
            var editor = Control as ILegislatorEditor;
            try
            {
                // BeforeMarkAs and AfterMarkAs bracket the insert; AfterMarkAs is in finally so it
                // runs even if the insert throws.
                if (editor.IsNotNull() && editor.TrackingChanges)
                {
                    editor.BeforeMarkAs();
                }

                int pos = -1;
                int length = -1;
                pos = Control.Document.CaretPosition.ToInt();

                base.Execute();

                length = Control.Document.CaretPosition.ToInt() - pos;
                if (editor.IsNotNull() && editor.TrackingChanges)
                {
                    DevExpress.XtraRichEdit.API.Native.DocumentRange createdRange = null;
                    try
                    {
                        // If the range cannot be created, the exception is swallowed and
                        // MarkAsAdded receives null.
                        createdRange = Control.Document.CreateRange(pos, length);
                    }
                    catch
                    {
                    }
                    editor.MarkAsAdded(createdRange);
                }
            }
            finally
            {
                if (editor.IsNotNull() && editor.TrackingChanges)
                {
                    editor.AfterMarkAs();
                }
            }
        }
    }
}
