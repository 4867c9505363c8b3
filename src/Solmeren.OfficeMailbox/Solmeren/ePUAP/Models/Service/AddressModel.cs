namespace Solmeren.ePUAP.Models.Service
{
    /// <summary>
    /// Model adresu.
    /// </summary>
    public class AddressModel
    {
        /// <summary>
        /// Kod pocztowy.
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// Miejscowość poczty.
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// Miasto.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Nazwa ulicy.
        /// </summary>
        public string StreetName { get; set; }

        /// <summary>
        /// Nr budynku.
        /// </summary>
        public string BuildingNo { get; set; }

        /// <summary>
        /// Nr mieszkania.
        /// </summary>
        public string FlatNo { get; set; }

        /// <summary>
        /// Województwo.
        /// </summary>
        public string Voivodeship { get; set; }

        /// <summary>
        /// Powiat.
        /// </summary>
        public string County { get; set; }

        /// <summary>
        /// Gmina
        /// </summary>
        public string District { get; set; }

    }
}
