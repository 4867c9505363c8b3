/*
 * The plainest request type: it only supplies its symbol and description text, and it leaves
 * attachments and XML handling entirely to BaseRequest.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request.Content;
using Solmeren.OfficeMailbox.Request.Meta;

namespace Solmeren.OfficeMailbox.Request
{
    /// <summary> 
    /// Wniosek ogólny 
    /// </summary>
    public sealed class GeneralRequest : BaseRequest
    {
        public override string Symbol
        {
            get { return GENERAL_REQUEST_SYMBOL; }
        }

        protected override string DocumentDescriptionDescription
        {
            get { return "Wniosek sprawy ogólnej"; }
        }
    }
}
