using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    /// <summary>
    /// Withdraw-page view that adds progress reporting to the base page contract. It can show and
    /// hide progress, report a value against a maximum, and display a status text.
    /// </summary>
    public interface ILegalActToWithdrawControlView : IBaseRequestControl
    {
        
        void HideProgress();

        void ShowProgress();

        void OnProgress(int value, int max);

        void OnStatus(string message);
    }
}
