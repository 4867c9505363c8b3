using CommonShared.Attributes;
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Common
{
    /// <summary>
    /// Zdefiniowane klienty skrzynki pocztowej. Wykorzytywane w procedurze udostępnienia aktów w przypadku wystąpienia błędów niekrytycznych.
    /// </summary>
    public enum PostboxClient
    {
        /// <summary>
        /// None is 0, the default of this enum, and stands for a user or generic recipient.
        /// Description, Category and Accusative give the forms used when the client is named in
        /// messages; Accusative is the object form, for example "odbiorcę".
        /// </summary>
        [Description("Użytkownik")]
        [Category("klient MINERO")]
        [Accusative("odbiorcę")]
        None,

        /// <summary>
        /// Category holds the same text as ReceiverNames.ReceiverRDU.
        /// </summary>
        [Description("klient redakcji dziennika")]
        [Category("RDU")]
        [Accusative("Redakcję Dziennika Urzędowego")]
        RDU,

        /// <summary>
        /// Nadzor and RIO share the same Accusative, so both appear as "e-Nadzór" in that
        /// grammatical form.
        /// </summary>
        [Description("klient systemu e-Nadzór")]
        [Category("e-Nadzór")]
        [Accusative("e-Nadzór")]
        Nadzor,

        [Description("klient systemu e-Nadzór Rio")]
        [Category("e-Nadzór Rio")]
        [Accusative("e-Nadzór")]
        RIO,

        /// <summary>
        /// The extra ePUAP boxes of an institution (069): the regional audit chamber's, the
        /// voivode's and the official journal's.
        /// </summary>
        RioPostbox,
        WojewodaPostbox,
        WDUPostbox,
    }
}
