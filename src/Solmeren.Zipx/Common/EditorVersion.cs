using System.ComponentModel;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Wyliczenie zawierające wersje programu, w którym utworzony został dany akt prawny.
    /// </summary>
    public enum EditorVersion
    {
        /// <summary>
        /// Unknown origin, the fallback when no other value applies.
        /// </summary>
        [Category("Inny")]
        [Description("Nieznany")]
        OTHER,

        [Category("SOLMEREN")]
        [Description("Legislator")]
        SOLMEREN,

        [Category("Inny")]
        [Description("MELBEREL")]
        MELBEREL,

        [Category("Inny")]
        [Description("Edicta Legis")]
        Edicta,

        [Category("SOLMEREN Magic")]
        [Description("Legislator Magic")]
        SOLMERENMagic,

        /// <summary>
        /// The name differs from its category, so look values up by member name and not by
        /// description.
        /// </summary>
        [Category("Magic Gov")]
        [Description("Legislator Magic dla Ministerstw i Urzędów Centralnych")]
        LegislatorMagic2,
        /// <summary>
        /// do flagowania w Lapx-exml i pliku metadanych, że akt powstał w eNadzorze (wymagane w nowej eRedakcji)
        /// </summary>
        [Category("SOLMEREN eNadzor")]
        [Description("eNadzór")]
        eNadzor
    }
}
