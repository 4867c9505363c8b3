using GALRIZO.BestiaPlugin.Attributes;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GALRIZO.BestiaPlugin.Model
{
    /// <summary>
    /// Rodzaj aktu normatywnego (TypAktuNormatywnego w Bestii)
    /// </summary>
    [DataContract(Namespace = "http://schema.example/common/2012/09/18/", Name = "LegalActType ")]
    public enum LegalActType
    {
        /// <summary>
        /// Ustawa
        /// </summary>
        [Display(Name = "Ustawa"),
        Description("Ustawa"),
        Category("Ustawy"),
        ElementName("ustawa"),
        PluralName("Ustawy"),
        Amendment("ustawie", PluralName = "ustaw", GenitiveName = "ustawy", AblativeName = "ustawą", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "ustawa")]
        ustawa,

        /// <summary>
        /// Rozporządzenie
        /// </summary>
        [Display(Name = "Rozporządzenie"),
        Description("Rozporządzenie"),
        Category("Rozporządzenia"),
        ElementName("rozporzadzenie"),
        PluralName("Rozporządzenia"),
        Amendment("rozporządzeniu", PluralName = "rozporządzeń", GenitiveName = "rozporządzenia", AblativeName = "rozporządzeniem", VerbName = "rozporządza", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "rozporzadzenie")]
        rozporzadzenie,

        /// <summary>
        /// Uchwała
        /// </summary>
        [Display(Name = "Uchwała"),
        Description("Uchwała"),
        Category("Uchwały"),
        ElementName("uchwala"),
        PluralName("Uchwały"),
        Amendment("uchwale", PluralName = "uchwał", GenitiveName = "uchwały", AblativeName = "uchwałą", VerbName = "uchwala", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "uchwala")]
        uchwala,

        /// <summary>
        /// Zarządzenie
        /// </summary>
        [Display(Name = "Zarządzenie"),
        Description("Zarządzenie"),
        Category("Zarządzenia"),
        ElementName("zarzadzenie"),
        PluralName("Zarządzenia"),
        Amendment("zarządzeniu", PluralName = "zarządzeń", GenitiveName = "zarządzenia", AblativeName = "zarządzeniem", VerbName = "zarządza", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "zarzadzenie")]
        zarzadzenie,

        /// <summary>
        /// Informacja
        /// </summary>
        [Display(Name = "Informacja"),
        Description("Informacja"),
        Category("Informacji"),
        ElementName("informacja"),
        PluralName("Informacje"),
        Amendment("informacji", PluralName = "informacji", GenitiveName = "informacji", AblativeName = "informacją", VerbName = "informuje", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "informacja")]
        informacja,

        /// <summary>
        /// Komunikat
        /// </summary>
        [Display(Name = "Komunikat"),
        Description("Komunikat"),
        Category("Komunikatu"),
        ElementName("komunikat"),
        PluralName("Komunikaty"),
        Amendment("komunikacie", PluralName = "komunikatów", GenitiveName = "komunikatu", AblativeName = "komunikatem", VerbName = "informuje", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "komunikat")]
        komunikat,

        /// <summary>
        /// Decyzja
        /// </summary>
        [Display(Name = "Decyzja"),
        Description("Decyzja"),
        Category("Decyzji"),
        ElementName("decyzja"),
        PluralName("Decyzje"),
        Amendment("decyzji", PluralName = "decyzji", GenitiveName = "decyzji", AblativeName = "decyzją", VerbName = "zarządza", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "decyzja")]
        decyzja,

        /// <summary>
        /// Oświadczenie
        /// </summary>
        [Display(Name = "Oświadczenie"),
        Description("Oświadczenie"),
        Category("Oświadczenia"),
        ElementName("oswiadczenie"),
        PluralName("Oświadczenia"),
        Amendment("oświadczeniu", PluralName = "oświadczeń", GenitiveName = "oświadczenia", AblativeName = "oświadczeniem", VerbName = "oświadcza", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "oswiadczenie")]
        oswiadczenie,

        /// <summary>
        /// Postanowienie
        /// </summary>
        [Display(Name = "Postanowienie"),
        Description("Postanowienie"),
        Category("Postanowienia"),
        ElementName("postanowienie"),
        PluralName("Postanowienia"),
        Amendment("postanowieniu", PluralName = "postanowień", GenitiveName = "postanowienia", AblativeName = "postanowieniem", VerbName = "postanawia", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "postanowienie")]
        postanowienie,

        /// <summary>
        /// Wyrok
        /// </summary>
        [Display(Name = "Wyrok"),
        Description("Wyrok"),
        Category("Wyroku"),
        ElementName("wyrok"),
        PluralName("Wyroki"),
        Amendment("wyroku", PluralName = "wyroków", GenitiveName = "wyroku", AblativeName = "wyrokiem", VerbName = "postanawia", BindingFrom = "który weszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "wyrok")]
        wyrok,

        /// <summary>
        /// Porozumienie
        /// </summary>
        [Display(Name = "Porozumienie"),
        Description("Porozumienie"),
        Category("Porozumienia"),
        ElementName("porozumienie"),
        PluralName("Porozumienia"),
        Amendment("porozumieniu", PluralName = "porozumień", GenitiveName = "porozumienia", AblativeName = "porozumieniem", VerbName = "uchwala", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "porozumienie")]
        porozumienie,

        /// <summary>
        /// Ogłoszenie
        /// </summary>
        [Display(Name = "Ogłoszenie"),
        Description("Ogłoszenie"),
        Category("Ogłoszenia"),
        ElementName("ogloszenie"),
        PluralName("Ogłoszenia"),
        Amendment("ogłoszeniu", PluralName = "ogłoszeń", GenitiveName = "ogłoszenia", AblativeName = "ogłoszeniem", VerbName = "ogłasza", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "ogloszenie")]
        ogloszenie,

        /// <summary>
        /// Obwieszczenie
        /// </summary>
        [Display(Name = "Obwieszczenie"),
        Description("Obwieszczenie"),
        Category("Obwieszczenia"),
        ElementName("obwieszczenie"),
        PluralName("Obwieszczenia"),
        Amendment("obwieszczeniu", PluralName = "obwieszczeń", GenitiveName = "obwieszczenia", AblativeName = "obwieszczeniem", VerbName = "uchwala", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "obwieszczenie")]
        obwieszczenie,

        /// <summary>
        /// Aneks
        /// </summary>
        [Display(Name = "Aneks"),
        Description("Aneks"),
        Category("Aneksu"),
        ElementName("aneks"),
        PluralName("Aneksy"),
        Amendment("aneksie", PluralName = "aneksów", GenitiveName = "aneksu", AblativeName = "aneksem", VerbName = "uchwala", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "aneks")]
        aneks,

        /// <summary>
        /// Statut
        /// </summary>
        [Display(Name = "Statut"),
        Description("Statut"),
        Category("Statutu"),
        ElementName("statut"),
        PluralName("Statuty"),
        Amendment("statucie", PluralName = "statutów", GenitiveName = "statutu", AblativeName = "statutem", VerbName = "uchwala", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "statut")]
        statut,

        /// <summary>
        /// Sprawozdanie
        /// </summary>
        [Display(Name = "Sprawozdanie"),
        Description("Sprawozdanie"),
        Category("Sprawozdania"),
        ElementName("sprawozdanie"),
        PluralName("Sprawozdania"),
        Amendment("sprawozdaniu", PluralName = "sprawozdań", GenitiveName = "sprawozdania", AblativeName = "sprawozdaniem", VerbName = "informuje", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "sprawozdanie")]
        sprawozdanie,

        /// <summary>
        /// Protokół
        /// </summary>
        [Display(Name = "Protokół"),
        Description("Protokół"),
        Category("Protokołu"),
        ElementName("protokol"),
        PluralName("Protokoły"),
        Amendment("protokole", PluralName = "protokołów", GenitiveName = "protokołu", AblativeName = "protokołem", VerbName = "informuje", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "protokol")]
        protokol,

        /// <summary>
        /// Umowa
        /// </summary>
        [Display(Name = "Umowa"),
        Description("Umowa"),
        Category("Umowy"),
        ElementName("umowa"),
        PluralName("Umowy"),
        Amendment("umowie", PluralName = "umów", GenitiveName = "umowy", AblativeName = "umową", VerbName = "uzgadnia", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "umowa")]
        umowa,

        /// <summary>
        /// Porozumienie międzygminne
        /// </summary>
        [Display(Name = "Porozumienie międzygminne"),
        Description("Porozumienie międzygminne"),
        Category("Porozumienia międzygminnego"),
        ElementName("porozumienie-miedzygminne"),
        PluralName("Porozumienia międzygminne"),
        Amendment("porozumieniu międzygminnym", PluralName = "porozumień międzygminnych", GenitiveName = "porozumienia międzygminnego", AblativeName = "porozumieniem miedzygminnym", VerbName = "uchwala", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "porozumienie_miedzygminne")]
        porozumienie_miedzygminne,

        /// <summary>
        /// Licencja
        /// </summary>
        [Display(Name = "Licencja"),
        Description("Licencja"),
        Category("Licencji"),
        ElementName("licencja"),
        PluralName("Licencje"),
        Amendment("licencji", PluralName = "licencji", GenitiveName = "licencji", AblativeName = "licencją", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "licencja")]
        licencja,

        /// <summary>
        /// Uchwała Budżetowa na rok 2010
        /// </summary>
        [Display(Name = "Uchwała Budżetowa na rok 2010"),
        Description("Uchwała Budżetowa na rok 2010"),
        Category("Uchwały Budżetowej na rok 2010"),
        ElementName("uchwala-budzetowa-2010"),
        PluralName("Uchwały Budżetowe na rok 2010"),
        Amendment("uchwale", PluralName = "uchwał", GenitiveName = "uchwały", AblativeName = "uchwałą", VerbName = "uchwala", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "uchwala_budzetowa_2010")]
        uchwala_budzetowa_2010,

        /// <summary>
        /// Rozstrzygnięcie nadzorcze
        /// </summary>
        [Display(Name = "Rozstrzygnięcie nadzorcze"),
        Description("Rozstrzygnięcie nadzorcze"),
        Category("Rozstrzygnięcia nadzorczego"),
        ElementName("rozstrzygniecie-nadzorcze"),
        PluralName("Rozstrzygnięcia nadzorcze"),
        Amendment("rozstrzygnięciu nadzorczym", PluralName = "rozstrzygnięć nadzorczych", GenitiveName = "rozstrzygnięcia nadzorczego", AblativeName = "rozstrzygnięciem nadzorczym", VerbName = "stwierdzam nieważność", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "rozstrzygniecie_nadzorcze")]
        rozstrzygniecie_nadzorcze,

        /// <summary>
        /// Zarządzenie wewnętrzne
        /// </summary>
        [Display(Name = "Zarządzenie wewnętrzne"),
        Description("Zarządzenie wewnętrzne"),
        Category("Zarządzenia wewnętrznego"),
        ElementName("zarzadzenie-wewnetrzne"),
        PluralName("Zarządzenia wewnętrzne"),
        Amendment("zarządzeniu wewnętrznym", PluralName = "zarządzeń wewnętrznych", GenitiveName = "zarządzenia wewnętrznego", AblativeName = "zarządzeniem wewnętrznym", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "zarzadzenie_wewnetrzne")]
        zarzadzenie_wewnetrzne,

        /// <summary>
        /// Porozumienie komunalne
        /// </summary>
        [Display(Name = "Porozumienie komunalne"),
        Description("Porozumienie komunalne"),
        Category("Porozumienia komunalnego"),
        ElementName("porozumienie-komunalne"),
        PluralName("Porozumienia komunalne"),
        Amendment("porozumieniu komunalnym", PluralName = "porozumień komunalnych", GenitiveName = "porozumienia komunalnego", AblativeName = "porozumieniem komunalnym", VerbName = "uchwala", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "porozumienie_komunalne")]
        porozumienie_komunalne,

        /// <summary>
        /// Zestawienie
        /// </summary>
        [Display(Name = "Zestawienie"),
        Description("Zestawienie"),
        Category("Zestawienia"),
        ElementName("zestawienie"),
        PluralName("Zestawienia"),
        Amendment("zestawieniu", PluralName = "zastawień", GenitiveName = "zestawienia", AblativeName = "zestawieniem", VerbName = "informuje", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "zestawienie")]
        zestawienie,

        /// <summary>
        /// Instrukcja
        /// </summary>
        [Display(Name = "Instrukcja"),
        Description("Instrukcja"),
        Category("Instrukcji"),
        ElementName("instrukcja"),
        PluralName("Instrukcje"),
        Amendment("instrukcji", PluralName = "instrukcji", GenitiveName = "instrukcji", AblativeName = "instrukcją", VerbName = "zarządza", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "instrukcja")]
        instrukcja,

        /// <summary>
        /// Wytyczne
        /// </summary>
        [Display(Name = "Wytyczne"),
        Description("Wytyczne"),
        Category("Wytycznych"),
        ElementName("wytyczne"),
        PluralName("Wytyczne"),
        Amendment("wytycznych", PluralName = "wytycznych", GenitiveName = "wytycznych", AblativeName = "wytycznymi", VerbName = "zarządza", BindingFrom = "które weszły w życie", MultipleFootnotesText = "o których mowa w odnośniku")]
        [EnumMember(Value = "wytyczne")]
        wytyczne,

        /// <summary>
        /// Rozkaz
        /// </summary>
        [Display(Name = "Rozkaz"),
        Description("Rozkaz"),
        Category("Rozkazu"),
        ElementName("rozkaz"),
        PluralName("Rozkazy"),
        Amendment("rozkazie", PluralName = "rozkazów", GenitiveName = "rozkazu", AblativeName = "rozkazem", VerbName = "zarządza", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "rozkaz")]
        rozkaz,

        /// <summary>
        /// Regulamin
        /// </summary>
        [Display(Name = "Regulamin"),
        Description("Regulamin"),
        Category("Regulaminu"),
        ElementName("regulamin"),
        PluralName("Regulaminy"),
        Amendment("regulaminie", PluralName = "regulaminów", GenitiveName = "regulaminu", AblativeName = "regulaminem", VerbName = "uchwala", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "regulamin")]
        regulamin,

        /// <summary>
        /// Komentarz
        /// </summary>
        [Display(Name = "Komentarz"),
        Description("Komentarz"),
        Category("Komentarza"),
        ElementName("komentarz"),
        PluralName("Komentarze"),
        Amendment("komentarzu", PluralName = "komentarzy", GenitiveName = "komentarza", AblativeName = "komentarzem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "komentarz")]
        komentarz,

        /// <summary>
        /// Interpretacja
        /// </summary>
        [Display(Name = "Interpretacja"),
        Description("Interpretacja"),
        Category("Interpretacji"),
        ElementName("interpretacja"),
        PluralName("Interpretacje"),
        Amendment("interpretacji", PluralName = "interpretacji", GenitiveName = "interpretacji", AblativeName = "interpretacją", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "interpretacja")]
        interpretacja,

        /// <summary>
        /// Opinia prawna
        /// </summary>
        [Display(Name = "Opinia prawna"),
        Description("Opinia prawna"),
        Category("Opinii prawnej"),
        ElementName("opinia-prawna"),
        PluralName("Opinie prawne"),
        EnumMember(Value = "opinia_prawna")]
        opinia_prawna,

        /// <summary>
        /// Apel
        /// </summary>
        [Display(Name = "Apel"),
        Description("Apel"),
        Category("Apelu"),
        ElementName("apel"),
        PluralName("Apele"),
        Amendment("apelu", PluralName = "apelów", GenitiveName = "apelu", AblativeName = "apelem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "apel")]
        apel,

        /// <summary>
        /// Deklaracja
        /// </summary>
        [Display(Name = "Deklaracja"),
        Description("Deklaracja"),
        Category("Deklaracji"),
        ElementName("deklaracja"),
        PluralName("Deklaracje"),
        Amendment("deklaracji", PluralName = "deklaracji", AblativeName = "deklaracją", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "deklaracja")]
        deklaracja,

        /// <summary>
        /// Dekret
        /// </summary>
        [Display(Name = "Dekret"),
        Description("Dekret"),
        Category("Dekretu"),
        ElementName("dekret"),
        PluralName("Dekrty"),
        Amendment("dekrecie", PluralName = "dekretów", AblativeName = "dekretem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "dekret")]
        dekret,

        /// <summary>
        /// Dokument
        /// </summary>
        [Display(Name = "Dokument"),
        Description("Dokument"),
        Category("Dokumentu"),
        ElementName("dokument"),
        PluralName("Dokumenty"),
        Amendment("dokumencie", PluralName = "dokumentów", AblativeName = "dokumentem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "dokument")]
        dokument,

        /// <summary>
        /// Zawiadomienie
        /// </summary>
        [Display(Name = "Zawiadomienie"),
        Description("Zawiadomienie"),
        Category("Zawiadomienia"),
        ElementName("zawiadomienie"),
        PluralName("Zawiadomienia"),
        Amendment("zawiadomieniu", PluralName = "zawiadomień", AblativeName = "zawiadomieniem", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "zawiadomienie")]
        zawiadomienie,

        /// <summary>
        /// Karta
        /// </summary>
        [Display(Name = "Karta"),
        Description("Karta"),
        Category("Karty"),
        ElementName("karta"),
        PluralName("Karty"),
        Amendment("karcie", PluralName = "kart", AblativeName = "kartą", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "karta")]
        karta,

        /// <summary>
        /// Konwencja
        /// </summary>
        [Display(Name = "Konwencja"),
        Description("Konwencja"),
        Category("Konwencji"),
        ElementName("konwencja"),
        PluralName("Konwencje"),
        Amendment("konwencji", PluralName = "konwencji", AblativeName = "konwencją", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "konwencja")]
        konwencja,

        /// <summary>
        /// Lista
        /// </summary>
        [Display(Name = "Lista"),
        Description("Lista"),
        Category("Listy"),
        ElementName("lista"),
        PluralName("Listy"),
        Amendment("liście", PluralName = "list", AblativeName = "listą", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "lista")]
        lista,

        /// <summary>
        /// Okólnik
        /// </summary>
        [Display(Name = "Okólnik"),
        Description("Okólnik"),
        Category("Okólnika"),
        ElementName("okolnik"),
        PluralName("Okólniki"),
        Amendment("okólniku", PluralName = "okólników", AblativeName = "okólnikiem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "okolnik")]
        okolnik,

        /// <summary>
        /// Orzeczenie
        /// </summary>
        [Display(Name = "Orzeczenie"),
        Description("Orzeczenie"),
        Category("Orzeczenia"),
        ElementName("orzeczenie"),
        PluralName("Orzeczenia"),
        Amendment("orzeczeniu", PluralName = "orzeczeń", AblativeName = "orzeczeniem", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "orzeczenie")]
        orzeczenie,

        /// <summary>
        /// Pismo okólne
        /// </summary>
        [Display(Name = "Pismo okólne"),
        Description("Pismo okólne"),
        Category("Pisma okólnego"),
        ElementName("pismo-okolne"),
        PluralName("Pisma okólne"),
        Amendment("piśmie okólnym", PluralName = "pism okólnych", AblativeName = "pismem okólnym", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "pismo_okolne")]
        pismo_okolne,

        /// <summary>
        /// Plan
        /// </summary>
        [Display(Name = "Plan"),
        Description("Plan"),
        Category("Planu"),
        ElementName("plan"),
        PluralName("Plany"),
        Amendment("planie", PluralName = "planów", AblativeName = "planem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "plan")]
        plan,

        /// <summary>
        /// Raport
        /// </summary>
        [Display(Name = "Raport"),
        Description("Raport"),
        Category("Raportu"),
        ElementName("raport"),
        PluralName("Raporty"),
        Amendment("raporcie", PluralName = "raportów", AblativeName = "raportem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "raport")]
        raport,

        /// <summary>
        /// Rezolucja
        /// </summary>
        [Display(Name = "Rezolucja"),
        Description("Rezolucja"),
        Category("Rezolucji"),
        ElementName("rezolucja"),
        PluralName("Rezolucje"),
        Amendment("rezolucji", PluralName = "rezolucji", AblativeName = "rezolucją", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "rezolucja")]
        rezolucja,

        /// <summary>
        /// Skarga
        /// </summary>
        [Display(Name = "Skarga"),
        Description("Skarga"),
        Category("Skargi"),
        ElementName("skarga"),
        PluralName("Skargi"),
        Amendment("skardze", PluralName = "skarg", AblativeName = "skargą", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "skarga")]
        skarga,

        /// <summary>
        /// Sprostowanie
        /// </summary>
        [Display(Name = "Sprostowanie"),
        Description("Sprostowanie"),
        Category("Sprostowania"),
        ElementName("sprostowanie"),
        PluralName("Sprostowania"),
        Amendment("sprostowaniu", PluralName = "sprostowań", AblativeName = "sprostowaniem", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "sprostowanie")]
        sprostowanie,

        /// <summary>
        /// Stanowisko
        /// </summary>
        [Display(Name = "Stanowisko"),
        Description("Stanowisko"),
        Category("Stanowiska"),
        ElementName("stanowisko"),
        PluralName("Stanowiska"),
        Amendment("stanowisku", PluralName = "stanowisk", AblativeName = "stanowiskiem", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "stanowisko")]
        stanowisko,

        /// <summary>
        /// Traktat
        /// </summary>
        [Display(Name = "Traktat"),
        Description("Traktat"),
        Category("Traktatu"),
        ElementName("traktat"),
        PluralName("Traktaty"),
        Amendment("traktacie", PluralName = "traktatów", AblativeName = "traktatem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "traktat")]
        traktat,

        /// <summary>
        /// Układ
        /// </summary>
        [Display(Name = "Układ"),
        Description("Układ"),
        Category("Układu"),
        ElementName("uklad"),
        PluralName("Układy"),
        Amendment("układzie", PluralName = "układów", AblativeName = "układem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "uklad")]
        uklad,

        /// <summary>
        /// Umowa międzynarodowa
        /// </summary>
        [Display(Name = "Umowa międzynarodowa"),
        Description("Umowa międzynarodowa"),
        Category("Umowy międzynarodowej"),
        ElementName("umowa-miedzynarodowa"),
        PluralName("Umowy międzynarodowe"),
        Amendment("umowie międzynarodowej", PluralName = "umów międzynarodowych", AblativeName = "umową miedzynarodową", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "umowa_miedzynarodowa")]
        umowa_miedzynarodowa,

        /// <summary>
        /// Wyjaśnienie
        /// </summary>
        [Display(Name = "Wyjaśnienie"),
        Description("Wyjaśnienie"),
        Category("Wyjaśnienia"),
        ElementName("wyjasnienie"),
        PluralName("Wyjaśnienia"),
        Amendment("wyjaśnieniu", PluralName = "wyjaśnień", AblativeName = "wyjaśnieniem", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "wyjasnienie")]
        wyjasnienie,

        /// <summary>
        /// Wykaz
        /// </summary>
        [Display(Name = "Wykaz"),
        Description("Wykaz"),
        Category("Wykazu"),
        ElementName("wykaz"),
        PluralName("Wykazy"),
        Amendment("wykazie", PluralName = "wykazów", AblativeName = "wykazem", VerbName = "", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "wykaz")]
        wykaz,

        /// <summary>
        /// Zalecenie
        /// </summary>
        [Display(Name = "Zalecenie"),
        Description("Zalecenie"),
        Category("Zalecenia"),
        ElementName("zalecenie"),
        PluralName("Zalecenia"),
        Amendment("zaleceniu", PluralName = "zaleceń", AblativeName = "zleceniem", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "zalecenie")]
        zalecenie,

        /// <summary>
        /// Rozporządzenie porządkowe
        /// </summary>
        [Display(Name = "Rozporządzenie porządkowe"),
        Description("Rozporządzenie porządkowe"),
        Category("Rozporządzenia porządkowego"),
        ElementName("rozporzadzenie-porzadkowe"),
        PluralName("Rozporządzenia porządkowe"),
        Amendment("rozporządzeniu porządkowym", PluralName = "rozporządzeń porządkowych", AblativeName = "rozporządzeniem porządkowym", VerbName = "", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "rozporzadzenie_porzadkowe")]
        rozporzadzenie_porzadkowe,

        /// <summary>
        /// Zarządzenie porządkowe
        /// </summary>
        [Display(Name = "Zarządzenie porządkowe"),
        Description("Zarządzenie porządkowe"),
        Category("Zarządzenia porządkowego"),
        ElementName("zarzadzenie-porzadkowe"),
        PluralName("Zarządzenia porządkowe"),
        Amendment("zarządzeniu porządkowym", PluralName = "zarządzeń porządkowych", GenitiveName = "zarządzenia porządkowego", AblativeName = "zarządzeniem porządkowym", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "zarzadzenie_porzadkowe")]
        zarzadzenie_porzadkowe,

        /// <summary>
        /// Upoważnienie
        /// </summary>
        [Display(Name = "Upoważnienie"),
        Description("Upoważnienie"),
        Category("Upoważnienia"),
        ElementName("upowaznienie"),
        PluralName("Upoważnienia"),
        Amendment("upoważnieniu", PluralName = "upoważnień", GenitiveName = "upoważnienia", AblativeName = "upoważnieniem", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "upowaznienie")]
        upowaznienie,

        /// <summary>
        /// Uchwała Budżetowa
        /// </summary>
        [Display(Name = "Uchwała Budżetowa"),
        Description("Uchwała Budżetowa"),
        Category("Uchwały Budżetowej"),
        ElementName("uchwala-budzetowa"),
        PluralName("Uchwały Budżetowe"),
        Amendment("uchwale", PluralName = "uchwał", GenitiveName = "uchwały", AblativeName = "uchwałą", VerbName = "uchwala", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "uchwala_budzetowa")]
        uchwala_budzetowa,

        /// <summary>
        /// Przewodnik
        /// </summary>
        [Display(Name = "Przewodnik"),
        Description("Przewodnik"),
        Category("Przewodnika"),
        ElementName("przewodnik"),
        PluralName("Przewodniki"),
        EnumMember(Value = "przewodnik")]
        Przewodnik,

        /// <summary>
        /// Procedura
        /// </summary>
        [Display(Name = "Procedura"),
        Description("Procedura"),
        Category("Procedury"),
        ElementName("procedura"),
        PluralName("Procedury"),
        EnumMember(Value = "Procedura")]
        Procedura,

        /// <summary>
        /// Pismo z zapytaniem
        /// </summary>
        [Display(Name = "Pismo z zapytaniem"),
        Description("Pismo z zapytaniem"),
        Category("Pism z zapytaniem"),
        ElementName("pismo-z-zapytaniem"),
        PluralName("Pisma z zapytaniem"),
        EnumMember(Value = "PismoZZapytaniem")]
        PismoZZapytaniem,

        /// <summary>
        /// Odpowiedź na pismo
        /// </summary>
        [Display(Name = "Odpowiedź na pismo"),
        Description("Odpowiedź na pismo"),
        Category("Odpowiedzi na pismo"),
        ElementName("odpowiedz-na-pismo"),
        PluralName("Odpowiedzi na pismo"),
        EnumMember(Value = "OdpowiedzNaPismo")]
        OdpowiedzNaPismo,

        /// <summary>
        /// Wskazanie nadzorcze
        /// </summary>
        [Display(Name = "Wskazanie nadzorcze"),
        Description("Wskazanie nadzorcze"),
        Category("Wskazania nadzorczego"),
        ElementName("wskazanie-nadzorcze"),
        PluralName("Wskazania nadzorcze"),
        EnumMember(Value = "WskazanieNadzorcze")]
        WskazanieNadzorcze,

        /// <summary>
        /// Zawiadomienie o wszczęciu postępowania
        /// </summary>
        [Display(Name = "Zawiadomienie o wszczęciu postępowania"),
        Description("Zawiadomienie o wszczęciu postępowania"),
        Category("Zawiadomienia o wszczęciu postępowania"),
        ElementName("zawiadomienie-o-wszczeciu-postepowania"),
        PluralName("Zawiadomienia o wszczęciu postępowania"),
        EnumMember(Value = "ZawiadomienieOWszczeciuPostepowania")]
        ZawiadomienieOWszczeciuPostepowania,

        /// <summary>
        /// Umowa partnerstwa
        /// </summary>
        [Display(Name = "Umowa partnerstwa"),
        Description("Umowa partnerstwa"),
        Category("Umowy partnerstwa"),
        ElementName("umowa-partnerstwa"),
        PluralName("Umowy partnerstwa"),
        Amendment("umowie partnerstwa", PluralName = "umów partnerstwa", GenitiveName = "umowy partnerstwa", AblativeName = "umową partnerstwa", VerbName = "uzgadnia", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "umowa_partnerstwa")]
        umowa_partnerstwa,

        /// <summary>
        /// List intencyjny
        /// </summary>
        [Display(Name = "List intencyjny"),
        Description("List intencyjny"),
        Category("Listu intencyjnego"),
        ElementName("list-intencyjny"),
        PluralName("Listy intencyjne"),
        Amendment("listu intencyjnego", PluralName = "listów intencyjnych", GenitiveName = "listu intencyjnego", AblativeName = "listem intencyjnym", VerbName = "uzgadnia", BindingFrom = "który wszedł w życie", MultipleFootnotesText = "o którym mowa w odnośniku")]
        [EnumMember(Value = "list_intencyjny")]
        list_intencyjny,

        /// <summary>
        /// Pełnomocnictwo
        /// </summary>
        [Display(Name = "Pełnomocnictwo"),
        Description("Pełnomocnictwo"),
        Category("Pełnomocnictwa"),
        ElementName("pelnomocnictwo"),
        PluralName("Pełnomocnictwa"),
        EnumMember(Value = "pelnomocnictwo")]
        pelnomocnictwo,

        /// <summary>
        /// Pełnomocnictwo ogólne
        /// </summary>
        [Display(Name = "Pełnomocnictwo ogólne"),
        Description("Pełnomocnictwo ogólne"),
        Category("Pełnomocnictwa ogólnego"),
        ElementName("pelnomocnictwo-ogolne"),
        PluralName("Pełnomocnictwo ogólne"),
        EnumMember(Value = "pelnomocnictwo_ogolne")]
        pelnomocnictwo_ogolne,

        /// <summary>
        /// Akt nieokreślony
        /// </summary>
        [Display(Name = "Nieokreślony"),
        Description("Nieokreślony"),
        PluralName("nieokreślonych")]
        nieokreslony,

        /// <summary>
        /// Tekst ujednolicony
        /// </summary>
        [Display(Name = "Tekst ujednolicony"),
        Description("Tekst ujednolicony"),
        PluralName("tekstów ujednoliconych")]
        tekst_ujednolicony,

        /// <summary>
        /// Zarządzenie zastępcze
        /// </summary>
        [Display(Name = "Zarządzenie zastępcze"),
        Category("Zarządzenia zastępczego"),
        Description("Zarządzenie zastępcze"),
        PluralName("zarządzeń zastępczych"),
        EnumMember(Value = "zarzadzenie_zastepcze"),
        ElementName("zarzadzenie-zastepcze")]
        zarzadzenie_zastepcze,

        /// <summary>
        /// Polecenie
        /// </summary>
        [Display(Name = "Polecenie"),
        Category("Polecenia"),
        Description("Polecenie"),
        PluralName("poleceń"),
        ElementName("polecenie"),
        Amendment("poleceniu", PluralName = "poleceń", GenitiveName = "polecenia", AblativeName = "poleceniem", VerbName = "zarządza", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku"),
        EnumMember(Value = "polecenie")]
        polecenie,

        /// <summary>
        /// Polecenie służbowe
        /// </summary>
        [Display(Name = "Polecenie służbowe"),
        Category("Polecenia służbowego"),
        Description("Polecenie służbowe"),
        PluralName("poleceń służbowych"),
        ElementName("polecenie-sluzbowe"),
        Amendment("poleceniu służbowym", PluralName = "poleceń słuzbowych", GenitiveName = "polecenia służbowego", AblativeName = "poleceniem służbowym", VerbName = "zarządza", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"),
        EnumMember(Value = "polecenie_sluzbowe")]
        polecenie_sluzbowe,

        /// <summary>
        /// Wniosek
        /// </summary>
        [Display(Name = "Wniosek"),
        Category("Wniosku"),
        Description("Wniosek"),
        PluralName("wniosków"),
        ElementName("wniosek"),
        Amendment("wniosku", PluralName = "wniosku", GenitiveName = "wniosku", AblativeName = "wnioskiem", VerbName = "zarządza", BindingFrom = "które weszło w życie", MultipleFootnotesText = "o którym mowa w odnośniku"),
        EnumMember(Value = "wniosek")]
        wniosek,

        /// <summary>
        /// Polityka
        /// </summary>
        [Display(Name = "Polityka"),
        Category("Polityce"),
        Description("Polityka"),
        ElementName("polityka"),
        PluralName("Polityki"),
        EnumMember(Value = "polityka")]
        polityka,

        /// <summary>
        /// Strategia
        /// </summary>
        [Display(Name = "Strategia"),
        Description("Strategia"),
        Category("Strategii"),
        PluralName("Strategii"),
        ElementName("strategia"),
        EnumMember(Value = "strategia")]
        strategia,

        /// <summary>
        /// Metodologia
        /// </summary>
        [Display(Name = "Metodologia"),
        Category("Metodologii"),
        Description("Metodologia"),
        ElementName("metodologia"),
        PluralName("Metodologii"),
        EnumMember(Value = "metodologia")]
        metodologia,

        /// <summary>
        /// Metodyka
        /// </summary>
        [Display(Name = "Metodyka"),
        Category("Metodyki"),
        Description("Metodyka"),
        PluralName("metodyki"),
        ElementName("metodyka"),
        EnumMember(Value = "metodyka")]
        metodyka,

        /// <summary>
        /// Zasady
        /// </summary>
        [Display(Name = "Zasady"),
        Category("Zasady"),
        Description("Zasady"),
        PluralName("Zasady"),
        ElementName("zasady"),
        EnumMember(Value = "zasady")]
        zasady,

        /// <summary>
        /// TOiP
        /// </summary>
        [Display(Name = "TOiP"),
        Category("TOiP"),
        Description("Tabela opłat i prowizji"),
        PluralName("TOiP"),
        ElementName("toip"),
        EnumMember(Value = "toip")]
        TOiP,

        /// <summary>
        /// TO
        /// </summary>
        [Display(Name = "TO"),
        Category("Tabela oprocentowania"),
        Description("Tabela oprocentowania"),
        ElementName("Tabela-oprocentowania"),
        PluralName("Tabele oprocentowania"),
        EnumMember(Value = "Tabela-oprocentowania")]
        tabela_oprocentowania,

        /// <summary>
        /// OWU
        /// </summary>
        [Display(Name = "OWU"),
        Category("Ogólne Warunki Ubezpieczenia"),
        Description("Ogólne Warunki Ubezpieczenia"),
        ElementName("Ogolne-warunki-ubezpieczenia"),
        PluralName("Ogólne Warunki Ubezpieczenia"),
        EnumMember(Value = "Ogolne-warunki-ubezpieczenia")]
        ogolne_warunki_ubezpieczenia,

        /// <summary>
        /// Konstytucja
        /// </summary>
        [Display(Name = "Konstytucja"),
        Description("Konstytucja"),
        Category("Konstytucje"),
        ElementName("konstytucja"),
        PluralName("Konstytucje"),
        Amendment("konstytucji", PluralName = "konstytucji", GenitiveName = "konstytucji", AblativeName = "konstytucją", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "konstytucja")]
        konstytucja,

        /// <summary>
        /// Powierzenie
        /// </summary>
        [Display(Name = "Powierzenie"),
        Category("Powierzenie"),
        Description("Powierzenie"),
        PluralName("Powierzenia"),
        ElementName("powierzenie"),
        Amendment("powierzenia", PluralName = "powierzenia", GenitiveName = "powierzenia", AblativeName = "powierzeniem", VerbName = "", BindingFrom = "która weszła w życie", MultipleFootnotesText = "o której mowa w odnośniku")]
        [EnumMember(Value = "powierzenie")]
        powierzenie,

        /// <summary>
        /// Nieustalony
        /// </summary>
        [Display(Name = "Nieustalony"),
        Description("Nieustalony"),
        PluralName("Nieustalony")]
        none = -1
    }
}
