/*
 * COM import of the shell preview handler interface, so managed code can host a handler's preview
 * in a given window and rectangle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Solmeren.WindowsForms.ControlLibrary.Controls.VistaHandlers
{
	[ComImport, Guid("8895b1c6-b41f-4c1c-a562-0d564250836f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	interface IPreviewHandler
	{
		void SetWindow(IntPtr hwnd, ref Rectangle rect);
		void SetRect(ref Rectangle rect);
		void DoPreview();
		void Unload();
		void SetFocus();
		void QueryFocus(out IntPtr phwnd);
		/// <summary>
		/// PreserveSig returns the raw HRESULT instead of throwing, so the caller can see whether
		/// the accelerator was handled.
		/// </summary>
		[PreserveSig]
		uint TranslateAccelerator(ref Message pmsg);
	}
}
