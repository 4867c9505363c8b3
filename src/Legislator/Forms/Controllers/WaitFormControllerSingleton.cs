/*
 * Shows a topmost WaitForm from inside a BackgroundWorker's DoWork and closes it by cancelling
 * that worker. Show stores the header and description, creates the worker once and starts it only
 * when idle; the running loop copies the texts onto the form on each pass once the form has been
 * activated. Hide only requests cancellation. The DoWork loop keeps pumping messages with
 * Application.DoEvents until it sees the request, then closes the form and sets e.Cancel to leave
 * the loop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonShared.Extensions;
using Legislator.Forms.Views;

namespace Legislator.Forms.Controllers
{
	public class WaitFormControllerSingleton : IWaitFormControllerSingleton
	{
		#region Properties

		/// <summary>
		/// <see cref="IWaitFormControllerSingleton.IsActivated"/>
		/// </summary>
		public bool IsActivated { get; private set; }

		/// <summary>
		/// <see cref="IWaitFormControllerSingleton.IsBusy"/>
		/// </summary>
		public bool IsBusy => this.ProgressThread.IsNotNull() && this.ProgressThread.IsBusy;

		/// <summary>
		/// <see cref="IWaitFormControllerSingleton.Header"/>
		/// </summary>
		public string Header { get; private set;}

		/// <summary>
		/// <see cref="IWaitFormControllerSingleton.Description"/>
		/// </summary>
		public string Description { get; private set;}

		#endregion

		#region Accessory objects

		/// <summary>
		/// Zmienna wątku
		/// </summary>
		private BackgroundWorker ProgressThread;

		#endregion

		#region Constructors & Destructors

		public WaitFormControllerSingleton()
		{
			this.CreateWorker();
		}

		#endregion

		#region Others methods

		/// <summary>
		/// Ukrywa formularz
		/// </summary>
		public void Hide()
		{
			if (this.IsBusy)
			{
				this.ProgressThread.CancelAsync();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Pokazuje formularz
		/// </summary>
		public void Show(string header = "Legislator", string description = "Proszę czekać...")
		{
			this.Header = header;
			this.Description = description;
			// CreateWorker builds a worker only when none exists, so every Show reuses one worker;
			// a call while it runs just updates the texts.
			this.CreateWorker();
			if (!this.IsBusy)
			{
				this.ProgressThread.RunWorkerAsync();
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Tworzenie instancji wątku
		/// </summary>
		private void CreateWorker()
		{
			if (this.ProgressThread.IsNull())
			{
				this.ProgressThread = new BackgroundWorker { WorkerSupportsCancellation = true };
				this.ProgressThread.DoWork += ProgressThread_DoWork;
			}
		}

		/// <summary>
		/// Prezentacja i zajęcie się zamykaniem wątku aktywnego okna
		/// </summary>
		private void ProgressThread_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			if (worker.IsNotNull())
			{
				WaitForm waitForm = new WaitForm() { TopMost = true };
				// Nothing here resets IsActivated, so on later runs the loop pushes texts to the
				// new form before that form activates.
				waitForm.Activated += (_sender, _e) => { this.IsActivated = true; };
				waitForm.Show();
				waitForm.Activate();

				while (!e.Cancel)
				{
					Application.DoEvents();

					if (worker.CancellationPending)
					{
						try
						{
							// Errors from closing the form are swallowed so cancellation always
							// ends the loop.
							waitForm.Close();
						}
						catch
						{
						}
						waitForm = null;
						e.Cancel = true;
					}
					else if (this.IsActivated)
					{
						waitForm.Header = this.Header;
						waitForm.Description = this.Description;
					}
				}
			}
		}


		#endregion
	}
}
