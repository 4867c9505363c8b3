/*
 * Holds one postal address as plain settable properties; EntityId together with EntityType tells
 * whether an institution or a user owns it, and AddressType marks what the address is used for.
 */
namespace Solmeren.OfficeMailbox.Models.InstitutionsModels
{
    public class AddressModel
    {
        public int Id { get; set; }
        public int EntityId { get; set; }
        public EntityType EntityType { get; set; }
        public AddressType AddressType { get; set; }
        public string City { get; set; }
        public string Voivodeship { get; set; }
        public string County { get; set; }
        public string District { get; set; }
        public string PostCode { get; set; }
        public string BuildingNo { get; set; }
        public string FlatNo { get; set; }
        /// <summary>
        /// Kept as the StreetSymbol enum rather than text; the enum member's Description gives the
        /// prefix to print.
        /// </summary>
        public StreetSymbol StreetSymbol { get; set; }
        public string StreetName { get; set; }
        public string Post { get; set; }
        public string CountryCode { get; set; }
        public string PostBoxNo { get; set; }

    }
}
