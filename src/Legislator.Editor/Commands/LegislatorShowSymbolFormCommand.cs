/*
 * Symbol-form command that, under change tracking, takes the inserted run to be the distance the
 * caret moves while the base form runs. It marks that run as added, between BeforeMarkAs and
 * AfterMarkAs.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorShowSymbolFormCommand : ShowSymbolFormCommand
	{
		public LegislatorShowSymbolFormCommand(IRichEditControl control) : base(control) { }

		public override void Execute()
		{
			var le = Control as ILegislatorEditor;

			try
			{
				if (le.IsNotNull() && le.TrackingChanges)
				{
					le.BeforeMarkAs();
				}
				var startPos = -1;
				var runLen = -1;
				startPos = Control.Document.CaretPosition.ToInt();
				base.Execute();
				// For example, a caret at 40 before and 42 after gives a two-character range
				// starting at 40.
				runLen = Control.Document.CaretPosition.ToInt() - startPos;

				if (le.IsNotNull() && le.TrackingChanges)
				{
					DocumentRange range = null;
					try
					{
						// If the range can't be created, the exception is swallowed and
						// MarkAsAdded receives null.
						range = Control.Document.CreateRange(startPos, runLen);
					}
					catch { }

					le.MarkAsAdded(range);
				}

			}
			finally
			{
				if (le.IsNotNull() && le.TrackingChanges)
				{
					le.AfterMarkAs();
				}
			}
		}
	}

}
