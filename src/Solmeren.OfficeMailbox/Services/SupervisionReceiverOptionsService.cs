/*
 * Builds the receiver choices for a document. RDU always comes first. It is followed by single
 * Nadzor and RIO when their flags are set, then by the combined RDU variants for those same flags.
 * For example, both flags true give five entries: RDU, Nadzor, RIO, "RDU; Nadzor", "RDU; RIO".
 * Both false give only RDU. The Value strings are the symbols that RequestExtension searches for
 * inside AdditionalReceiver.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Services
{
    public class SupervisionReceiverOptionsService : ISupervisionReceiverOptionsService
    {
        public List<IReceiverSymbols> GetReceivers(bool IsSupervisionEnabled, bool isRioEnabled)
        {
            var receivers = new List<IReceiverSymbols>();
            var voideroidGov = new ReceiverSymbols
            {
                Text = "Do nadzoru Wojewody",
                Value = "Nadzor"
            };
            var rdu = new ReceiverSymbols
            {
                Text = "Do ogłoszenia w dzienniku",
                Value = "RDU"
            };
            var rio = new ReceiverSymbols
            {
                Text = "Do nadzoru RIO",
                Value = "RIO"
            };
            var both = new ReceiverSymbols
            {
                Text = "Do ogłoszenia w dzienniku i nadzoru Wojewody",
                Value = "RDU; Nadzor",
            };
            var bothRio = new ReceiverSymbols
            {
                Text = "Do ogłoszenia w dzienniku i nadzoru RIO",
                Value = "RDU; RIO",
            };

            // The order of these Add calls is the order in which the choices appear in the
            // returned list.
            receivers.Add(rdu);
            if (IsSupervisionEnabled)
            {
                receivers.Add(voideroidGov);
            }

            if (isRioEnabled)
            {
                receivers.Add(rio);
            }

            if (IsSupervisionEnabled)
            {
                receivers.Add(both);
            }

            if (isRioEnabled)
            {
                receivers.Add(bothRio);
            }

            return receivers;
        }

        /// <summary>
        /// True exactly when GetReceivers would return only the RDU entry, that is when both flags
        /// are false.
        /// </summary>
        public bool IsRDUOnlyAvailableReceiver(bool IsSupervisionEnabled, bool isRioEnabled)
        {
            if (!IsSupervisionEnabled && !isRioEnabled)
            {
                return true;
            }

            return false;
        }
    }
}
