/*
 * Lists the recognised ways a legal act can come into force. Each member carries a Polish label in
 * both a Description and a Display attribute, so code can read either one to show or match the
 * type. Some labels contain a literal [DATA] placeholder where a date or period belongs.
 */
namespace CommonShared.Enumerations.Recognition
{
    /// <summary>
    /// Every member has an explicit number from 0 to 13, so reordering the members does not change
    /// their numeric values.
    /// </summary>
    public enum EntryIntoForceType
    {
        /// <summary>
        /// As 0, None is also what default(EntryIntoForceType) gives, so an unset field reads as
        /// "type not recognised".
        /// </summary>
        [System.ComponentModel.Description("nie rozpoznano typu")]
        [System.ComponentModel.DataAnnotations.Display(Name = "nie rozpoznano typu")]
        None = 0,

        [System.ComponentModel.Description("z dniem podjęcia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "z dniem podjęcia")]
        DayOfAdopting = 1,

        /// <summary>
        /// The label holds the text [DATA] itself, not a date; members 5 and 6 use the same
        /// placeholder for a period.
        /// </summary>
        [System.ComponentModel.Description("z dniem [DATA]")]
        [System.ComponentModel.DataAnnotations.Display(Name = "z dniem [DATA]")]
        ExactDate = 2,

        /// <summary>
        /// Members 3 and 4 fix the period at 14 days, while 5 and 6 leave it as [DATA]; 3 and 5
        /// count from publication, 4 and 6 from entry into force.
        /// </summary>
        [System.ComponentModel.Description("po upływie 14 dni od dnia ogłoszenia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "po upływie 14 dni od dnia ogłoszenia")]
        After14DaysFromActPublishDate = 3,

        [System.ComponentModel.Description("po upływie 14 dni od daty wejścia w życie")]
        [System.ComponentModel.DataAnnotations.Display(Name = "po upływie 14 dni od daty wejścia w życie")]
        After14DaysFromActEntryIntoForceDate = 4,

        [System.ComponentModel.Description("po upływie [DATA] od dnia ogłoszenia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "po upływie [DATA] od dnia ogłoszenia")]
        AfterActPublishDate = 5,

        [System.ComponentModel.Description("po upływie [DATA] od daty wejścia w życie")]
        [System.ComponentModel.DataAnnotations.Display(Name = "po upływie [DATA] od daty wejścia w życie")]
        AfterActEntryIntoForceDate = 6,

        [System.ComponentModel.Description("z dniem ogłoszenia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "z dniem ogłoszenia")]
        DayOfAnnouncement = 7,

        [System.ComponentModel.Description("w dniu następującym po dniu ogłoszenia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "w dniu następującym po dniu ogłoszenia")]
        DayAfterAnnouncement = 8,

        /// <summary>
        /// In this member and in 10, 12 and 13, the Description text spells "miesiaca" while the
        /// Display text spells "miesiąca", so matching by one label will not find the other.
        /// </summary>
        [System.ComponentModel.Description("dnia miesiaca następującego po dniu ogłoszenia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dnia miesiąca następującego po dniu ogłoszenia")]
        DayNextMonthAfterAnnouncement = 9,

        [System.ComponentModel.Description("dnia miesiaca następującego po upływie miesiąca od dnia ogłoszenia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dnia miesiąca następującego po upływie miesiąca od dnia ogłoszenia")]
        DayNextMonthAfterMonthAnnouncement = 10,

        [System.ComponentModel.Description("zależna od daty ogłoszenia innego dokumentu")]
        [System.ComponentModel.DataAnnotations.Display(Name = "zależna od daty ogłoszenia innego dokumentu")]
        DependsOfOtherDocumentDayOfAnnouncement = 11,

        [System.ComponentModel.Description("dnia miesiaca następującego po upływie miesiąca od dnia podjęcia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dnia miesiąca następującego po upływie miesiąca od dnia podjęcia")]
        DayNextMonthAfterMonthActDate = 12,

        /// <summary>
        /// Differs from 12 only in the plural form of "month" in its labels.
        /// </summary>
        [System.ComponentModel.Description("dnia miesiaca następującego po upływie miesiący od dnia podjęcia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dnia miesiąca następującego po upływie miesiący od dnia podjęcia")]
        DayNextMonthAfterMonthsActDate = 13,
    }
}
