/*
 * Defines the provider kinds and the contract for selecting, showing and adding legal acts by
 * their full paths.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Providers
{
    public enum LegalActsProviderTypes { Zipx = 0, NonZipx, Withdraw, LegalSupervision, RioOpinion,
        // The wizard's (071) names of the same kinds; ProjectAndBackupLegalActSelection is a kind of its own.
        legalNodeZipx = Zipx, ProjectLegalActSelection = Zipx, legalNodeNonZipx = NonZipx, EdpGeneratorNonZipx = NonZipx, BackupLegalActSelection = NonZipx,
        /// <summary>
        /// Aliases share their targets' numbers, so legalNodeZipx equals Zipx (0) and a switch
        /// cannot use both as case labels; ProjectAndBackupLegalActSelection follows rioOpinion (4)
        /// and so gets 5.
        /// </summary>
        WithdrawLegalActs = Withdraw, WithdrawActSelection = Withdraw, LegalSupervisionActSelection = LegalSupervision, rioOpinion = RioOpinion, ProjectAndBackupLegalActSelection }

    public interface ILegalActsProvider
    {
        LegalActsProviderTypes Type { get; }

        IEnumerable<ILegalActInfo> SelectLegalActs();

        void ShowLegalAct(ILegalActInfo legalAct);

        void AddLegalActs(params string[] legalActFullPaths);
    }
}
