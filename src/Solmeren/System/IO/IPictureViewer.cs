/*
 * Declares a save callback that takes a file path, and a disposable PDF viewer contract covering
 * sizing, navigation, teardown and access to its hosting control.
 */
using System;

namespace System.IO
{
	public delegate void SaveFileDelegate(string filePath);
}

namespace System.Windows.Forms
{
	public interface IPdfViewer : IDisposable
	{
		string Dir { get; }
		int AppletWidth { get; set; }
		int AppletHeight { get; set; }
		Exception Error { get; }
		void Navigate(string url);
		void Close();
		void RemoveViewer();
        Control GetSelfControl();
	}
}
