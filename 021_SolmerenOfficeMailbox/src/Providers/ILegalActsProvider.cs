using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Providers
{
    /// <summary>
    /// Zipx is 0, so a default value of this type means Zipx.
    /// </summary>
    public enum LegalActsProviderTypes { Zipx = 0, NonZipx, Withdraw, LegalSupervision, RioOpinion }

    public interface ILegalActsProvider
    {
        LegalActsProviderTypes Type { get; }

        IEnumerable<ILegalActInfo> SelectLegalActs();

        void ShowLegalAct(ILegalActInfo legalAct);

        /// <summary>
        /// Accepts any number of full file paths, including none.
        /// </summary>
        void AddLegalActs(params string[] legalActFullPaths);
    }
}
