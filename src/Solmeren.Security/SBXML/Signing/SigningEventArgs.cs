/*
 * Carries the inputs of a signing job: source and destination paths, an overwrite flag, settings,
 * file-name prefixes to include or exclude and a document date. The derived class adds a
 * BackgroundWorker and progress reporting.
 */
using System;
using System.ComponentModel;
using Solmeren.Common.Interfeces;

namespace Solmeren.Security.SBXML.Signing
{
    public class SigningEventArgs
	{
		public string SourceFilePath
		{
			get;
			set;
		}

		public string DestFilePath
		{
			get;
			set;
		}

		public bool OverwriteDestFile
		{
			get;
			set;
		}

        public SignSettings Settings
		{
			get;
			set;
		}

        public string[] IncludeFilesStartWith
		{
			get;
			set;
		}

        public string[] ExcludeFilesStartWith
		{
			get;
			set;
		}

		public DateTime DocumentDate
		{
			get;
			set;
		}
    }

    public class SigningWorkEventArgs : SigningEventArgs
	{
		public BackgroundWorker Worker
		{
			get;
			set;
		}

		public event EventHandler<EventArgs<bool, string>> OnProgress;

		/// <summary>
		/// Does nothing without subscribers. Otherwise it raises OnProgress with Worker as the
		/// sender, then lets Windows Forms process pending messages.
		/// </summary>
		public void DoProgress(bool flag, string message)
		{
			if (OnProgress != null)
			{
				OnProgress(Worker, new EventArgs<bool, string>(flag, message));
                System.Windows.Forms.Application.DoEvents();
			}
		}
    }
}
