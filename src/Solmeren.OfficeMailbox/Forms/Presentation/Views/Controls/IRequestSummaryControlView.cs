using System;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Interfeces.Logging;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Forms.Models;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    /// <summary>
    /// Summary page view. The presenter fills a tree of legal act previews, toggles signing, opens
    /// a preview file and starts signing. Events report the user's requests to show, save or sign
    /// the request, and SignCompleted reports the signing result as an ActionResult.
    /// </summary>
    public interface IRequestSummaryControlView : IBaseRequestControl
    {
        event EventHandler<EventArgs<GeneratePrevieArgs>> ShowRequest;
        event EventHandler<EventArgs> SaveRequest;
        event EventHandler<EventArgs> SignRequest;
        event EventHandler<EventArgs<ActionResult>> SignCompleted;

        void PopulateRequestTree(LegalActInfoPreview[] legalActs);

        /// <summary>
        /// Takes the request path together with proxy settings and client options, so signing runs
        /// inside the view rather than the presenter.
        /// </summary>
        void SignRequestAsync(string requestPath,
            IProxySettings proxySettings,
            MailboxClientOptions clientOptions
            );

        void SetSignVisibility(bool canBeSign);

        void ShowRequestPreview(string filePath);

        /// <summary>
        /// Both flags are write-only. The presenter sets them and cannot read them back through
        /// this interface.
        /// </summary>
        bool SetSignInSeparateProcess { set; }

        bool SetSignInSeparateProcesx86 { set; }
        
    }
}
