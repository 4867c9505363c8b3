using CommonShared.Attributes;
using System.ComponentModel;

namespace Solmeren.OfficeMailbox.Common
{
    /// <summary>
    /// All values are given explicitly from 0 to 44, so members can be reordered without changing
    /// what is stored. A new member needs a value that is not already used. ElementName is the
    /// label for the letter type, Description is the text shown for it, and Category is the request
    /// name.
    /// </summary>
    public enum SupervisionLetterType
    {
        /// <summary>
        /// OTHER has no ElementName, unlike every other member, so a lookup by ElementName that
        /// expects one has to handle this member.
        /// </summary>
        [Description("INNE")]
        [Category("Wniosek Inny")]
        OTHER = 0,

        /// <summary>
        /// Odpowiedź na pytanie
        /// </summary>
        [ElementName("Odpowiedź na pytanie")]
        [Description("ODPOWIEDŹ NA PYTANIE")]
        [Category("Wniosek odpowiedzi w trybie nadzoru")]
        ANSWER = 1,

        /// <summary>
        /// Pytanie systemu e-Nadzór
        /// </summary>
        [ElementName("Pytanie systemu e-Nadzór")]
        [Description("PYTANIE SYSTEMU E-NADZÓR")]
        [Category("Wniosek pytania w trybie nadzoru")]
        QUESTION = 2,

        /// <summary>
        /// Rozstrzygnięcie nadzorcze
        /// </summary>
        [ElementName("Rozstrzygnięcie nadzorcze")]
        [Description("ROZSTRZYGNIĘCIE NADZORCZE")]
        [Category(" Wniosek roztrzygnięcia nadzorczego")]
        SUPERVISORY_DECISION = 3,

        /// <summary>
        /// Zawiadomienie o wszczęciu postępowania
        /// </summary>
        [ElementName("Zawiadomienie o wszczęciu postępowania")]
        [Description("ZAWIADOMIENIE O WSZCZĘCIU POSTĘPOWANIA")]
        [Category("Wniosek zawiadomienia o wszczęciu postępowania")]
        NOTICE_OF_PROCEDURE_INITIATION = 4,

        /// <summary>
        /// Wskazanie nadzorcze
        /// </summary>
        [ElementName("Wskazanie nadzorcze")]
        [Description("WSKAZANIE NADZORCZE")]
        [Category("Wniosek wskazania nadzorczego")]
        SUPERVISORY_INDICATION = 5,

        /// <summary>
        /// Odmowa przyjęcia
        /// </summary>
        [ElementName("Odmowa przyjęcia")]
        [Description("ODMOWA PRZYJĘCIA")]
        [Category("Wniosek odmowy przyjęcia")]
        REFUSAL_TO_ACCEPT = 6,

        /// <summary>
        /// Inny dokument
        /// </summary>
        [ElementName("Inny dokument")]
        [Description("Inny dokument")]
        [Category("Wniosek inny dokument")]
        OTHER_DOCUMENT = 7,

        /// <summary>
        /// Uchwała rozstrzygnięcie
        /// </summary>
        [ElementName("Uchwała rozstrzygnięcie")]
        [Description("UCHWAŁA ROZSTRZYGNIĘCIE")]
        [Category("Wniosek uchwała rozstrzygnięcie")]
        RESOLUTION_OF_DECISION = 8,

        /// <summary>
        /// Uchwała wezwanie do poprawy
        /// </summary>
        [ElementName("Uchwała wezwanie do poprawy")]
        [Description("UCHWAŁA WEZWANIE DO POPRAWY")]
        [Category("Wniosek wezwanie do poprawy")]
        CALL_TO_IMPROVE = 9,

        /// <summary>
        /// Uchwała naruszenie nieistotne
        /// </summary>
        [ElementName("Uchwała naruszenia nieistotne")]
        [Description("UCHWAŁA NARUSZENIA NIEISTOTNE")]
        [Category("Wniosek naruszenia nieistotne")]
        VIOLATION_INSIGNIFICANT = 10,

        /// <summary>
        /// Uchwała niewłaściwość
        /// </summary>
        [ElementName("Uchwała niewłaściwość")]
        [Description("UCHWAŁA NIEWŁAŚCIWOŚĆ")]
        [Category("Wniosek niewłaściwość")]
        INAPPROPRIATENESS = 11,

        /// <summary>
        /// Publikacja w Dz. Urz.
        /// </summary>
        [ElementName("Publikacja w Dz. Urz.")]
        [Description("Publikacja w Dz. Urz.")]
        [Category("Wniosek o publikacje w Dz. Urz.")]
        PUBLICATION = 12,

