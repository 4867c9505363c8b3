/*
 * Declares the mailbox client contract and the session credentials it takes. One proxy interface
 * covers issue listing and status, package sending and downloading, institution and user lookups,
 * and starting and ending a session. StartNewSession is the only member that takes credentials,
 * and send progress comes back through an event rather than a return value.
 */
using Solmeren.Common.Cryptography;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.Common.Responses;
using Solmeren.OfficeMailbox.Services.Properties;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using HttpBindingBase = System.ServiceModel.HttpBindingBase;

namespace Solmeren.OfficeMailbox.Services
{
    public interface IOfficeMailboxServiceProxy
    {
        List<OfficeMailboxService.Issue> GetInstitutionIncomingIssues();
        ActionResult GetPackageForIssue(Int32 IssueOid, string filePath);
        ActionResult ConfirmTransfer(OfficeMailboxService.PackageInfo package);
        /// <summary>
        /// IssueStatus is a [Flags] enum, so values combine bitwise: Received | Sent is 16 + 32 =
        /// 48.
        /// </summary>
        ActionResult SetIssueStatusConfirmTransfer(int issueID, global::Solmeren.OfficeMailbox.Services.OfficeMailboxService.IssueStatus issuestatus, string description);
        OfficeMailboxService.Institution[] FindInstitutionByName(string institutionName);
        ActionResult SendPublishedJournalInfo(OfficeMailboxService.PublishedJournalInfo publishInfo, string email);
        List<OfficeMailboxService.Institution> GetDatabaseInstitutions(bool includeBodies);
        void StartNewSession(IServiceAuthorizationData authorizationData);
        /// <summary>
        /// Each notification carries two Int32 values in its EventArgs.
        /// </summary>
        event EventHandler<EventArgs<Int32, Int32>> SendProgressChanged;
        void EndSession();
        void UpdateInstitutionData(OfficeMailboxService.Institution institution);
        OfficeMailboxService.Institution GetInstitutionById(Int32 id);
        List<OfficeMailboxService.Institution> GetInstitutions();
        OfficeMailboxService.User GetLoggedUser();
        /// <summary>
        /// The result is nullable, so callers need to test HasValue before passing the ID to
        /// SendPackage.
        /// </summary>
        Int32? CreateIssue();
        ActionResult SendPackage(Int32 issueId, string filePath);
        OfficeMailboxService.User GetEmployee();
        Boolean IsInstitutionInPilotProgram();
        List<OfficeMailboxService.Institution> GetTruncatedInstitutions();
        List<OfficeMailboxService.User> GetTruncatedUsers();
        String GetServerAddres();
        OfficeMailboxService.Institution GetDefaultReceiver();
        /// <summary>
        /// PostboxClient picks the receiver kind: None, RDU, Nadzor or RIO.
        /// </summary>
        OfficeMailboxService.Institution GetDefaultReceiverByPostBox(OfficeMailboxService.PostboxClient client);
        global::Solmeren.OfficeMailbox.Services.OfficeMailboxService.RequestAttachment[] GetIssueAttachments(int issuseID);
        List<String> GetEmailsForRefusePublish(Int32 issueId);
    }

    /// <summary>
    /// All members are get-only, so holders of this interface can read the credentials but not
    /// change them.
    /// </summary>
    public interface IServiceAuthorizationData
    {
        string SystemOfficeName { get; }
        string Login { get; }
        string Password { get; }
        string EncryptedPassword { get; }
        string OfficeName { get; }
        string Url { get; }
    }
}
