/*
 * Lists the voivodeships. Each member carries a nominative Description, a genitive form in
 * GenetiveName and a web address in JournalLink. The sixteen named members use each value from 0
 * to 15 exactly once. NONE takes -1 for the undetermined case.
 */
using CommonShared.Attributes;
using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Values follow neither alphabetical nor declaration order; they are explicit, so stored
    /// integers stay bound to these members.
    /// </summary>
    public enum Voivodeship
    {
        /// <summary>
        /// NONE sits outside 0–15 and has an empty JournalLink, so code reading that attribute gets
        /// an empty string here.
        /// </summary>
        [Description("Nieokreślone")]
        [GenetiveName("Nieokreślone")]
        [JournalLink("")]
        NONE = -1,

        [Description("Dolnośląskie")]
        [GenetiveName("Dolnośląskiego")]
        [JournalLink("https://edzienniki.duw.pl")]
        DOLNOSLASKIE = 0,

        [Description("Kujawsko-Pomorskie")]
        [GenetiveName("Kujawsko-Pomorskiego")]
        [JournalLink("http://www.edzienniki.bydgoszcz.uw.gov.pl")]
        KUJAWSKO_POMORSKIE = 1,

        [Description("Lubelskie")]
        [GenetiveName("Lubelskiego")]
        [JournalLink("http://edziennik.lublin.uw.gov.pl")]
        LUBELSKIE = 2,

        [Description("Lubuskie")]
        [GenetiveName("Lubuskiego")]
        [JournalLink("http://dzienniki.luw.pl")]
        LUBUSKIE = 3,

        /// <summary>
        /// LODZKIE is 10, although it is declared fifth; the numbering jumps here.
        /// </summary>
        [Description("Łódzkie")]
        [GenetiveName("Łódzkiego")]
        [JournalLink("http://dziennik.lodzkie.eu")]
        LODZKIE = 10,

        [Description("Małopolskie")]
        [GenetiveName("Małopolskiego")]
        [JournalLink("http://edziennik.malopolska.uw.gov.pl")]
        MALOPOLSKIE = 11,

        /// <summary>
        /// MAZOWIECKIE resumes the sequence at 4.
        /// </summary>
        [Description("Mazowieckie")]
        [GenetiveName("Mazowieckiego")]
        [JournalLink("http://edziennik.mazowieckie.pl")]
        MAZOWIECKIE = 4,

        [Description("Opolskie")]
        [GenetiveName("Opolskiego")]
        [JournalLink("http://duwo.opole.uw.gov.pl")]
        OPOLSKIE = 5,

        [Description("Podkarpackie")]
        [GenetiveName("Podkarpackiego")]
        [JournalLink("http://edziennik.rzeszow.uw.gov.pl")]
        PODKARPACKIE = 6,

        [Description("Podlaskie")]
        [GenetiveName("Podlaskiego")]
        [JournalLink("http://edziennik.bialystok.uw.gov.pl")]
        PODLASKIE = 8,

        /// <summary>
        /// POMORSKIE is 13, with SLASKIE (9) and SWIETOKRZYSKIE (7) declared after it.
        /// </summary>
        [Description("Pomorskie")]
        [GenetiveName("Pomorskiego")]
        [JournalLink("http://edziennik.gdansk.uw.gov.pl")]
        POMORSKIE = 13,

        [Description("Śląskie")]
        [GenetiveName("Śląskiego")]
        [JournalLink("http://dzienniki.slask.eu")]
        SLASKIE = 9,

        [Description("Świętokrzyskie")]
        [GenetiveName("Świętokrzyskiego")]
        [JournalLink("http://edziennik.kielce.uw.gov.pl")]
        SWIETOKRZYSKIE = 7,

        [Description("Warmińsko-Mazurskie")]
        [GenetiveName("Warmińsko-Mazurskiego")]
        [JournalLink("http://edzienniki.olsztyn.uw.gov.pl")]
        WARMINSKO_MAZURSKIE = 12,

        [Description("Wielkopolskie")]
        [GenetiveName("Wielkopolskiego")]
        [JournalLink("http://edziennik.poznan.uw.gov.pl")]
        WIELKOPOLSKIE = 14,

        [Description("Zachodniopomorskie")]
        [GenetiveName("Zachodniopomorskiego")]
        [JournalLink("http://e-dziennik.szczecin.uw.gov.pl")]
        ZACHODNIOPOMORSKIE = 15,
    }
}
