/*
 * Carries wizard input to BuildRequestService: type selects the request class, _requestInfo
 * supplies recipients that may be rewritten, and accessModel supplies the RIO institution.
 */
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Services
{
    public class BuildRequestModel
    {
        public WizardTypes? type { get; set; }
        public RequestInfo _requestInfo { get; set; }
        public List<RequestAttachment> WidrawRequestAttachments { get; set; }
        public List<ILegalActInfo> legalActs { get; set; }
        public SupervisionAccessModel accessModel { get; set; }
    }
}
