/*
 * Base contract for wizard page views. It covers validation signalling through IsValid and
 * ValidateInput, plus methods for showing an error, an information message or a question answered
 * with a DialogResult.
 */
using System;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    public interface IBaseRequestControl
    {
        event EventHandler<EventArgs<bool>> IsValid;
        event EventHandler<EventArgs> ValidateInput;

        void OnValidate(bool isValid);

        void ShowErrorMessage(string message);

        void ShowInfoMessage(string message);

        /// <summary>
        /// Returns the WinForms DialogResult so the caller can branch on the user's answer.
        /// </summary>
        DialogResult ShowQuestion(string message);
    }
}