        /// <summary>
        /// Uchwała wszczęte postępowanie umorzono
        /// </summary>
        [ElementName("Uchwała wszczęte postępowanie umorzono")]
        [Description("UCHWAŁA WSZCZĘTE POSTĘPOWANIE UMORZONO")]
        [Category("Wniosek uchwała wszczęte postępowanie umorzono")]
        PROCEEDINGS_DISCONTINUED = 13,

        /// <summary>
        /// Uchwała wewnętrzna
        /// </summary>
        [ElementName("Uchwała wewnętrzna")]
        [Description("UCHWAŁA WEWNĘTRZNA")]
        [Category("Wniosek uchwała wewnętrzna")]
        RESOLUTION_INTERNAL = 14,

        /// <summary>
        /// Opinia pozytywna
        /// </summary>
        [ElementName("Opinia pozytywna")]
        [Description("Opinia pozytywna")]
        [Category("Wniosek opinii pozytywnej")]
        OPINION_POSITIVE = 15,

        /// <summary>
        /// Opinia negatywna
        /// </summary>
        [ElementName("Opinia negatywna")]
        [Description("Opinia negatywna")]
        [Category("Wniosek opinii negatywnej")]
        OPINION_NEGATIVE = 16,

        /// <summary>
        /// Opinia pozytywna z zastrzeżeniami
        /// </summary>
        [ElementName("Opinia pozytywna z zastrzeżeniami")]
        [Description("Opinia pozytywna z zastrzeżeniami")]
        [Category("Wniosek opinii pozytywnej z zastrzeżeniami")]
        OPINION_POSITIVE_WITH_STIPULATION = 17,

        /// <summary>
        /// Opinia pozytywna z uwagami
        /// </summary>
        [ElementName("Opinia pozytywna z uwagami")]
        [Description("Opinia pozytywna z uwagami")]
        [Category("Wniosek opinii pozytywnej z uwagami")]
        OPINION_POSITIVE_WITH_NOTES = 18,

        /// <summary>
        /// Opinia bez wskazania oceny
        /// </summary>
        [ElementName("Opinia bez wskazania oceny")]
        [Description("Opinia bez wskazania oceny")]
        [Category("Wniosek opinii bez wskazania oceny")]
        OPINION_WITHOUT_RATING = 19,

        /// <summary>
        /// Odstąpienie od zaopiniowania
        /// </summary>
        [ElementName("Odstąpienie od zaopiniowania")]
        [Description("Odstąpienie od zaopiniowania")]
        [Category("Wniosek odstąpienia od zaopiniowania")]
        WITHDRAWAL_FROM_OPINION = 20,

        /// <summary>
        /// Wskazano naruszenie prawa
        /// </summary>
        [ElementName("Wskazano naruszenie prawa")]
        [Description("Wskazano naruszenie prawa")]
        [Category("Wniosek wskazania naruszenia prawa")]
        INDICATED_LAW_INFRINGEMENT = 21,

        /// <summary>
        /// Skarga
        /// </summary>
        [ElementName("Skarga")]
        [Description("Skarga")]
        [Category("Wniosek skargi")]
        COMPLAINT = 22,

        /// <summary>
        /// Skarga na wyrok
        /// </summary>
        [ElementName("Skarga na wyrok")]
        [Description("Skarga na wyrok")]
        [Category("Wniosek skargi na wyrok")]
        COMPLAINT_FOR_JUDGEMENT = 23,

        /// <summary>
        /// Skarga na wyrok
        /// </summary>
        [ElementName("Skarga na wyrok")]
        [Description("Skarga na wyrok")]
        [Category("Wniosek skargi na wyrok")]
        COMPLAINT_FOR_JUDGEMENT_RIO = 24,

        /// <summary>
        /// Skarga
        /// </summary>
        [ElementName("Skarga")]
        [Description("Skarga")]
        [Category("Wniosek skargi")]
        COMPLAINT_RIO = 25,

        /// <summary>
        /// Dokument
        /// </summary>
        [ElementName("Dokument")]
        [Description("Dokument")]
        [Category("Wniosek dokumentu")]
        DOCUMENT = 26,

        /// <summary>
        /// Notatka
        /// </summary>
        [ElementName("Notatka")]
        [Description("Notatka")]
        [Category("Wniosek notatki")]
        NOTE = 27,

        /// <summary>
        /// Opinia
        /// </summary>
        [ElementName("Opinia")]
        [Description("Opinia")]
        [Category("Wniosek opinii")]
        OPINION = 28,

        /// <summary>
        /// Wniosek
        /// </summary>
        [ElementName("Wniosek")]
        [Description("Wniosek")]
        [Category("Wniosek")]
        PROPOSAL = 29,

