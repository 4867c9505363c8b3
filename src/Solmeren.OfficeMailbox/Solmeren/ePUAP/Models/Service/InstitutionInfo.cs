namespace Solmeren.ePUAP.Models.Service
{
    /// <summary>
    /// Informacje o podmiocie biorącym udział alba gdzie system zapisuje dane na ePUAP.
    /// </summary>
    public class InstitutionInfo
    {
        /// <summary>
        /// Identyfikator podmiotu.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nazwa.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// NIP
        /// </summary>
        public string TaxPayerId { get; set; }

        /// <summary>
        /// REGON
        /// </summary>
        public string CompanyId { get; set; }

        /// <summary>
        /// E-mail
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Adres
        /// </summary>
        public AddressModel Address { get; set; }

        /// <summary>
        /// Skrytka dodatkowa
        /// </summary>
        public Solmeren.OfficeMailbox.Common.PostboxClient AdditionalReceiver { get; set; }

    }
}
