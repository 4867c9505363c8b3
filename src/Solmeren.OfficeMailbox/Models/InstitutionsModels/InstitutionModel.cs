/*
 * Gathers an institution's data: its address, contacts, departments, district type, identifiers
 * and name.
 */
using Solmeren.OfficeMailbox.Models.InstitutionsModels;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public class InstitutionModel
    {
        public AddressModel Address { get; set; }

        public List<ContactModel> Contacts { get; set; }

        public int DefaultReceiverId { get; set; }

        public List<DepartmentModel> Departments { get; set; }

        public DistrictType DistrictType { get; set; }

        public int Id { get; set; }

        public int InstitutionTypeId { get; set; }

        public string Name { get; set; }

        public string NIP { get; set; }

        public int VoivodeshipId { get; set; }

        /// <summary>
        /// Starts both lists empty, so callers can add contacts and departments at once; Address
        /// and DistrictType stay null until set.
        /// </summary>
        public InstitutionModel()
        {
            Contacts = new List<ContactModel>();
            Departments = new List<DepartmentModel>();
        }
    }
}
