/*
 * Request naming a primary legal act and a list of solmeren amendment ids, which starts null.
 */
using CommonShared.Models.BELTETO;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETORequestModels
{
    public class UpdateRemovedContentsRequestModel
    {
        public int PrimaryLegalActId { get; set; }
        public List<int> SolmerenBeltetoAmendmentIds { get; set; }
    }
}
