/*
 * Declares a disposable dialog controller that edits existing or adds new legislative body data,
 * with message box access.
 */
using System;
using Legislator.Configuration.Models;

namespace Legislator.Forms.Controllers
{
	public interface ILegislativeBodyDialogFormControllerSingleton : IDisposable
	{
		IMessageBoxControllerSingleton MessageBoxController { get; }

		LegislativeBodyData Edit(LegislativeBodyData legislativeBodyData);

		LegislativeBodyData Add();
	}
}
