/*
 * Main wizard form view plus the WizardTypes enum. The form exposes each page's view, one Load
 * event per page, and events for building, sending, joining, setting values and removing a
 * signature. It also offers dialogs for errors, confirmation and password entry, and methods for
 * skins, intro text and navigation.
 */
using System;
using Solmeren.Core.UI.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views
{
    /// <summary>
    /// Zipx through LegalSupervision take the implicit values 0 to 4. RioOpinion is pinned to 7, so
    /// 5 and 6 have no name, and casting those integers yields an unnamed value.
    /// </summary>
    public enum WizardTypes
    {
        Zipx,
        NonZipx,
        Sign,
        Withdraw,
        LegalSupervision,

        RioOpinion = 7
    }
    
    
    



    public interface IRequestWizardFormView : IBaseFormView, IBaseAsyncFormView
    {
        /// <summary>
        /// PreventNext can be read back, while PreventPrev is write-only.
        /// </summary>
        bool PreventNext { get; set; }

        bool PreventPrev { set; }


        IRequestInfoControlView RequestInfoControl { get; }
        IRequestTypeControlView RequestTypeControl { get; }
        IRequestContentControlView RequestContentControl { get; }
        IRequestSummaryControlView RequestSummaryControl { get; }
        ISelectArchivePackageFileControlView SelectArchivalPackageControl { get; }


        event EventHandler<EventArgs> LoadSelectArchivalPackagePage;
        event EventHandler<EventArgs> LoadRequestInfoPage;
        event EventHandler<EventArgs> LoadRequestTypePage;
        event EventHandler<EventArgs> LoadRequestContentPage;
        event EventHandler<EventArgs> LoadRequestSummaryPage;
        event EventHandler<EventArgs> BuildRequest;
        event EventHandler<EventArgs> SendRequest;
        event EventHandler<EventArgs> JoinService;
        event EventHandler<EventArgs> SetValues;
        event EventHandler<EventArgs> RemoveSignature;
        event SaveSenderSettingsHandler SaveSenderSettings;

        void OnSaveSenderSettings();

        void SetWizard(WizardTypes type);

        void ShowErrorMessage(string message);

        /// <summary>
        /// Receives the user name and returns the string entered in the password confirmation form.
        /// </summary>
        string ShowConfirmPasswordForm(string userName);

        bool ShowConfirmMessage(string message);
     
        void InitializeSkins();

        /// <summary>
        /// Overload that takes a forceInitialize flag, alongside the parameterless version.
        /// </summary>
        void InitializeSkins(bool forceInitialize);

        void SendCompleted(string finishText);

        void SetIntroductionText(string text);

        void GoToNext();
    }
}
