/*
 * Exposes the main window's MDI child notifications, backstage visibility, and a wait form that is
 * shown with a message and later hidden.
 */
using System;
namespace Solmeren.Common.Interfeces.Forms
{
	public interface IMainForm
	{
		event MdiChildrenChangedEventHandler MdiChildrenChanged;

		event EventHandler MdiChildActivate;

		bool BackstageViewVisible { get; }

		void ShowWaitFormMessage(string message);

		void HideWaitForm();
	}

	public delegate void MdiChildrenChangedEventHandler(object sender, int childCount, EventArgs e);
}
