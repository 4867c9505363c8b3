namespace Solmeren.ePUAP.Models
{
    /// <summary>
    /// Sender identity; the property names follow the Polish field names of the service, including
    /// the lower-case nazwaPodmiotu.
    /// </summary>
    public class SenderModel
    {
        /// <summary>
        /// Identyfikator nadawcy (użytownika)
        /// </summary>
        public string Identyfikator { get; set; }

        /// <summary>
        /// Typ Identyfikatora nadawcy.
        /// </summary>
        public string TypIdentyfikatora { get; set; }

        /// <summary>
        /// Nazwa nadawcy.
        /// </summary>
        public string nazwaPodmiotu { get; set; }

    }
}
