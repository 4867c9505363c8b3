/*
 * Declares what the editor asks of an office-mailbox service. It keeps legislative bodies in step
 * with the service, downloads the institution into configuration, looks up recipients, users and
 * issues, creates and sends issues with a package file, and checks or changes the account
 * password.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.Responses;
using Legislator.Configuration.Models;
using Solmeren.OfficeMailbox.Services;
using OfficeMailboxService = Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Legislator.Configuration.Controllers
{
    public interface IOfficeMailboxHelperControllerSingleton
    {
        string Url { get; }

        IConfigFileControllerSingleton ConfigFileController { get; }
        ILogFileControllerSingleton LogFileController { get; }

        void AddLegislativeBodyInOfficeMailbox(LegislativeBodyData e);
        /// <summary>
        /// Receives both the previous and the edited entry, not only the new one.
        /// </summary>
        void EditLegislativeBodyInOfficeMailbox(LegislativeBodyData old, LegislativeBodyData e);
        void RemoveLegislativeBodyInOfficeMailbox(LegislativeBodyData e);
        /// <summary>
        /// Both downloads report success as a bool. When saveInFile is omitted it is true.
        /// </summary>
        bool DownloadLegislativeBodies(bool saveInFile = true);
        bool DownloadInstitution(bool saveInFile = true);
        /// <summary>
        /// Takes the service's own Institution type. SaveInstitutionInMinero, by contrast, takes
        /// the editor's InstitutionData.
        /// </summary>
        void SaveInstitutionInConfig(OfficeMailboxService.Institution institution, bool saveInFile = true);
        bool SaveInstitutionInMinero(InstitutionData e);
        bool CheckOfficeMailboxServiceProxy();
        InstitutionData GetDefaultRecipient();
        InstitutionData GetInstitution(int id);
        List<InstitutionData> GetAllRecipients();
        UserData GetUserData();
        /// <summary>
        /// The issue id is nullable. SendIssue takes that id as a plain Int32, so the value must be
        /// present before sending.
        /// </summary>
        Int32? CreateIssue();
        ActionResult SendIssue(Int32 issueId, String packageFilePath);
        InstitutionData GetRIOInstitution();
        String[] GetAvailableSymbolsForSpecificInstitution();
        List<IssueData> GetIssuesData();
        PasswordResponseModel CheckPassword();
        Boolean ChangePassword(String newPassword, String oldPassword);
        SupervisonCorrespondenceResponse IsSupervisonCorrespondenceRedirectToEpuap();
    }
}
