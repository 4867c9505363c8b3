/*
 * Creates a request of the wizard-selected type, replaces its recipient list according to the
 * request kind, and then calls Create with the request info and the legal acts. Supervision and
 * RIO opinion requests get recipients derived from the acts' additional-receiver markers.
 * Withdrawals get the de-duplicated receivers of their attachments.
 */
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System.Linq;
using Solmeren.OfficeMailbox.Utils;
using System;

namespace Solmeren.OfficeMailbox.Forms.Services
{
    public class BuildRequestService
    {
        public IBaseRequest BuildRequest(BuildRequestModel model)
        {
            IBaseRequest request = BuildRequestFactory.GetRequestFactory(model.type);

            var isSendShow = true;
            var requestInfo = model._requestInfo;

            // GetReceivers returns a new list, so clearing the original afterwards does not empty
            // the result. Only the original's first entry can survive.
            if (request is LegalSupervisionRequest || request is RioOpinionRequest) 
            {
                List<Institution> recipients = GetReceivers(requestInfo.Recipients, model.legalActs, model.accessModel);

                requestInfo.Recipients.Clear();
                requestInfo.Recipients.AddRange(recipients);
            }

            // Recipients become the union of all attachments' receivers, de-duplicated by Id with
            // the first occurrence kept, e.g. [A,B] and [B,C] give [A,B,C]. When the attachment
            // list is null, recipients are left as they were.
            if (request is WithdrawalRequest && model.WidrawRequestAttachments != null)
            {
                List<Institution> listInstitution = new List<Institution>();

                foreach (var attachment in model.WidrawRequestAttachments)
                {
                    Institution[] listInstitutionFromZRMG = attachment.ReceiversInstitutions;

                    foreach (var zrmgInstitution in listInstitutionFromZRMG)
                    {
                        if (!listInstitution.Exists(a => a.Id == zrmgInstitution.Id))
                        {
                            listInstitution.Add(zrmgInstitution);
                        }
                    }
                }
                requestInfo.Recipients.Clear();
                requestInfo.Recipients.AddRange(listInstitution);
            }
            // legalActs is converted for every request type, so the model must carry a non-null
            // list.
            request.Create(requestInfo, isSendShow, model.legalActs.ToArray());
            return request;
        }

        /// <summary>
        /// Substring checks are case-sensitive. The first recipient is kept if any act's
        /// AdditionalReceiver contains "RDU" or "Nadzor", and the RIO institution is added if any
        /// contains "RIO". For example, acts marked "RDU" and "RIO" give [first recipient,
        /// RIOInstitution], and no matches give an empty list.
        /// </summary>
        private List<Institution> GetReceivers(List<Institution> recipientsList, List<ILegalActInfo> LegalActs, SupervisionAccessModel accessModel)
        {
            List<Institution> recipients = new List<Institution> ();
            var senatInstitution = recipientsList.FirstOrDefault();
            var senatInstitutionCount = LegalActs.Where(a => a.AdditionalReceiver.Contains("RDU") || a.AdditionalReceiver.Contains("Nadzor")).Count();

            if(senatInstitutionCount > 0)
            {
                recipients.Add(senatInstitution);
            }

            var rioInstitutionCount = LegalActs.Where(a => a.AdditionalReceiver.Contains("RIO")).Count();
            if (rioInstitutionCount > 0)
            {
                recipients.Add(accessModel.RIOInstitution);
            }

            return recipients;
        }
    }
}
