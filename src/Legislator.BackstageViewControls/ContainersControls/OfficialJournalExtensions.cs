using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Extensions;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// The official journals offered on the activation page.
    /// </summary>
    public static class OfficialJournalExtensions
    {
        /// <summary>
        /// The descriptions of the journals that have a publishing address, in the enum's order.
        /// </summary>
        public static IEnumerable<string> GetOfficialJournalDescriptionsAssignedPublishAddress()
        {
            return Enum.GetValues(typeof(OfficialJournal)).Cast<OfficialJournal>()
                       .Where(x => typeof(OfficialJournal).GetField(x.ToString()).IsDefined(typeof(PublishAddressAttribute), false))
                       .Select(x => x.GetDescription());
        }
    }
}
