/*
 * Maps a wizard type to a new, empty request object of the matching class.
 */
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Utils;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;

namespace Solmeren.OfficeMailbox.Forms.Services 
{
    public class BuildRequestFactory 
    {
        /// <summary>
        /// Each call creates a fresh instance. A null type or a value not listed in the switch
        /// returns null, and BuildRequestService calls Create on the result without checking it.
        /// </summary>
        public static IBaseRequest GetRequestFactory(WizardTypes? type)
        {
            IBaseRequest request = null;

            switch (type)
            {
                case WizardTypes.Zipx:
                    request = new XmlRequest();
                    break;
                case WizardTypes.NonZipx:
                    request = new NonXmlRequest();
                    break;
                case WizardTypes.Withdraw:
                    request = new WithdrawalRequest();
                    break;
                case WizardTypes.LegalSupervision:
                    request = new LegalSupervisionRequest();
                    break;
                case WizardTypes.RioOpinion:
                    request = new RioOpinionRequest();
                    break;
            }
            return request;
        }
    }
}
