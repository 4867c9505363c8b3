/*
 * Holds the request symbols as string constants. Each value equals the Symbol attribute of one or
 * more RequestTypes members, so a value changed here without the matching attribute no longer
 * agrees with it.
 */
namespace Solmeren.OfficeMailbox.Common
{
    public class BaseRequestConsts
    {
        public const string RioOpinion_REQUEST_SYMBOL = "RioOpinion";

        public const string RIO_PROTOCOL = "RioProtocol";

        public const string LEGAL_SUPERVISION_REQUEST_SYMBOL = "e_Nadzor";

        public const string LEGAL_SUPERVISION_PROTOCOL_REQUEST_SYMBOL = "e_Nadzor_Protocol";

        public const string LEGAL_RIO_REQUEST_SYMBOL = "Rio";

        public const string LEGAL_SUPERVISION_LETTER_REQUEST_SYMBOL = "e_Nadzor_Letter";

        /// <summary>
        /// This is the same symbol as the obsolete NonZipx and as RioStandard.
        /// </summary>
        public const string NONXML_REQUEST_SYMBOL = "AN_F.W.O.O.A.B";

        public const string XML_REQUEST_SYMBOL = "AN_F.W.MELBEREL";

        public const string WITHDRAWAL_REQUEST_SYMBOL = "AN_F.W.A.N";
    }
}
