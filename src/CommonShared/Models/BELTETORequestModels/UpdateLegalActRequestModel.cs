/*
 * Request to update a primary legal act from dated units, with flags for update by last change
 * date and for returning XML content.
 */
using CommonShared.Models.BELTETO;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETORequestModels
{
    public class UpdateLegalActRequestModel
    {
        public int PrimaryLegalActId { get; set; }
        public List<LegalActUnitWithDateSimpleBeltetoModel> LegalActUnits { get; set; }
        public bool IsUpdateByLastChangeDate { get; set; }
        public bool GetXmlActContent { get; set; }
        /// <summary>
        /// Units start as an empty list and GetXmlActContent starts true.
        /// </summary>
        public UpdateLegalActRequestModel()
        {
            LegalActUnits = new List<LegalActUnitWithDateSimpleBeltetoModel>();
            GetXmlActContent = true;
        }
    }
}
