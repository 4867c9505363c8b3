/*
 * Update request for a primary act. It lists units with their last update dates and has flags for
 * updating by last change date and for returning the act XML.
 */
using System.Collections.Generic;
using CommonShared.Models.BELTETO;

namespace CommonShared.Models.BELTETORequestModels
{
    public class UpdateLegalActRequestModel
    {        
        public int PrimaryLegalActId { get; set; }        
        public List<LegalActUnitWithDateSimpleBeltetoModel> LegalActUnits { get; set; }
        public bool IsUpdateByLastChangeDate { get; set; }
        public bool GetXmlActContent { get; set; }

        /// <summary>
        /// LegalActUnits starts empty and GetXmlActContent defaults to true, while
        /// IsUpdateByLastChangeDate stays false.
        /// </summary>
        public UpdateLegalActRequestModel()
        {
            LegalActUnits = new List<LegalActUnitWithDateSimpleBeltetoModel>();
            GetXmlActContent = true;
        }
    }
}
