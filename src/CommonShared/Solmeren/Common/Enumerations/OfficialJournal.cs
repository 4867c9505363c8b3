/*
 * Lists official journals as enum members and attaches data to each through attributes: a journal
 * type, a voivodeship, short symbols, grammatical forms of the issuer's name, abbreviated titles,
 * a publication address with an address pattern, and for some members a tax number. No logic lives
 * here. The attribute arguments are the data, and the member values are the keys that other code
 * can hold. The first sixteen members take implicit values 0 to 15 from their order, and the rest
 * carry explicit numbers in blocks starting at 59, 100 and 200. Attribute sets vary from member to
 * member, so code reading one attribute cannot count on every member carrying it.
 */
using Solmeren.Common.Attributes;
using CommonShared.Enumerations;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// The underlying type is the C# default, int. A member without an explicit value gets the
    /// previous value plus one, starting from 0, which is why DOLNOSLASKI through ZACHODNIOPOMORSKI
    /// equal 0 to 15. From SOLMEREN_DEMO onward each member states its own number, so reordering
    /// those members changes nothing, while reordering the first sixteen changes their values.
    /// ToString and parsing by name use the ASCII member identifiers, so the Polish display texts
    /// exist only in the attribute arguments.
    /// </summary>
    public enum OfficialJournal
    {
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.DOLNOSLASKIE)]
        [PublisherName("Wojewody Dolnośląskiego")]
        [Symbol("WDU_D")]
        [SymbolEli("POL_WOJ_DS")]
        [CommonShared.Attributes.GenetiveName("Województwa Dolnośląskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Dolnośląskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Dol.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Dolnośląskiego")]
        [PublishAddress("http://edzienniki.duw.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("8992233911")]
        DOLNOSLASKI, //0
        /// <summary>
        /// The Symbol suffix letter and the SymbolEli code are separate literals, not derived from
        /// the name; here Kujawsko-Pomorski gets WDU_C and POL_WOJ_KP. Anything that needs these
        /// codes has to read them from the attributes rather than build them from the member name.
        /// The Category abbreviation joins its two parts as Kuj.Pom. with no space between them.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.KUJAWSKO_POMORSKIE)]
        [PublisherName("Wojewody Kujawsko-Pomorskiego")]
        [Symbol("WDU_C")]
        [SymbolEli("POL_WOJ_KP")]
        [CommonShared.Attributes.GenetiveName("Województwa Kujawsko-Pomorskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Kujawsko-Pomorskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Kuj.Pom.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Kujawsko-Pomorskiego")]
        [PublishAddress("http://edzienniki.bydgoszcz.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5541007401")]
        KUJAWSKO_POMORSKI, // 1
        /// <summary>
        /// Worked example of implicit numbering: LUBELSKI is 2 because it follows DOLNOSLASKI (0)
        /// and KUJAWSKO_POMORSKI (1). Inserting a new member anywhere above it would make it 3 and
        /// shift every later voivodeship member by one, changing any stored integer form of these
        /// members. A new entry keeps existing values only if it is placed after the explicit
        /// blocks or given its own number.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.LUBELSKIE)]
        [PublisherName("Wojewody Lubelskiego")]
        [Symbol("WDU_L")]
        [SymbolEli("POL_WOJ_LB")]
        [CommonShared.Attributes.GenetiveName("Województwa Lubelskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubelskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubel.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Lubelskiego")]
        [PublishAddress("http://edziennik.lublin.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7120104674")]
        LUBELSKI, // 2
        /// <summary>
        /// The Voivodeship argument names a member of a separate enum whose names end in -IE, while
        /// these members end in -I. Nothing in this file matches the two by name, so this attribute
        /// is the only link between a journal and its province.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.LUBUSKIE)]
        [PublisherName("Wojewody Lubuskiego")]
        [Symbol("WDU_F")]
        [SymbolEli("POL_WOJ_LS")]
        [CommonShared.Attributes.GenetiveName("Województwa Lubuskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubuskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Lubus.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Lubuskiego")]
        [PublishAddress("http://dzienniki.luw.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5992462314")]
        LUBUSKI, // 3
        /// <summary>
        /// The strings carry Polish letters such as Ł and ó, while the member name is plain ASCII.
        /// The source file has to stay in an encoding the compiler reads as Unicode for these
        /// literals to keep their letters.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.LODZKIE)]
        [PublisherName("Wojewody Łódzkiego")]
        [Symbol("WDU_E")]
        [SymbolEli("POL_WOJ_LD")]
        [CommonShared.Attributes.GenetiveName("Województwa Łódzkiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Łódzkiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Łódz.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Łódzkiego")]
        [PublishAddress("http://dziennik.lodzkie.eu")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7251028465")]
        LODZKI, // 4
        /// <summary>
        /// ToString returns MALOPOPLSKI exactly as declared, and parsing by name needs that exact
        /// identifier; the Polish form of the province name appears only in the attribute strings.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.MALOPOLSKIE)]
        [PublisherName("Wojewody Małopolskiego")]
        [Symbol("WDU_K")]
        [SymbolEli("POL_WOJ_MP")]
        [CommonShared.Attributes.GenetiveName("Województwa Małopolskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Małopolskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Mał.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Małopolskiego")]
        [PublishAddress("http://edziennik.malopolska.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("6761161205")]
        MALOPOPLSKI, // 5
        /// <summary>
        /// Voivodeship.MAZOWIECKIE is attached here, to SOLMEREN_DEMO and to every member numbered
        /// 100 or higher. Going from a voivodeship back to a journal is therefore one-to-one only
        /// for the other fifteen provinces, and a lookup for MAZOWIECKIE finds many members.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublisherName("Wojewody Mazowieckiego")]
        [Symbol("WDU_W")]
        [SymbolEli("POL_WOJ_MZ")]
        [CommonShared.Attributes.GenetiveName("Województwa Mazowieckiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Mazowieckiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Maz.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Mazowieckiego")]
        [PublishAddress("http://edziennik.mazowieckie.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5251008875")]
        MAZOWIECKI, // 6
        /// <summary>
        /// The order of attributes within a member has no effect on which values are attached.
        /// Members further down list the same attributes in different orders, for example
        /// PublishAddressParams before PublishAddress, with the same result.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.OPOLSKIE)]
        [PublisherName("Wojewody Opolskiego")]
        [Symbol("WDU_O")]
        [SymbolEli("POL_WOJ_OP")]
        [CommonShared.Attributes.GenetiveName("Województwa Opolskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Opolskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Opol.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Opolskiego")]
        [PublishAddress("http://duwo.opole.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7541116953")]
        OPOLSKI, // 7
        /// <summary>
        /// All sixteen voivodeship members share the same PublishAddressParams pattern with two
        /// composite-format placeholders, {0} and {1}, while each has its own PublishAddress host.
        /// The difference in address between provinces therefore lives in PublishAddress alone.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.PODKARPACKIE)]
        [PublisherName("Wojewody Podkarpackiego")]
        [Symbol("WDU_R")]
        [SymbolEli("POL_WOJ_PK")]
        [CommonShared.Attributes.GenetiveName("Województwa Podkarpackiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podkarpackiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podk.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Podkarpackiego")]
        [PublishAddress("http://edziennik.rzeszow.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("8131721402")]
        PODKARPACKI, // 8
        /// <summary>
        /// The two-letter part of SymbolEli is chosen per province, not taken from the start of the
        /// name: Podlaskie is PL, Pomorskie is PM and Podkarpackie is PK. Codes that begin alike
        /// must be compared whole.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.PODLASKIE)]
        [PublisherName("Wojewody Podlaskiego")]
        [Symbol("WDU_B")]
        [SymbolEli("POL_WOJ_PL")]
        [CommonShared.Attributes.GenetiveName("Województwa Podlaskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podlaskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Podl.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Podlaskiego")]
        [PublishAddress("http://edziennik.bialystok.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5421025750")]
        PODLASKI, // 9
        /// <summary>
        /// This Category ends in Pom., and so do those of KUJAWSKO_POMORSKI and ZACHODNIOPOMORSKI.
        /// A match on the end of Category would hit all three, while a whole-string comparison
        /// tells them apart.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.POMORSKIE)]
        [PublisherName("Wojewody Pomorskiego")]
        [Symbol("WDU_G")]
        [SymbolEli("POL_WOJ_PM")]
        [CommonShared.Attributes.GenetiveName("Województwa Pomorskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Pomorskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Pom.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Pomorskiego")]
        [PublishAddress("http://edziennik.gdansk.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5831066122")]
        POMORSKI, // 10
        /// <summary>
        /// Category shortens the adjective to a stem chosen per member, Śląs. here. Nothing in the
        /// code derives it from JournalName, so an edit to one does not carry over to the other.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.SLASKIE)]
        [PublisherName("Wojewody Śląskiego")]
        [Symbol("WDU_S")]
        [SymbolEli("POL_WOJ_SL")]
        [CommonShared.Attributes.GenetiveName("Województwa Śląskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Śląskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Śląs.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Śląskiego")]
        [PublishAddress("http://dzienniki.slask.eu")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("9541727830")]
        SLASKI, // 11
        /// <summary>
        /// PublisherName and GenetiveName are genitive forms of two different nouns, the voivode
        /// and the voivodeship. Both are kept as literal strings for each province.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.SWIETOKRZYSKIE)]
        [PublisherName("Wojewody Świętokrzyskiego")]
        [Symbol("WDU_T")]
        [SymbolEli("POL_WOJ_SK")]
        [CommonShared.Attributes.GenetiveName("Województwa Świętokrzyskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Świętokrzyskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Święt.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Świętokrzyskiego")]
        [PublishAddress("http://edziennik.kielce.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("6570243056")]
        SWIETOKRZYSKI, // 12
        /// <summary>
        /// Hyphenated province names keep the hyphen in PublisherName, GenetiveName, JournalName
        /// and Description, but Category replaces it with a dot, as in War.Maz.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.WARMINSKO_MAZURSKIE)]
        [PublisherName("Wojewody Warmińsko-Mazurskiego")]
        [Symbol("WDU_N")]
        [SymbolEli("POL_WOJ_WM")]
        [CommonShared.Attributes.GenetiveName("Województwa Warmińsko-Mazurskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Warmińsko-Mazurskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0War.Maz.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Warmińsko-Mazurskiego")]
        [PublishAddress("http://edzienniki.olsztyn.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7393083155")]
        WARMINSKO_MAZURSKI, // 13
        /// <summary>
        /// Like the other fifteen provinces, this member is typed WOJEWODZKI_DZIENNIK_URZEDOWY and
        /// carries all twelve attributes used in this block. That includes PublisherName and
        /// Category, which most members numbered 100 or higher lack.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.WIELKOPOLSKIE)]
        [PublisherName("Wojewody Wielkopolskiego")]
        [Symbol("WDU_P")]
        [SymbolEli("POL_WOJ_WP")]
        [CommonShared.Attributes.GenetiveName("Województwa Wielkopolskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Wielkopolskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Wiel.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Wielkopolskiego")]
        [PublishAddress("http://edziennik.poznan.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7781012911")]
        WIELKOPOLSKI, // 14
        /// <summary>
        /// This is the last member with an implicit value, 15. The next member sets 59 explicitly,
        /// so the values 16 to 58 belong to no member; casting such an integer, for example
        /// (OfficialJournal)20, still succeeds but yields a value that Enum.IsDefined reports as
        /// undefined.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [Voivodeship(Voivodeship.ZACHODNIOPOMORSKIE)]
        [PublisherName("Wojewody Zachodniopomorskiego")]
        [Symbol("WDU_Z")]
        [SymbolEli("POL_WOJ_ZP")]
        [CommonShared.Attributes.GenetiveName("Województwa Zachodniopomorskiego")]
        [JournalName("Dz.\u00A0Urz.\u00A0Woj.\u00A0Zachodniopomorskiego")]
        [System.ComponentModel.Category("Dz.\u00A0Urz.\u00A0Woj.\u00A0Zach.Pom.")]
        [System.ComponentModel.Description("Dziennik Urzędowy Województwa Zachodniopomorskiego")]
        [PublishAddress("http://e-dziennik.szczecin.uw.gov.pl")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("8511021591")]
        ZACHODNIOPOMORSKI, // 15
        /// <summary>
        /// A demo journal, going by its Description, numbered 59 explicitly. It has the same
        /// journal type and the same Voivodeship as MAZOWIECKI, so those two attributes alone
        /// cannot separate it from that member; its Symbol and SymbolEli are what set it apart. Its
        /// PublishAddressParams pattern has no leading #/ segment, unlike the province patterns,
        /// and it has no Category.
        /// </summary>
        [JournalType(OfficialJournalType.WOJEWODZKI_DZIENNIK_URZEDOWY)]
        [PublisherName("Prezesa CyveRa")]
        [Symbol("SOLMEREN_DEMO")]
        [SymbolEli("POL_WOJ_SOLMEREN_DEMO")]
        [CommonShared.Attributes.GenetiveName("Dziennik SOLMEREN Pro")]
        [JournalName("Dz. Urz. SOLMEREN PRO")]
        [System.ComponentModel.Description("Testowy Dziennik SOLMEREN Pro")]
        [PublishAddress("https://edziennik.cyvera.example/")]
        [PublishAddressParams("legalact/{0}/{1}/")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [TaxNumber("1234567890")]
        SOLMEREN_DEMO = 59,


        /// <summary>
        /// Starts the block numbered from 100, typed DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH. From
        /// here on no member carries PublisherName, and only MINISTRA_SPORTU and the two members
        /// after it carry SymbolEli. Only some carry TaxNumber, so code reading those attributes
        /// meets members where they are absent.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_GUM")]
        [System.ComponentModel.Description("Główny Urząd Miar")]
        [CommonShared.Attributes.GenetiveName("Głównego Urzędu Miar")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Głównego Urzędu Miar")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        GLOWNY_URZAD_MIAR = 100,
        /// <summary>
        /// JournalName follows the pattern Dz. Urz. plus the GenetiveName text, but each is its own
        /// literal, so changing one does not update the other.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_GUS")]
        [CommonShared.Attributes.GenetiveName("Głównego Urzędu Statystycznego")]
        [System.ComponentModel.Description("Głównego Urzędu Statystyczny")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Głównego Urzędu Statystycznego")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        GLOWNY_URZAD_STATYSTYCZNY = 101,
        /// <summary>
        /// This is the only pattern whose placeholders are labelled: a query string in which {0}
        /// fills the year parameter and {1} the act parameter. When it is filled in
        /// composite-format style, the arguments must therefore be passed year first, then act.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_KGP")]
        [CommonShared.Attributes.GenetiveName("Komendy Głównej Policji")]
        [System.ComponentModel.Description("Komenda Główna Policji")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Komendy Głównej Policji")]
        [PublishAddress("http://edziennik.policja.gov.pl/")]
        [PublishAddressParams("actdetails.html?year={0}&act={1}")]
        [TaxNumber("5213172762")]
        KOMENDA_GLOWNA_POLICJI = 102,
        /// <summary>
        /// Within the 100 block, TaxNumber appears only on KOMENDA_GLOWNA_POLICJI, this member,
        /// URZAD_KOMUNIKACJI_ELEKTRONICZNEJ, URZAD_LOTNICTWA_CYWILNEGO and SLUZBA_OCHRONY_PANSTWA.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_NBP")]
        [CommonShared.Attributes.GenetiveName("Narodowego Banku Polskiego")]
        [System.ComponentModel.Description("Narodowy Bank Polski")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Narodowego Banku Polskiego")]
        [PublishAddress("http://dzu.nbp.pl/eDziennik/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5250008198")]
        NARODOWY_BANK_POLSKI = 103,
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_UKE")]
        [CommonShared.Attributes.GenetiveName("Urzędu Komunikacji Elektronicznej")]
        [System.ComponentModel.Description("Urząd Komunikacji Elektronicznej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Urzędu Komunikacji Elektronicznej")]
        [PublishAddress("http://edziennik.uke.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5272367496")]
        URZAD_KOMUNIKACJI_ELEKTRONICZNEJ = 104,
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_ULC")]
        [CommonShared.Attributes.GenetiveName("Urzędu Lotnictwa Cywilnego")]
        [System.ComponentModel.Description("Urząd Lotnictwa Cywilnego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Urzędu Lotnictwa Cywilnego")]
        [PublishAddress("http://edziennik.ulc.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5262658186")]
        URZAD_LOTNICTWA_CYWILNEGO = 105,
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_UOK")]
        [CommonShared.Attributes.GenetiveName("Urzędu Ochrony Konkurencji i Konsumentów")]
        [System.ComponentModel.Description("Urząd Ochrony Konkurencji i Konsumentów")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Urzędu Ochrony Konkurencji i Konsumentów")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [PublishAddress("")]
        URZAD_OCHRONY_KONKURENCJI_I_KONSUMENTOW = 106,
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_UPR")]
        [CommonShared.Attributes.GenetiveName("Urzędu Patentowego Rzeczypospolitej Polskiej")]
        [System.ComponentModel.Description("Urząd Patentowy Rzeczypospolitej Polskiej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Urzędu Patentowego Rzeczypospolitej Polskiej")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        URZAD_PATENTOWY_RZECZYPOSPOLITEJ_POLSKIEJ = 107,
        /// <summary>
        /// Has no PublishAddressParams attribute, unlike its neighbours, so there is no address
        /// pattern to fill for this member.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_WUG")]
        [CommonShared.Attributes.GenetiveName("Wyższego Urzędu Górniczego")]
        [System.ComponentModel.Description("Wyższy Urząd Górniczy")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Wyższego Urzędu Górniczego")]
        [PublishAddress("")]
        WYZSZY_URZAD_GORNICZY = 108,
        /// <summary>
        /// Last of the 100 block, at 109. The central-office journal type is not confined to
        /// 100–109: KOMISJA_NADZORU_FINANSOWEGO, NACZELNA_DYREKCJA_ARCHIWOW_PANSTWOWYCH and
        /// GENERALNA_DYREKCJA_DROG_KRAJOWYCH_I_AUTOSTRAD carry it at 240, 242 and 243. The numeric
        /// range therefore does not determine JournalType.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_SOP")]
        [CommonShared.Attributes.GenetiveName("Służby Ochrony Państwa")]
        [System.ComponentModel.Description("Służba Ochrony Państwa")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Służby Ochrony Państwa")]
        [PublishAddress("https://edziennik.sop.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7010799793")]
        SLUZBA_OCHRONY_PANSTWA = 109,
        /// <summary>
        /// Starts the block numbered from 200, typed RESORTOWY_DZIENNIK_URZEDOWY. Symbols here
        /// mostly start with DUM_, but several members of this type, such as DU_KPWiG and DU_SG,
        /// use DU_, so the prefix does not reveal the journal type either.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MEN")]
        [System.ComponentModel.Description("Minister Edukacji Narodowej")]
        [CommonShared.Attributes.GenetiveName("Ministra Edukacji Narodowej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Edukacji Narodowej")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_EDUKACJI_NARODOWEJ = 200,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MF")]
        [System.ComponentModel.Description("Minister Finansów")]
        [CommonShared.Attributes.GenetiveName("Ministra Finansów")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Finansów")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_FINANSOW = 201,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MI")]
        [System.ComponentModel.Description("Minister Infrastruktury")]
        [CommonShared.Attributes.GenetiveName("Ministra Infrastruktury")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Infrastruktury")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_INFRASTRUKTURY = 202,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MK")]
        [System.ComponentModel.Description("Minister Kultury i Dziedzictwa Narodowego")]
        [CommonShared.Attributes.GenetiveName("Ministra Kultury i Dziedzictwa Narodowego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Kultury i Dziedzictwa Narodowego")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_KULTURY_I_DZIEDZICTWA_NARODOWEGO = 203,
        /// <summary>
        /// Lacks PublishAddressParams, as do several later members of this block. The attribute set
        /// differs entry by entry, so copying a neighbour as a template can carry over or drop
        /// attributes.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_KBN")]
        [System.ComponentModel.Description("Minister Nauki i Informatyzacji i Komitetu Badań Naukowych")]
        [CommonShared.Attributes.GenetiveName("Ministra Nauki i Informatyzacji i Komitetu Badań Naukowych")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Nauki i Informatyzacji i Komitetu Badań Naukowych")]
        [PublishAddress("")]
        MINISTRA_NAUKI_I_INFORMATYZACJI_I_KOMITETU_BADAN_NAUKOWYCH = 204,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MON")]
        [System.ComponentModel.Description("Minister Obrony Narodowej")]
        [CommonShared.Attributes.GenetiveName("Ministra Obrony Narodowej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Obrony Narodowej")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_OBRONY_NARODOWEJ = 205,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MPI")]
        [System.ComponentModel.Description("Minister Pracy i Polityki Społecznej")]
        [CommonShared.Attributes.GenetiveName("Ministra Pracy i Polityki Społecznej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Pracy i Polityki Społecznej")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_PRACY_I_POLITYKI_SPOLECZNEJ = 206,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MS")]
        [System.ComponentModel.Description("Minister Sprawiedliwości")]
        [CommonShared.Attributes.GenetiveName("Ministra Sprawiedliwości")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Sprawiedliwości")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_SPRAWIEDLIWOSCI = 207,
        /// <summary>
        /// ToString yields MINSISTRA_SKARBU_PANSTWA exactly as declared, so code matching member
        /// names by text must use that identifier.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MSP")]
        [System.ComponentModel.Description("Minister Skarbu Państwa")]
        [CommonShared.Attributes.GenetiveName("Ministra Skarbu Państwa")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Skarbu Państwa")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINSISTRA_SKARBU_PANSTWA = 208,
        /// <summary>
        /// Its TaxNumber string is identical to those of
        /// MINISTRA_SPRAW_WEWNETRZNYCH_I_ADMINISTRACJI and MINISTRA_CYFRYZACJI, so a lookup by tax
        /// number matches three members.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MSW")]
        [System.ComponentModel.Description("Minister Spraw Wewnętrznych")]
        [CommonShared.Attributes.GenetiveName("Ministra Spraw Wewnętrznych")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Spraw Wewnętrznych")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5210526030")]
        MINISTRA_SPRAW_WEWNETRZNYCH = 209,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MSZ")]
        [System.ComponentModel.Description("Minister Spraw Zagranicznych")]
        [CommonShared.Attributes.GenetiveName("Ministra Spraw Zagranicznych")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Spraw Zagranicznych")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_SPRAW_ZAGRANICZNYCH = 210,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MSR")]
        [System.ComponentModel.Description("Minister Środowiska i Głównego Inspektora Ochrony Środowiska")]
        [CommonShared.Attributes.GenetiveName("Ministra Środowiska i Głównego Inspektora Ochrony Środowiska")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Środowiska i Głównego Inspektora Ochrony Środowiska")]
        [PublishAddress("")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_SRODOWISKA_I_GLOWNEGO_INSPEKTORA_OCHRONY_SRODOWISKA = 211,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MTIB")]
        [System.ComponentModel.Description("Minister Transportu i Budownictwa")]
        [CommonShared.Attributes.GenetiveName("Ministra Transportu i Budownictwa")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Transportu i Budownictwa")]
        [PublishAddress("")]
        MINISTRA_TRANSPORTU_I_BUDOWNICTWA = 212,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MTIG")]
        [System.ComponentModel.Description("Minister Transportu i Gospodarki Morskiej")]
        [CommonShared.Attributes.GenetiveName("Ministra Transportu i Gospodarki Morskiej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Transportu i Gospodarki Morskiej")]
        [PublishAddress("")]
        MINISTRA_TRANSPORTU_I_GOSPODARKI_MORSKIEJ = 213,
        /// <summary>
        /// Carries a host in PublishAddress and an address pattern but no TaxNumber, while
        /// MINISTRA_ROLNICTWA_I_ROZWOJU_WSI further down has all three.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MZ")]
        [System.ComponentModel.Description("Minister Zdrowia")]
        [CommonShared.Attributes.GenetiveName("Ministra Zdrowia")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Zdrowia")]
        [PublishAddress("http://dziennikmz.mz.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        MINISTRA_ZDROWIA = 214,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MG")]
        [System.ComponentModel.Description("Minister Gospodarki")]
        [CommonShared.Attributes.GenetiveName("Ministra Gospodarki")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Gospodarki")]
        [PublishAddress("")]
        MINISTRA_GOSPODARKI = 215,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MRR")]
        [System.ComponentModel.Description("Minister Rozwoju Regionalnego")]
        [CommonShared.Attributes.GenetiveName("Ministra Rozwoju Regionalnego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Rozwoju Regionalnego")]
        [PublishAddress("")]
        MINISTRA_ROZWOJU_REGIONALNEGO = 216,
        /// <summary>
        /// This Symbol is mixed-case (DUM_MSiT), as are DUM_MNiSW and DU_KPWiG. Default string
        /// equality in .NET is ordinal and case-sensitive, so a symbol with different casing does
        /// not match.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MSiT")]
        [System.ComponentModel.Description("Minister Sportu i Turystyki")]
        [CommonShared.Attributes.GenetiveName("Ministra Sportu i Turystyki")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Sportu i Turystyki")]
        [PublishAddress("")]
        [TaxNumber("5262873602")]
        MINISTRA_SPORTU_I_TURYSTYKI = 217,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MNiSW")]
        [System.ComponentModel.Description("Minister Nauki i Szkolnictwa Wyższego")]
        [CommonShared.Attributes.GenetiveName("Ministra Nauki i Szkolnictwa Wyższego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Nauki i Szkolnictwa Wyższego")]
        [PublishAddress("")]
        MINISTRA_NAUKI_I_SZKOLNICTWA_WZSZEGO = 218,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MRIRW")]
        [System.ComponentModel.Description("Minister Rolnictwa i Rozwoju Wsi")]
        [CommonShared.Attributes.GenetiveName("Ministra Rolnictwa i Rozwoju Wsi")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Rolnictwa i Rozwoju Wsi")]
        [PublishAddress("https://edziennik.minrol.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5261281638")]
        MINISTRA_ROLNICTWA_I_ROZWOJU_WSI = 219,
        /// <summary>
        /// Carries a TaxNumber but no PublishAddressParams, so the presence of one attribute says
        /// nothing about the other.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MAC")]
        [System.ComponentModel.Description("Minister Administracji i Cyfryzacji")]
        [CommonShared.Attributes.GenetiveName("Ministra Administracji i Cyfryzacji")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Administracji i Cyfryzacji")]
        [PublishAddress("")]
        [TaxNumber("5213621697")]
        MINISTRA_ADMINISTRACJI_I_CYFRYZACJI = 220,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_KPWiG")]
        [System.ComponentModel.Description("Komisja Papierów Wartościowych i Giełd")]
        [CommonShared.Attributes.GenetiveName("Komisji Papierów Wartościowych i Giełd")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Komisji Papierów Wartościowych i Giełd")]
        [PublishAddress("")]
        KOMISJA_PAPIEROW_WARTOSIOWYCH_I_GIELD = 221,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_SG")]
        [System.ComponentModel.Description("Komenda Główna Straży Granicznej")]
        [CommonShared.Attributes.GenetiveName("Komendy Głównej Straży Granicznej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Komendy Głównej Straży Granicznej")]
        [PublishAddress("http://e-dziennik.strazgraniczna.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5212921032")]
        KOMENDA_GLOWNA_STRAZY_GRANICZNEJ = 222,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_GIOS")]
        [System.ComponentModel.Description("Główny Inspektorat Ochrony Środowiska")]
        [CommonShared.Attributes.GenetiveName("Głównego Inspektoratu Ochrony Środowiska")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Głównego Inspektoratu Ochrony Środowiska")]
        [PublishAddress("")]
        GLOWNY_INSPEKTORAT_OCHRONY_SRODOWIKA = 223,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_CBA")]
        [System.ComponentModel.Description("Centralne Biura Antykorupcyjnego")]
        [CommonShared.Attributes.GenetiveName("Centralnego Biura Antykorupcyjnego")]
        [JournalName("Dz. Urz. Centralnego Biura Antykorupcyjnego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("http://edu.cba.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("7010025324")]
        CENTRALNE_BIURO_ANTYKORUPCYJNEGO = 224,
        /// <summary>
        /// From here through KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO, values 225 to 234, no
        /// member has a JournalName attribute. TaxNumber and an address pattern are still present
        /// on this one.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_PSP")]
        [System.ComponentModel.Description("Komenda Główna Państwowej Straży Pożarnej")]
        [CommonShared.Attributes.GenetiveName("Komendy Głównej Państwowej Straży Pożarnej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("http://edziennik.kgpsp.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5210413024")]
        KOMENDA_GOWNA_PANSTOWEJ_STRAZY_POZARNEJ = 225,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_PAA")]
        [System.ComponentModel.Description("Państwowa Agencja Atomistyki")]
        [CommonShared.Attributes.GenetiveName("Państwowej Agencji Atomistyki")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("http://edziennik.paa.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5261046191")]
        PANSTWOWA_AGENCJA_ATOMISTYKI = 226,
        /// <summary>
        /// Numbered 228; no member takes 227, so the values in this block are not contiguous and
        /// the next free number cannot be found by counting members.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_KIE")]
        [System.ComponentModel.Description("Komitet Integracji Europejskiej")]
        [CommonShared.Attributes.GenetiveName("Komitetu Integracji Europejskiej")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("")]
        KOMITET_INTEGRACJI_EUROPEJSKIEJ = 228,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_KNUFE")]
        [System.ComponentModel.Description("Komisja Nadzoru Ubezpieczeń i Funduszy Emerytalnych")]
        [CommonShared.Attributes.GenetiveName("Komisji Nadzoru Ubezpieczeń i Funduszy Emerytalnych")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("")]
        KOMISJI_NADZORU_UBEZPIECZEN_I_FUNDUSZY_EMERYTALNYCH = 229,
        /// <summary>
        /// Description and GenetiveName hold the same text here, as they do for
        /// ZAKLADU_UBEZPIECZEN_SPOLECZNYCH, both UE series entries,
        /// KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO, MONITOR_POLSKI and DZIENNIK_USTAW. For these
        /// members the two attributes give no distinct forms.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_UMI")]
        [System.ComponentModel.Description("Urzędu Mieszkalnictwa i Rozwoju Miast")]
        [CommonShared.Attributes.GenetiveName("Urzędu Mieszkalnictwa i Rozwoju Miast")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("")]
        URZEDU_MIESZKALNICTWA_I_ROZWOJU_MIAST = 230,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_ZUS")]
        [System.ComponentModel.Description("Zakładu Ubezpieczeń Społecznych")]
        [CommonShared.Attributes.GenetiveName("Zakładu Ubezpieczeń Społecznych")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("")]
        ZAKLADU_UBEZPIECZEN_SPOLECZNYCH = 231,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUUE_L")]
        [System.ComponentModel.Description("WE i Dziennik Urzędowy UE seria L")]
        [CommonShared.Attributes.GenetiveName("WE i Dziennik Urzędowy UE seria L")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("")]
        DZIENNIK_URZEDOWY_UE_SERIA_L = 232,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUUE_C")]
        [System.ComponentModel.Description("WE i Dziennik Urzędowy UE seria C.")]
        [CommonShared.Attributes.GenetiveName("WE i Dziennik Urzędowy UE seria C.")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("")]
        DZIENNIK_URZEDOWY_UE_SERIA_C = 233,
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DU_KRUS")]
        [System.ComponentModel.Description("Kasy Rolniczego Ubezpieczenia Społecznego")]
        [CommonShared.Attributes.GenetiveName("Kasy Rolniczego Ubezpieczenia Społecznego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [PublishAddress("http://www.e-dziennik.krus.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5260013054")]
        KASY_ROLNICZEGO_UBEZPIECZENIA_SPOLECZNEGO = 234,
        /// <summary>
        /// This is one of three members without a JournalType attribute, along with DZIENNIK_USTAW
        /// and URZEDU_REJESTRACJI_PRODUKTOW_LECZNICZYCH, so these three fall under neither journal
        /// type. Its pattern has the form MP/{0}/{1}, with no # segment, unlike the journal-portal
        /// patterns above.
        /// </summary>
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [System.ComponentModel.Description("Monitor Polski")]
        [CommonShared.Attributes.GenetiveName("Monitor Polski")]
        [Symbol("MONIOR_POLSKI")]
        [PublishAddress("http://monitorpolski.gov.pl/")]
        [PublishAddressParams("MP/{0}/{1}")]
        [JournalName("M. P.")]
        MONITOR_POLSKI = 235,
        /// <summary>
        /// Category has a trailing space after Dz. U. while JournalName does not, so the two
        /// strings differ even though they read alike. The address pattern here is DU/{0}/{1}.
        /// </summary>
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [System.ComponentModel.Description("Dziennik Ustaw")]
        [CommonShared.Attributes.GenetiveName("Dziennik Ustaw")]
        [Symbol("DZIENNIK_USTAW")]
        [PublishAddress("http://dziennikustaw.gov.pl/")]
        [PublishAddressParams("DU/{0}/{1}")]
        [System.ComponentModel.Category("Dz. U. ")]
        [JournalName("Dz. U.")]
        DZIENNIK_USTAW = 236,
        /// <summary>
        /// Shares Category and JournalName with DZIENNIK_USTAW, so neither attribute distinguishes
        /// the two; Symbol, Description and TaxNumber do.
        /// </summary>
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [System.ComponentModel.Description("Urzęd Rejestracji Produktów Leczniczych, Wyrobów Medycznych I Produktów Biobójczych")]
        [CommonShared.Attributes.GenetiveName("Urzędu Rejestracji Produktów Leczniczych , Wyrobów Medycznych I Produktów Biobójczych")]
        [Symbol("DU_RPL")]
        [PublishAddress("http://dziennik.urpl.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [System.ComponentModel.Category("Dz. U. ")]
        [JournalName("Dz. U.")]
        [TaxNumber("5213214182")]
        URZEDU_REJESTRACJI_PRODUKTOW_LECZNICZYCH = 237,
        /// <summary>
        /// This is the second member sharing the tax number noted at MINISTRA_SPRAW_WEWNETRZNYCH.
        /// Unlike that member, it has a PublishAddress host and an address pattern.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MELBEREL")]
        [System.ComponentModel.Description("Minister Spraw Wewnętrznych i Administracji")]
        [CommonShared.Attributes.GenetiveName("Ministra Spraw Wewnętrznych i Administracji")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Spraw Wewnętrznych i Administracji")]
        [PublishAddress("http://e-dziennik.msw.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5210526030")]
        MINISTRA_SPRAW_WEWNETRZNYCH_I_ADMINISTRACJI = 238,
        /// <summary>
        /// Also carries that shared tax number; among the three entries, Symbol and the numeric
        /// value are what differ.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MC")]
        [System.ComponentModel.Description("Minister Cyfryzacji")]
        [CommonShared.Attributes.GenetiveName("Ministra Cyfryzacji")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Cyfryzacji")]
        [PublishAddress("http://e-dziennik.mc.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        [TaxNumber("5210526030")]
        MINISTRA_CYFRYZACJI = 239,
        /// <summary>
        /// Numbered 240 inside the 200 range, yet typed DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH
        /// rather than RESORTOWY_DZIENNIK_URZEDOWY like most of its neighbours.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_KNF")]
        [CommonShared.Attributes.GenetiveName("Komisji Nadzoru Finansowego")]
        [System.ComponentModel.Description("Komisja Nadzoru Finansowego")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Komisji nadzoru finansowego")]
        [PublishAddress("http://dziennikurzedowy.knf.gov.pl/")]
        [PublishAddressParams("#/legalact/{0}/{1}/")]
        KOMISJA_NADZORU_FINANSOWEGO = 240,
        /// <summary>
        /// SymbolEli repeats the Symbol text here and on the two members after it, whereas the
        /// province entries have two different codes. There is no PublishAddressParams.
        /// </summary>
        [JournalType(OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY)]
        [Symbol("DUM_MSPORT")]
        [SymbolEli("DUM_MSPORT")]
        [System.ComponentModel.Description("Minister Sportu")]
        [CommonShared.Attributes.GenetiveName("Ministra Sportu")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Min. Sportu")]
        [PublishAddress("http://edziennik.msport.gov.pl/")]
        MINISTRA_SPORTU = 241,
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_NDAP")]
        [SymbolEli("DU_NDAP")]
        [System.ComponentModel.Description("Naczelna Dyrekcja Archiwów Państwowych")]
        [CommonShared.Attributes.GenetiveName("Naczelnej Dyrekcji Archiwów Państwowych")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Naczelnej Dyrekcji Archiwów Państwowych")]
        [PublishAddress("https://www.archiwa.gov.pl/")]
        NACZELNA_DYREKCJA_ARCHIWOW_PANSTWOWYCH = 242,
        /// <summary>
        /// Highest value, 243. A member appended after it without an explicit number would get 244
        /// under the C# rule of previous value plus one.
        /// </summary>
        [JournalType(OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH)]
        [Symbol("DU_GDDKIA")]
        [SymbolEli("DU_GDDKIA")]
        [System.ComponentModel.Description("Generalna Dyrekcja Dróg Krajowych i Autostrad")]
        [CommonShared.Attributes.GenetiveName("Generalnej Dyrekcji Dróg Krajowych i Autostrad")]
        [Voivodeship(Voivodeship.MAZOWIECKIE)]
        [JournalName("Dz. Urz. Generalnej Dyrekcji Dróg Krajowych i Autostrad")]
        [PublishAddress("https://www.gov.pl/web/gddkia")]
        GENERALNA_DYREKCJA_DROG_KRAJOWYCH_I_AUTOSTRAD = 243,
    }
}
