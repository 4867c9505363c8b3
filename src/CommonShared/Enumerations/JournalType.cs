/*
 * Lists the official journals in which legal acts are published, with the text labels for each
 * journal held in attributes on its enum value. JournalConst holds the prefix that the voivodeship
 * Category labels start with. Every value is an explicit integer: -1 for none, 0 to 2 for the
 * national and EU journals, 3 to 18 for the sixteen voivodeship journals, and 1000 for one further
 * entry. Anything that stores or compares these numbers depends on them staying unchanged.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using CommonShared.Attributes;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Both prefixes hold the same text, with no-break spaces so the abbreviation stays on one
    /// line.
    /// </summary>
    internal static class JournalConst
    {
        public const string PREFIX = "Dz.\u00A0Urz.\u00A0Woj.\u00A0";

        /// <summary>
        /// Has exactly the same characters as PREFIX, so choosing one constant over the other
        /// changes no output.
        /// </summary>
        public const string PREFIX_LONG = "Dz.\u00A0Urz.\u00A0Woj.\u00A0";
    }

    /// <summary>
    /// Each member has four labels: Description is the full name, Display.Name the short form,
    /// Category the abbreviation with no-break spaces, and ZTPName the citation form. Only DzU, MP
    /// and DzUrzUEL have a non-empty Display.Prompt.
    /// </summary>
    public enum JournalType
    {
        /// <summary>
        /// -1 keeps "no journal" apart from DzU, which is 0, so an uninitialised field reads as DzU
        /// rather than None.
        /// </summary>
        [Description("Brak")]
        [Display(Name = "Brak", Prompt = "")]
        [Category("None")]
        [ZTPName("Brak")]
        None = -1,

        /// <summary>
        /// Category here is the code "WDU" and not an abbreviation. ZTPName puts a no-break space
        /// between "Dz." and "U.", while Description and Display.Name keep them together as
        /// "Dz.U.".
        /// </summary>
        [Description("Dz.U.")]
        [Display(Name = "Dz.U.", Prompt = "XXX_DZU_")]
        [Category("WDU")]
        [ZTPName("Dz.\u00A0U.")]
        DzU = 0,

        /// <summary>
        /// Description and Display.Name are the bare "MP", while ZTPName adds the dots as "M.P.". A
        /// lookup that matches on text must therefore choose which label it compares against.
        /// </summary>
        [Description("MP")]
        [Display(Name = "MP", Prompt = "XXX_MP_")]
        [Category("WMP")]
        [ZTPName("M.P.")]
        MP = 1,

        /// <summary>
        /// Shares the Prompt "XXX_DZU_" with DzU, so a lookup by Prompt alone cannot tell these two
        /// apart.
        /// </summary>
        [Description("Dziennik urzędowy Unii Europejskiej")]
        [Display(Name = "Dz.Urz.UE.L", Prompt = "XXX_DZU_")]
        [Category("Dz.Urz.UE.L")]
        [ZTPName("Dz.\u00A0Urz.\u00A0UE\u00A0L")]
        DzUrzUEL = 2,

        /// <summary>
        /// The voivodeship journals 3 to 18 follow one pattern: the Category is the short form with
        /// no-break spaces, and the ZTPName spells out the full adjective.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Dolnośląskiego")]
        [Display(Name = "Dz.Urz.Woj.Dol.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Dol.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Dolnośląskiego")]
        DzUrzWojDolnoslaskiego = 3,

        /// <summary>
        /// The two-part adjective shortens to "Kuj.Pom." with no space between the parts, and the
        /// ZTPName keeps the hyphen from the full name.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Kujawsko-Pomorskiego")]
        [Display(Name = "Dz.Urz.Woj.Kuj.Pom.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Kuj.Pom.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Kujawsko-Pomorskiego")]
        DzUrzWojKujawskoPomorskiego = 4,

        /// <summary>
        /// Shortened to "Lubel.", which keeps this region apart from Lubuskiego below even though
        /// both names begin with "Lub".
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Lubelskiego")]
        [Display(Name = "Dz.Urz.Woj.Lubel.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubel.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubelskiego")]
        DzUrzWojLubelskiego = 5,

        /// <summary>
        /// Shortened to "Lubus." so it stays distinct from "Lubel." above.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Lubuskiego")]
        [Display(Name = "Dz.Urz.Woj.Lubus.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubus.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubuskiego")]
        DzUrzWojLubuskiego = 6,

        /// <summary>
        /// The labels keep the Polish letters, but the member name is plain ASCII. Text built from
        /// the member name will therefore not equal any of its labels.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Łódzkiego")]
        [Display(Name = "Dz.Urz.Woj.Łódz.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Łódz.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Łódzkiego")]
        DzUrzWojLudzkiego = 7,

        [Description("Dziennik Urzędowy Województwa Małopolskiego")]
        [Display(Name = "Dz.Urz.Woj.Mał.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Mał.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Małopolskiego")]
        DzUrzWojMalopolskiego = 8,

        /// <summary>
        /// Follows the voivodeship pattern: "Maz." after the prefix in Category, and the full
        /// adjective "Mazowieckiego" in ZTPName.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Mazowieckiego")]
        [Display(Name = "Dz.Urz.Woj.Maz.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Maz.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Mazowieckiego")]
        DzUrzWojMazowieckiego = 9,

        [Description("Dziennik Urzędowy Województwa Opolskiego")]
        [Display(Name = "Dz.Urz.Woj.Opol.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Opol.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Opolskiego")]
        DzUrzWojOpolskiego = 10,

        [Description("Dziennik Urzędowy Województwa Podkarpackiego")]
        [Display(Name = "Dz.Urz.Woj.Podk.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podk.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podkarpackiego")]
        DzUrzWojPodkarpackiego = 11,

        /// <summary>
        /// Shortened to "Podl.", where the entry above uses "Podk.". The fourth letter is the only
        /// thing that tells the two short forms apart.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Podlaskiego")]
        [Display(Name = "Dz.Urz.Woj.Podl.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podl.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podlaskiego")]
        DzUrzWojPodlaskiego = 12,

        /// <summary>
        /// "Pom." on its own means this region. Kujawsko-Pomorskiego and Zachodniopomorskiego carry
        /// longer forms that only end in "Pom.".
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Pomorskiego")]
        [Display(Name = "Dz.Urz.Woj.Pom.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Pom.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Pomorskiego")]
        DzUrzWojPomorskiego = 13,

        [Description("Dziennik Urzędowy Województwa Śląskiego")]
        [Display(Name = "Dz.Urz.Woj.Śląs.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Śląs.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Śląskiego")]
        DzUrzWojSlaskiego = 14,

        [Description("Dziennik Urzędowy Województwa Świętokrzyskiego")]
        [Display(Name = "Dz.Urz.Woj.Święt.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Święt.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Świętokrzyskiego")]
        DzUrzWojSwietokrzyskiego = 15,

        /// <summary>
        /// Another two-part name, shortened to "War.Maz." in the same way as "Kuj.Pom.".
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Warmińsko-Mazurskiego")]
        [Display(Name = "Dz.Urz.Woj.War.Maz.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0War.Maz.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Warmińsko-Mazurskiego")]
        DzUrzWojWarminskoMazurskiego = 16,

        [Description("Dziennik Urzędowy Województwa Wielkopolskiego")]
        [Display(Name = "Dz.Urz.Woj.Wiel.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Wiel.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Wielkopolskiego")]
        DzUrzWojWielkopolskiego = 17,

        /// <summary>
        /// Last of the sixteen voivodeship values. The value that follows jumps to 1000, so the
        /// numbers here form a continuous run from -1 to 18.
        /// </summary>
        [Description("Dziennik Urzędowy Województwa Zachodniopomorskiego")]
        [Display(Name = "Dz.Urz.Woj.Zach.Pom.", Prompt = "")]
        [Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Zach.Pom.")]
        [ZTPName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Zachodniopomorskiego")]
        DzUrzWojZachodniopomorskiego = 18,
        /// <summary>
        /// Has three attributes and no ZTPName, so a lookup of that attribute finds nothing for
        /// this value. Its Category is the single word "Wschodni" and does not start with PREFIX,
        /// which makes it unlike the entries from 3 to 18.
        /// </summary>
        [Description("Dz.Urz.Woj.Wsch.")]
        [Display(Name = "Dz.Urz.Woj.Wsch.", Prompt = "")]
        [Category("Wschodni")]
        Wschodni = 1000
    }
}
