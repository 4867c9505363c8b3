namespace Solmeren.OfficeMailbox.Common
{
    /// <summary>
    /// Nazwy odbiorców w module klientem skrzynki pocztowej.
    /// </summary>
    public abstract class ReceiverNames
    {
        /// <summary>
        /// These receiver names are spelled the same as the RDU, Nadzor and RIO members of
        /// PostboxClient.
        /// </summary>
        public const string ReceiverRDU = "RDU";

        public const string ReceiverSupervision = "Nadzor";

        public const string ReceiverRIO = "RIO";
    }
}
