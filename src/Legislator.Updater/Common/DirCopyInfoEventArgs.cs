/*
 * Carries a directory copy's source and target folders; MainForm copies them through its progress
 * panel.
 */
using System;

namespace Legislator.Updater.Common
{
	public class DirCopyInfoEventArgs : EventArgs
	{
		public string SourceDir { get; set; }
		public string TargetDir { get; set; }
	}
}
