/*
 * Plain data holder for an institution's name, registry identifiers, contact channels and postal
 * address, read by MetadataFile when it fills author and sender entries.
 */
namespace Solmeren.ArchivePackage.Model
{
    public class InstitutionInfo
    {
        public string Name { get; set; }

        /// <summary>
        /// Emitted under the literal identifier type "MINERO ID"; every property may stay null,
        /// since none is checked.
        /// </summary>
        public string MineroId { get; set; }

        public string TaxId { get; set; }

        public string GusId { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public string Phone { get; set; }

        public string AddressBuildingNo { get; set; }

        public string AddressAppartmentNo { get; set; }

        public string AddressPOBox { get; set; }

        public string AddressPost { get; set; }

        public string AddressStreet { get; set; }

        public string AddressCity { get; set; }

        public string AddressZipCode { get; set; }
    }
}
