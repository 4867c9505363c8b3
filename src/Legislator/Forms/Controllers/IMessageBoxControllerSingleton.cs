/*
 * Declares the message and input dialog surface. Error, exception, information, warning and
 * question boxes return the user's DialogResult. The input, login and acceptance-type boxes hand
 * edited values back through ref parameters, which carry the initial value in and the entered
 * value out. It also drives the wait form, opens zipx files and handles password requests raised
 * with InputPasswordEventArgs.
 */
using System;
using System.Windows.Forms;
using Solmeren.Zipx;
using Legislator.Zipx.Security;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Legislator.Configuration.Controllers;

namespace Legislator.Forms.Controllers
{
	/// <summary>
	/// Kontroler do obsługi komunikatów
	/// </summary>
	public interface IMessageBoxControllerSingleton : IDisposable
	{
		ILogFileControllerSingleton LogFileController { get; }

		DialogResult ShowError(string message, string dataToSent, Exception ex);

		DialogResult ShowException(Exception ex);

		DialogResult ShowException(Exception ex, string message);

		DialogResult ShowException(string message);

		DialogResult ShowInformation(string message);

		DialogResult ShowInformation(string message, params object[] args);

		DialogResult ShowWarning(string message);

		DialogResult ShowWarningWithCancel(string message);

		DialogResult ShowWarning(string message, Form parent);

		DialogResult ShowWarningQuestionWithCancel(string message);

		DialogResult ShowWarningQuestion(string message);

		DialogResult ShowQuestion(string message);

		DialogResult ShowQuestion(string message, params string[] args);

		DialogResult ShowQuestionWithCancel(string message);

		DialogResult MultilineBox(string title, string promptText, ref string value);

		DialogResult InputBox(string title, string promptText, ref string value);

		DialogResult InputBox(string title, string promptText, ref string value, params string[] fixedList);

		DialogResult InputBox(string title, string promptText, ref string value, bool password, params string[] fixedList);

		DialogResult InputBox(string title, string promptText, ref string value, bool password, bool reenterPassword, params string[] fixedList);

		DialogResult InputLoginBox(string title, ref string password, ref string login, ref bool rememberMe);

		/// <summary>
		/// The checkbox state travels both ways through checkboxChecked, just like value.
		/// </summary>
		DialogResult InputBox(string title, string promptText, string checkboxText, ref string value, ref bool checkboxChecked);

		DialogResult ShowAcceptanceTypeDialog(string title, ref UnitTrackingChangeStatus kind, ref string name, ref string description, ref bool causeRequired);

		/// <summary>
		/// text is optional and defaults to null.
		/// </summary>
		void ShowWaitForm(string text = null);

		void HideWaitForm();

		/// <summary>
		/// Every optional flag defaults to false, so a plain call passes only the path.
		/// </summary>
		IZipxFileController OpenZipx(string filePath, bool throwExceptionOnBadPassword = false, bool validate = false, bool forceExtractAll = false);

		void OnInputPasswordNeeded(object sender, InputPasswordEventArgs e);
	}
}
