/*
 * Defines what a host gives the office mailbox: client options, authorization data, one legal-acts
 * provider per kind, an archive-package provider, legislative bodies, proxy settings and display
 * flags. It also has a callback run after a request is sent and an event for saving the sender's
 * details.
 */
using Solmeren.Common.Interfeces.Networking;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Services;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox
{
    /// <summary>
    /// Carries the sender's first name, surname and function when a controller raises
    /// SaveSenderSettings.
    /// </summary>
    public delegate void SaveSenderSettingsHandler(string firstName, string surName, string function);

    public interface IOfficeMailboxController
    {
        MailboxClientOptions MailboxClientOptions { get; set; }

        ServiceAuthorizationData ServiceAuthorizationData { get; }

        ILegalActsProvider ZipxLegalActsProvider { get; }

        ILegalActsProvider NonZipxLegalActsProvider { get; }

        ILegalActsProvider WithdrawLegalActsProvider { get; }

        ILegalActsProvider LegalSupervisionLegalActsProvider { get; }

        ILegalActsProvider RioOpinionProvider { get; }

        IArchivePackagesProvider ArchivePackagesProvider { get; }

        IEnumerable<LegislativeBody> LegislativeBodies { get; }

        IProxySettings ProxySettings { get; }

        bool ShowPasswordPromptDialog { get; }

        bool IsApplication { get; }            

        void OnRequestHasBeenSent(string filePath);

        event SaveSenderSettingsHandler SaveSenderSettings;
    }
}
