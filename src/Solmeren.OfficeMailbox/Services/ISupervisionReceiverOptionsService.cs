/*
 * Given whether supervision and RIO are enabled, lists the receiver choices and tells whether RDU
 * is the only available receiver.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System.Collections.Generic;
namespace Solmeren.OfficeMailbox.Services
{
    public interface ISupervisionReceiverOptionsService
    {
        List<IReceiverSymbols> GetReceivers(bool IsSupervisionEnabled, bool isRioEnabled);

        bool IsRDUOnlyAvailableReceiver(bool IsSupervisionEnabled, bool isRioEnabled);
    }
}
