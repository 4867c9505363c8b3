using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.Security.Models;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Base of the backstage page controllers: the shared configuration and the program's title.
    /// </summary>
    public abstract class LegislatorContentControlControllerBase : ILegislatorContentControlControllerBase
    {
        public IConfigFileControllerSingleton ConfigFileController { get; protected set; }

        /// <summary>
        /// The program's name in the edition the configuration is registered for, in the order
        /// the configuration list uses: the free viewer, then Process, Premium, else Standard.
        /// </summary>
        public virtual string GetTitle()
        {
            var config = ConfigFileController.ConfigFile;
            if (config.Register.IsFreeVersion)
            {
                return LegislatorVersion.Free.GetCategory();
            }
            if (config.ProcessKey.Valid())
            {
                return LegislatorVersion.Process.GetCategory();
            }
            if (config.PremiumKey.Valid())
            {
                return LegislatorVersion.Premium.GetCategory();
            }
            return LegislatorVersion.Standard.GetCategory();
        }
    }
}
