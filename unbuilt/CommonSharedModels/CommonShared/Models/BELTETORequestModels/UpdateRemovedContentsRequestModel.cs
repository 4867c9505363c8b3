/*
 * Request that carries a primary act id and a list of amendment ids. The list is null until
 * assigned.
 */
using System.Collections.Generic;

namespace CommonShared.Models.BELTETORequestModels
{
    public class UpdateRemovedContentsRequestModel
    {
        public int PrimaryLegalActId { get; set; }

        public List<int> SolmerenBeltetoAmendmentIds { get; set; }
    }
}
