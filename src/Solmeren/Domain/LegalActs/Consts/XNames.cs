/*
 * Names the elements and attributes read from act XML, plus YES and NO values. ActXmlReader uses
 * MARK, TITLE and LEGAL_ACT_BASIS as element names and the mark constants as bare attribute names.
 * LEGISLATIVE_BODY and LEGISLATIVE_BODY_GENITIVE share one value, so either one reads the same
 * attribute.
 */
namespace Solmeren.Domain.LegalActs.Consts
{
    public class XNames
    {
        public const string VISIBLE = "widoczny";
        public const string ANNULED = "uchylony";

        public const string MARK = "metryka";
        
        public const string LEGISLATIVE_BODY = "organ-wydajacy";
        public const string LEGISLATIVE_BODY_NOMINATIVE = "organ-wydajacy-m";
        public const string LEGISLATIVE_BODY_GENITIVE = "organ-wydajacy";
        public const string TYPE_DESCRIPTION = "opis-typu";
        public const string NOMINATIVE = "w-mianowniku";

        public const string MAIN = "glowny";

        public const string YES = "tak";
        public const string NO = "nie";

        public const string ACT_STATUS = "status-aktu";

        public const string NUMBER = "numer";
        public const string LEGAL_ACT_BASIS = "podstawa-prawna";

        public const string NR = "nr";

        public const string HYPERLINK = "hiperlacze";

        public const string HEADER = "naglowek";
        
        public const string ATTACHMENTS = "zalaczniki";
        public const string ATTACHMENT_BINARY = "zalacznik_bin";
        public const string DOCUMENT_CONTENT = "tresc-dokumentu";

        public const string DATE = "data";

        public const string TITLE = "tytul";
    }
}
