/*
 * Implements IPublishInfoAdapter with a GetShort that ignores its argument and returns an empty
 * string.
 */
using Solmeren.Domain.LegalActs.Model;

namespace Solmeren.Domain.LegalActs
{
    public class PublishInfoAdapter : IPublishInfoAdapter
    {
        public string GetShort(IPublishInfo info)
        {
            return string.Empty;
        }
    }
}
