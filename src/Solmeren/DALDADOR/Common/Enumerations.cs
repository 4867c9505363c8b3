/*
 * Defines the enumerations shared by this namespace: kinds of organizational structure element,
 * council term types, site colour themes and a filter for legal acts by validity. None of them
 * holds logic. What each member means is carried by its attributes: DescriptionAttribute display
 * text, Accusative and Genitive strings, SortingIndex values, an IsFixed marker, and Children
 * lists that name other members of the same enum. TermType and Themes are also data contracts, so
 * a data-contract serializer writes and reads their EnumMember values, not the C# member names.
 * Most members have explicit numbers, so their integers do not shift when members are moved.
 */
namespace DALDADOR.Common
{
    using System.ComponentModel;

    using Solmeren.Common.Attributes;
    using CommonShared.Attributes;

    using OrganizationalStructureElementAttributes = DALDADOR.Common.Attributes;

    /// <summary>
    /// Members fall into two numeric ranges, 0 to 25 and 100 to 120, with nothing in between.
    /// IsFixed is set on every member below 100 except BoardMembers, and on none from 100 up.
    /// Office, at 0, has SortingIndex 999 and lists Board, Cell, Position and Counsel as Children.
    /// The Children lists form a graph with cycles: Cell lists itself, and Position lists Cell,
    /// which lists Position again. A walk that follows them must track visited members or stop at a
    /// depth, or it will not end.
    /// </summary>
    public enum OrganizationalStructureElementType
    {
        // Fixed Elements
        [Description("Urząd"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(999), Accusative("Urząd"), Genitive("Urzędu"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Board, OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position, OrganizationalStructureElementType.Counsel)]
        Office = 0,
        /// <summary>
        /// Management lists no Children. It shares SortingIndex 998 with Position, and Office
        /// shares 999 with Employee, so these indexes alone cannot order such pairs.
        /// </summary>
        [Description("Zarząd"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Zarząd"), Genitive("Zarządu"), SortingIndex(998)]
        Management = 1,
        /// <summary>
        /// Cells shares SortingIndex 0 with External and ParishTerm. It lists only Cell, and since
        /// Cell lists itself, cells can be named beneath cells to any depth in this attribute
        /// graph.
        /// </summary>
        [Description("Komórki organizacyjne"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(0), Accusative("Komórki organizacyjne"), Genitive("Komórek organizacyjnych"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Cell)]
        Cells = 2,
        /// <summary>
        /// Following Children from here: Counsel (3) names Council (103), which names Commissions
        /// (8), which names Commission (107), which names Councillor (110), which names nothing.
        /// Counsel and Council share the same display text, so only the numeric value tells them
        /// apart.
        /// </summary>
        [Description("Rada"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(997), Accusative("Radę"), Genitive("Rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Council)]
        Counsel = 3,
        /// <summary>
        /// Units names Unit (104), which in turn names Cell and Position, the same pair that
        /// Precinct and Parish list.
        /// </summary>
        [Description("Jednostki organizacyjne"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(2), Accusative("Jednostki organizacyjne"), Genitive("Jednostki organizacyjnej"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Unit)]
        Units = 4,
        /// <summary>
        /// External names Institutions (6) and Single (7), which in turn name Institution and
        /// Person respectively.
        /// </summary>
        [Description("Podmioty zewnętrzne"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(0), Accusative("Podmioty zewnętrzne"), Genitive("Podmiotu zewnętrznego"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Institutions, OrganizationalStructureElementType.Single)]
        External = 5,
        [Description("Instytucje"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Instytucje"), Genitive("Instytucji"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Institution)]
        Institutions = 6,
        /// <summary>
        /// Single has SortingIndex -1, lower than every other member except the three at -2.
        /// Person, which it names, is also named by ParishMayor, Mayor, BoardChairman,
        /// BoardViceChairman and Position.
        /// </summary>
        [Description("Użytkownicy"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Użytkowników"), Genitive("Użytkowników"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Person), SortingIndex(-1)]
        Single = 7,
        /// <summary>
        /// Commissions, Unions, CouncilBodies and Committee are each named by both Council (103)
        /// and BoardTerm (113), and every one of these four chains ends at Councillor.
        /// </summary>
        [Description("Komisje rady"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Komisję rady"), Genitive("Komisji rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Commission)]
        Commissions = 8,
        [Description("Kluby radnych"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Kluby radnych"), Genitive("Klubów radnych"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Union)]
        Unions = 9,
        [Description("Organy rady"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Organy rady"), Genitive("Organów rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.CouncilBody)]
        CouncilBodies = 10,
        [Description("Radni"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Radnych"), Genitive("Radnych"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor)]
        Committee = 11,
        /// <summary>
        /// PrecinctCouncil and ParishCouncil each name one term member, PrecinctTerm and
        /// ParishTerm. Both terms list the same Children: Councillor, ParishMayor and Position.
        /// This makes ParishMayor (16), a fixed member, reachable from both the precinct and the
        /// parish branch.
        /// </summary>
        [Description("Rada dzielnicy"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Radę dzielnicy"), Genitive("Rady dzielnicy"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.PrecinctTerm)]
        PrecinctCouncil = 12,
        [Description("Rada sołectwa"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Radę sołectwa"), Genitive("Rady sołectwa"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.ParishTerm)]
        ParishCouncil = 13,
        [Description("Dzielnice"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Dzielnice"), Genitive("Dzielnic"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Precinct), SortingIndex(4)]
        Precincts = 14,
        [Description("Sołectwa"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Sołectwa"), Genitive("Sołectw"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Parish), SortingIndex(3)]
        Parishes = 15,
        [Description("Wójt"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Wójta"), Genitive("Wójta"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Person)]
        ParishMayor = 16,
        [Description("Burmistrz"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Burmistrza"), Genitive("Burmistrza"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Person)]
        Mayor = 17,
        /// <summary>
        /// BoardMembers is the one member below 100 without IsFixed, and it has no SortingIndex.
        /// Its only Children entry is Position.
        /// </summary>
        [Description("Członkowie zarządu"), Accusative("Członków zarządu"), Genitive("Członków zarządu"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Position)]
        BoardMembers = 18,
        [Description("Przewodniczący zarządu"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Przewodniczącego zarządu"), Genitive("Przewodniczącego zarządu"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Person)]
        BoardChairman = 19,
        [Description("Wiceprzewodniczący zarządu"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Wiceprzewodniczącego zarządu"), Genitive("Wiceprzewodniczącego zarządu"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Person)]
        BoardViceChairman = 20,
        [Description("Organizacje pozarządowe"), OrganizationalStructureElementAttributes.IsFixed, Accusative("Organizację pozarządową"), Genitive("Organizacji pozarządowej"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.NonGovernmentalInstitution)]
        NonGovernmentalInstitutions = 21,
        /// <summary>
        /// ExternalUsers, CouncilChairman and CouncilViceChairman share SortingIndex -2, the lowest
        /// in the enum. ExternalUsers names ExternalUser (119), which names nothing.
        /// </summary>
        [Description("Użytkownicy zewnętrzni"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(-2), Accusative("Użytkowników zewnętrznych"), Genitive("Użytkowników zewnętrznych"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.ExternalUser)]
        ExternalUsers = 22,
        /// <summary>
        /// CouncilChairman and CouncilViceChairman name Councillor. So do Committee, Commission,
        /// Union, CouncilBody, PrecinctTerm and ParishTerm.
        /// </summary>
        [Description("Przewodniczący rady"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(-2), Accusative("Przewodniczącego rady"), Genitive("Przewodniczącego rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor)]
        CouncilChairman = 23,
        [Description("Wiceprzewodniczący rady"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(-2), Accusative("Wiceprzewodniczącego rady"), Genitive("Wiceprzewodniczącego rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor)]
        CouncilViceChairman = 24,
        /// <summary>
        /// Administrators has the highest SortingIndex, 1000. Unlike every other fixed member, it
        /// carries no Accusative or Genitive strings and no Children.
        /// </summary>
        [Description("Administratorzy"), OrganizationalStructureElementAttributes.IsFixed, SortingIndex(1000)]
        Administrators = 25,
        
        //// Unfixed elements
        [Description("Komórka organizacyjna"), Accusative("Komórkę organizacyjną"), Genitive("Komórki organizacyjnej"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position), SortingIndex(3)]
        Cell = 100, // not fixed
        /// <summary>
        /// Position names itself and Cell, and Cell names Position, so the two can alternate to any
        /// depth. Position is also the only member that names Employee (117).
        /// </summary>
        [Description("Stanowisko"), Accusative("Stanowisko"), Genitive("Stanowiska"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Person, OrganizationalStructureElementType.Position, OrganizationalStructureElementType.Employee), SortingIndex(998)]
        Position = 101,
        /// <summary>
        /// Person carries no Children, so it ends every branch that reaches it.
        /// </summary>
        [Description("Osoba"), Accusative("Osobę"), Genitive("Osoby")]
        Person = 102,
        /// <summary>
        /// Council sits in the unfixed range yet names four fixed grouping members, so fixed and
        /// unfixed members alternate along the council branch.
        /// </summary>
        [Description("Rada"), Accusative("Radę"), Genitive("Rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Commissions, OrganizationalStructureElementType.Unions, OrganizationalStructureElementType.CouncilBodies, OrganizationalStructureElementType.Committee)]
        Council = 103, // not fixed
        [Description("Jednostka organizacyjna"), Accusative("Jednostkę organizacyjną"), Genitive("Jednostki organizacyjnej"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position)]
        Unit = 104, // not fixed
        [Description("Instytucja zewnętrzna"), Accusative("Instytucję zewnętrzną"), Genitive("Instytucji zewnętrznej"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Board, OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position)]
        Institution = 105, // not fixed
        [Description("Zarząd"), Accusative("Zarząd"), Genitive("Zarządu")]
        Board = 106,
        [Description("Komisja rady"), Accusative("Komisję rady"), Genitive("Komisji rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor)]
        Commission = 107,
        [Description("Klub radnych"), Accusative("Klub radnych"), Genitive("Klubu radnych"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor)]
        Union = 108,
        [Description("Organ rady"), Accusative("Organ rady"), Genitive("Organu rady"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor)]
        CouncilBody = 109,
        [Description("Radny"), Accusative("Radnego"), Genitive("Radnego")]
        Councillor = 110,
        [Description("Dzielnica"), Accusative("Dzielnicę"), Genitive("Dzielnicy"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position)]
        Precinct = 111,
        [Description("Sołectwo"), Accusative("Sołectwo"), Genitive("Sołectwa"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position)]
        Parish = 112,
        /// <summary>
        /// BoardTerm, PrecinctTerm and ParishTerm share the same display text and case strings, so
        /// text alone cannot tell them apart. No member names BoardTerm in its Children, and its
        /// own list matches Council's exactly.
        /// </summary>
        [Description("Kadencja"), Accusative("Kadencję"), Genitive("Kadencji"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Commissions, OrganizationalStructureElementType.Unions, OrganizationalStructureElementType.CouncilBodies, OrganizationalStructureElementType.Committee)]
        BoardTerm = 113,
        [Description("Kadencja"), Accusative("Kadencję"), Genitive("Kadencji"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor, OrganizationalStructureElementType.ParishMayor, OrganizationalStructureElementType.Position)]
        PrecinctTerm = 114,
        [Description("Kadencja"), Accusative("Kadencję"), Genitive("Kadencji"), SortingIndex(0), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Councillor, OrganizationalStructureElementType.ParishMayor, OrganizationalStructureElementType.Position)]
        ParishTerm = 115,
        [Description("Organizacja pozarządowa"), Accusative("Organizacja pozarządowa"), Genitive("Organizacji pozarządowej"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Board, OrganizationalStructureElementType.Cell, OrganizationalStructureElementType.Position)]
        NonGovernmentalInstitution = 116,
        [Description("Pracownik"), Accusative("Pracownika"), Genitive("Pracownika"), SortingIndex(999)]
        Employee = 117,
        /// <summary>
        /// No member lists Jst, and Jst is the only member listing GroupingElement (120).
        /// GroupingElement in turn names Institution, so Institution is reachable both through
        /// Institutions and through this chain.
        /// </summary>
        [Description("JST"), Accusative("JST"), Genitive("JST"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.GroupingElement)]
        Jst = 118,
        [Description("Użytkownik zewnętrzny"), Accusative("Użytkownika zewnętrznego"), Genitive("Użytkownika zewnętrznego")]
        ExternalUser = 119,
        /// <summary>
        /// GroupingElement has a Description but no Accusative or Genitive strings.
        /// </summary>
        [Description("Element grupujący"), OrganizationalStructureElementAttributes.Children(OrganizationalStructureElementType.Institution)]
        GroupingElement = 120,
    }

    #region [ CouncilEnumerations ]

    #region [ CouncilDtoEnumerations ]

    #region [ TermType ]

    /// <summary>
    /// The DataContract Name and Namespace set the contract identity that a data-contract
    /// serializer uses. Changing either means the type no longer matches data or peers built on the
    /// earlier contract.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.cyvera.pl/daldador/2012/09/18/", Name = "TermType")]
    public enum TermType
    {
        /// <summary>
        /// Because EnumMember Value is set, renaming the C# member leaves the serialized name
        /// unchanged, while changing Value changes it. Under data-contract serialization, a member
        /// added without EnumMember cannot be serialized.
        /// </summary>
        [Description("Sesja rady"), System.Runtime.Serialization.EnumMember(Value = "CouncilSession")]
        CouncilSession = 0,
        [Description("Posiedzenie zarządu"), System.Runtime.Serialization.EnumMember(Value = "BoardSession")]
        BoardSession = 1,
        [Description("Sesja sejmiku"), System.Runtime.Serialization.EnumMember(Value = "DietSession")]
        DietSession = 2
    }

    #endregion

    #endregion

    #region [ CouncilOperationsEnumerations ]

    #region [ Themes ]

    /// <summary>
    /// Each theme pairs an ElementName string with display text and an EnumMember wire name, and
    /// here the wire name always equals the member name.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.cyvera.pl/daldador/2012/09/18/", Name = "Themes")]
    public enum Themes
    {
        [ElementName("sollalor-site"), Description("Pomarańczowy"), System.Runtime.Serialization.EnumMember(Value = "Orange")]
        Orange = 0,
        [ElementName("sollalor-site-apple"), Description("Szary"), System.Runtime.Serialization.EnumMember(Value = "Apple")]
        Apple = 1,
        /// <summary>
        /// Black2 (2) and Black (6) are separate members with different numbers, ElementNames and
        /// wire names, so matching on one never matches the other.
        /// </summary>
        [ElementName("sollalor-site-apple2"), Description("Czarny 2"), System.Runtime.Serialization.EnumMember(Value = "Black2")]
        Black2 = 2,
        [ElementName("sollalor-site-blue"), Description("Błękit"), System.Runtime.Serialization.EnumMember(Value = "Blue")]
        Blue = 3,
        [ElementName("sollalor-site-brown"), Description("Brązowy"), System.Runtime.Serialization.EnumMember(Value = "Brown")]
        Brown = 4,
        [ElementName("sollalor-site-burgund"), Description("Bordowy"), System.Runtime.Serialization.EnumMember(Value = "Burgund")]
        Burgund = 5,
        [ElementName("sollalor-site-funeral"), Description("Czarny"), System.Runtime.Serialization.EnumMember(Value = "Black")]
        Black = 6,
        [ElementName("sollalor-site-gold"), Description("Złoty"), System.Runtime.Serialization.EnumMember(Value = "Gold")]
        Gold = 7,
        [ElementName("sollalor-site-green"), Description("Zieleń"), System.Runtime.Serialization.EnumMember(Value = "Green")]
        Green = 8,
        [ElementName("sollalor-site-greenlight"), Description("Jasno zielony"), System.Runtime.Serialization.EnumMember(Value = "LightGreen")]
        LightGreen = 9,
        [ElementName("sollalor-site-pink"), Description("Różowy"), System.Runtime.Serialization.EnumMember(Value = "Pink")]
        Pink = 10,
        [ElementName("sollalor-site-prus"), Description("Morski"), System.Runtime.Serialization.EnumMember(Value = "Prus")]
        Prus = 11,
        [ElementName("sollalor-site-violet"), Description("Fiolet"), System.Runtime.Serialization.EnumMember(Value = "Voilet")]
        Voilet = 12,
        [ElementName("sollalor-site-yellow"), Description("Żółty"), System.Runtime.Serialization.EnumMember(Value = "Yellow")]
        Yellow = 13
    }

    #endregion

    #endregion

    #endregion

    #region [ LegalActsEnumerations ]

    /// <summary>
    /// Members have no explicit numbers, so they take 0 to 3 in declaration order: All is 0,
    /// Archive 1, Repealed 2, InForce 3. Inserting a member anywhere but the end shifts the values
    /// after it, and default(ValidityFilter) is All. Unlike TermType and Themes, this enum has no
    /// data-contract attributes.
    /// </summary>
    public enum ValidityFilter
    {
        [Description("Wszystkie")]
        All,

        [Description("Archiwalne")]
        Archive,

        [Description("Uchylone")]
        Repealed,

        /// <summary>
        /// InForce is 3 only because it is declared fourth.
        /// </summary>
        [Description("Obowiązujące")]
        InForce
    }

    #endregion
}
