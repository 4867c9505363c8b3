/*
 * Declares a single conversion of publication details into a short string.
 */
using Solmeren.Domain.LegalActs.Model;

namespace Solmeren.Domain.LegalActs
{
    public interface IPublishInfoAdapter
    {
        string GetShort(IPublishInfo info);
    }
}
