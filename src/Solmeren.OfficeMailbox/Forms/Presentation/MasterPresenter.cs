/*
 * Shared contract that wizard page presenters use to reach common state and services. This
 * includes client options, the chosen wizard type, legal acts, proxy settings, the archive package
 * file, the working directory, user notes and withdraw attachments. Events tell pages to set up
 * the info, content and summary controls. AsyncPrecess pairs a delegate with an AsyncSources tag,
 * and AsyncProcessCompleted carries an AsyncSources value. The issue-browser methods look up
 * pages, the issues on a page and an issue's attachments by integer id.
 */
using System;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Interfeces.Networking;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Providers.Staffs;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.Models;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Services.Providers;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Providers;
using System.IO;
using CommonShared.Enumerations;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.RequestPdf;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Solmeren.Common.Logger;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Models;
using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Presentation
{
    /// <summary>
    /// Tags an asynchronous operation. None is the first member and therefore the default value 0.
    /// </summary>
    public enum AsyncSources
    {
        None,
        Build,
        Send,
        Join,
        GetInfo,
        Sign
    }

    public interface IMasterPresenter
    {
        MailboxClientOptions MailboxClientOptions { get; set; }

        /// <summary>
        /// Fully qualified to the Views.WizardTypes enum, where RioOpinion is pinned to 7.
        /// </summary>
        Solmeren.OfficeMailbox.Forms.Presentation.Views.WizardTypes RequestType { get; set; }

        List<ILegalActInfo> LegalActs { get; }

        IProxySettings ProxySettings { get; }

        FileInfo ArchivePackageFileInfo { get; set; }

        DirectoryInfo WorkingDir { get; }

        IArchivePackagesProvider ArchivePackagesProvider { get; }

        string UserAdnotations { get; set; }

        List<OfficeMailboxService.RequestAttachment> WidrawRequestAttachments { get; set; }

        event EventHandler<EventArgs> SetupSummaryControl;
        event EventHandler<EventArgs> SetupContentControl;
        event EventHandler<EventArgs> SetupInfoControl;
        event EventHandler<EventArgs<AsyncSources>> AsyncProcessCompleted;

        ILegalActsProvider GetLegalActProvider();

        IBaseRequest GetRequest();

        /// <summary>
        /// The source argument uses the same AsyncSources type that AsyncProcessCompleted carries
        /// in its event arguments.
        /// </summary>
        void AsyncPrecess(AsyncProcessDelegate d, AsyncSources source);

        /// <summary>
        /// Nullable, so callers must handle the case of no issue id.
        /// </summary>
        int? GetIssueId();

        OfficeMailboxService.Institution GetRecipient();

        bool IsInPIlotProgram();

        bool IsRio();

        OfficeMailboxService.SupervisionAccessModel GetSupervisionAccess();

        OfficeMailboxService.Institution GetSender();

        OfficeMailboxService.User GetEmployee();

        /// <summary>
        /// Lets a page presenter move the wizard forward without holding the form view itself.
        /// </summary>
        void GoToNext();


        //issue browser

        List<int> GetPagesId();

        List<IssuesWithAttachmentsModel> GetIssues(int pageId);

        List<OfficeMailboxService.RequestAttachment> GetIssuseAttachments(int issuseId);
    }


}
