using System;

namespace Legislator.Updater.Common
{
	public class DirCopyInfoEventArgs : EventArgs
	{
		public string Dir1 { get; set; }
		public string Dir2 { get; set; }
	}
}
