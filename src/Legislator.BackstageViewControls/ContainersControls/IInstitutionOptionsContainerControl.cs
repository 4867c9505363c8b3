/*
 * Contract for a disposable options panel that loads its data and exposes the configuration file
 * and office mailbox helper controllers.
 */
using System;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IInstitutionOptionsContainerControl : IDisposable
    {
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        Configuration.Controllers.IOfficeMailboxHelperControllerSingleton OfficeMailboxHelper { get; }
        void LoadData();
    }
}