        /// <summary>
        /// Decyzja o umorzeniu postępowania
        /// </summary>
        [ElementName("Decyzja o umorzeniu postępowania")]
        [Description("DECYZJA O UMORZENIU POSTĘPOWANIA")]
        [Category("Wniosek decyzji o umorzeniu postępowania")]
        DECISION_PROCEEDINGS_DISCONTINUED = 30,

        /// <summary>
        /// Wniosek do Wojewody
        /// </summary>
        [ElementName("Wniosek do Wojewody")]
        [Description("Wniosek do Wojewody")]
        [Category("Wniosek do Wojewody")]
        GOVERNOR = 31,

        /// <summary>
        /// Sprostowanie
        /// </summary>
        [ElementName("Sprostowanie")]
        [Description("Sprostowanie")]
        [Category("Wniosek sprostowania")]
        RECTIFICATION = 32,

        /// <summary>
        /// Akty wg właściwości
        /// </summary>
        [ElementName("Akty wg właściwości")]
        [Description("Akty wg właściwości")]
        [Category("Wniosek aktów wg właściwości")]
        ACTS_BY_PROPERTIES = 33,

        /// <summary>
        /// Uchybienie formalne
        /// </summary>
        [ElementName("Uchybienie formalne")]
        [Description("Uchybienie formalne")]
        [Category("Wniosek uchybienia formalnego")]
        FORMAL_DEFECT = 34,

        /// <summary>
        /// Instruktaż
        /// </summary>
        [ElementName("Instruktaż")]
        [Description("Instruktaż")]
        [Category("Wniosek instruktażu")]
        TEACHING = 35,

        /// <summary>
        /// Wezwanie do sprostowania
        /// </summary>
        [ElementName("Wezwanie do sprostowania")]
        [Description("Wezwanie do sprostowania")]
        [Category("Wniosek wezwanie do sprostowania")]
        REQUEST_FOR_RECTIFICATION = 36,

        /// <summary>
        /// Zgoda na zmiane terminu
        /// </summary>
        [ElementName("Zgoda na zmiane terminu")]
        [Description("Zgoda na zmiane terminu")]
        [Category("Wniosek zgody na zmiane terminu")]
        AGREEMENT_TO_CHANGE_DATE = 37,

        /// <summary>
        /// Uwaga o terminie
        /// </summary>
        [ElementName("Uwaga o terminie")]
        [Description("Uwaga o terminie")]
        [Category("Wniosek uwagi o terminie")]
        NOTE_ABOUT_DATE = 38,

        /// <summary>
        /// Odpowiedź na skargę
        /// </summary>
        [ElementName("Odpowiedź na skargę")]
        [Description("Odpowiedź na skargę")]
        [Category("Wniosek odpowiedzi na skargę")]
        ANSWER_COMPLAINT = 39,

        /// <summary>
        /// Odpowiedź na skargę kasacyjną
        /// </summary>
        [ElementName("Odpowiedź na skargę kasacyjną")]
        [Description("Odpowiedź na skargę kasacyjną")]
        [Category("Wniosek odpowiedzi na skargę kasacyjną")]
        ANSWER_COMPLAINT_CASSATION = 40,

        /// <summary>
        /// Powiadomienie
        /// </summary>
        [ElementName("Powiadomienie")]
        [Description("Powiadomienie")]
        [Category("Wniosek z powiadomieniem")]
        NOTIFICATION = 41,

        /// <summary>
        /// Skarga kasacyjna
        /// </summary>
        [ElementName("Skarga kasacyjna")]
        [Description("Skarga kasacyjna")]
        [Category("Wniosek skargi kasacyjnej")]
        COMPLAINT_CASSATION = 42,

        /// <summary>
        /// Pełnomocnictwo
        /// </summary>
        [ElementName("Pełnomocnictwo")]
        [Description("Pełnomocnictwo")]
        [Category("Wniosek pełnomocnictwa")]
        POWER_OF_ATTORNEY = 43,

        /// <summary>
        /// Wezwanie
        /// </summary>
        [ElementName("Wezwanie")]
        [Description("Wezwanie")]
        [Category("Wniosek wezwania")]
        REQUEST_FOR_EXPLANATION = 44,

        /// <summary>
        /// Letters to the regional audit chamber (RIO), to the voivode through it, and the default
        /// of a request PDF whose XML names no supervision letter type.
        /// </summary>
        Rio = 45,
        Rio_Wojewoda = 46,
        kontrollSuspension = 47,

        /// <summary>
        /// The wizard's (020) marks of a file that is no supervision letter, of one whose kind is not
        /// chosen yet, and of none.
        /// </summary>
        NonSupervisionLetter = 48,
        Undefined = 49,
        None = 50,
    }
}
