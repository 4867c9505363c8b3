/*
 * Lists the cities offered on the new-message form, and each Description holds the phrase "in
 * <city>" with its preposition, for example Wroclaw gives "we Wrocławiu" while the rest start with
 * "w".
 */
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Common
{
    /// <summary>
    /// Lista miast wykorzystywana do doboru miasta w formularzu nowej wiadomości.
    /// </summary>
    public enum Cities
    {
        /// <summary>
        /// Members take implicit values from Poznan = 0 up to Wroclaw = 16, so Poznan is also
        /// default(Cities), and inserting or reordering members changes the values of all members
        /// after the change.
        /// </summary>
        [Description("w Poznaniu")]
        Poznan,
        [Description("w Warszawie")]
        Warszawa,
        [Description("w Katowicach")]
        Katowice,
        [Description("w Łodzi")]
        Lodz,
        [Description("w Zielonej Górze")]
        ZielonaGora,
        [Description("w Bydgoszczy")]
        Bydgoszcz,
        [Description("w Lublinie")]
        Lublin,
        [Description("w Opolu")]
        Opole,
        [Description("w Rzeszowie")]
        Rzeszow,
        [Description("w Biełymstoku")]
        Bialystok,
        [Description("w Gdańsku")]
        Gdansk,
        [Description("w Szczecinie")]
        Szczecin,
        [Description("w Olsztynie")]
        Olsztyn,
        [Description("w Kielcach")]
        Kielce,
        [Description("w Krakowie")]
        Krakow,
        [Description("w Gorzowie Wielkopolskim")]
        GorzowWielkopolski,
        [Description("we Wrocławiu")]
        Wroclaw
    }
}
