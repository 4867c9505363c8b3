/*
 * Undo command that keeps the base behaviour and adds IsLegislatorEditor, which tells whether the
 * control implements ILegislatorEditor.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorUndoCommand : UndoCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}
		public LegislatorUndoCommand(IRichEditControl control) : base(control) { }
	}
}
