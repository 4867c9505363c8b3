/*
 * Editor contract the custom commands rely on. It covers the tracking flag, the document and
 * active sub-document, the paste events the commands raise around pastes, and the calls that mark
 * ranges as added or deleted. The commands call BeforeMarkAs, then MarkAsAdded or MarkAsDeleted,
 * then AfterMarkAs in a finally block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using Legislator.Forms.Controllers;
using Legislator.Editor.Services.Model;

namespace Legislator.Editor
{
	public delegate void LegislatorEditorEventHandler(Object sender, LegislatorEditorEventArgs e);
	public interface ILegislatorEditor : IDisposable
    {
		bool ReadOnly { get; set; }
		bool TrackingChanges { get; set; }
		string UserName { get; }
		IZipxConfiguration ZipxConf { get; set; }
		Document Document { get; }
		SubDocument ActiveDocument { get; }
		IMessageBoxControllerSingleton MessageBoxController { get; }

		event CancelEventHandler BeforePaste;
		event LegislatorEditorEventHandler AfterPaste;

		/// <summary>
		/// Commands call RaiseBeforePaste before pasting and skip the paste when a handler sets
		/// Cancel. RaiseAfterPaste receives the pasted range, which can be null.
		/// </summary>
		void RaiseBeforePaste(CancelEventArgs e);
		void RaiseAfterPaste(LegislatorEditorEventArgs e);

		/// <summary>
		/// Leaving out subDocument passes null. The paste commands pass the caret's sub-document,
		/// while the cut and symbol commands use the default.
		/// </summary>
		void BeforeMarkAs(SubDocument subDocument = null);
		void AfterMarkAs(SubDocument subDocument = null);
		void MarkAsAdded(DocumentRange range, SubDocument subDocument = null);
		void MarkAsDeleted(DocumentRange range, SubDocument subDocument = null);

		void ExecuteCommand(RichEditCommandId commandId);
		void ExecuteCommand(RichEditCommandId commandId, object editValue);
		bool CanExecuteCommand(RichEditCommandId commandId);
		void ScrollToCaret();
		/// <summary>
		/// The hyperlink commands apply this colour as the fore colour of tracked edits.
		/// </summary>
		Color GetUserColor();

		IEditorCharacterProperties GetCharacterProperties(int start = -1, int length = 1);
		IEditorCharacterProperties GetCharacterPropertiesCore(int start, int length);
		IEditorCharacterProperties GetCharacterPropertiesCore(DocumentRange range);
		void OnKeyDownEvent(object sender, KeyEventArgs e);
		void OnKeyUpEvent(object sender, KeyEventArgs e);
	}
}
