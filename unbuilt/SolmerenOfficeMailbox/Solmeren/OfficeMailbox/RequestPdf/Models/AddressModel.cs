/*
 * Holds one postal address of an institution with its departments and district type, and builds
 * the second address line from the zip code plus city or post box.
 */
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.RequestPdf.Models
{
    public class AddressModel
    {
        public AddressModel()
        {
            Departments = new List<DepartmentModel>();
        }
        public List<DepartmentModel> Departments { get; set; }
        public DistrictType DistrictType { get; set; }
        public string InstitutionName { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string PostBoxAddres { get; set; }
        public string StreetWithBuilding { get; set; }

        public string GetCityOrPostbox
        {
            get
            {
                // An empty or null City falls back to PostBoxAddres, which may itself be null.
                if (!string.IsNullOrEmpty(City))
                {
                    return this.City;
                }
                else
                {
                    return this.PostBoxAddres;
                }
            }
        }

        public string GetSecendLineAddres_ZipCodeAndCity
        {
            get
            {
                // A null part renders as empty text, so a missing zip code leaves a leading space.
                return $"{ZipCode} {GetCityOrPostbox}";
            }
        }
    }
}
