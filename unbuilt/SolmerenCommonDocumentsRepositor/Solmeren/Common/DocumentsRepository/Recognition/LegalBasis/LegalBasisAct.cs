using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommonShared.Enumerations;
using Solmeren.Common.DocumentsRepository.Recognition.Regulations;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    /// <summary>
    /// Reprezentuje część podstawy prawnej wskazująca akt prawny (ustawa, rozporządzenie, uchwała itp.).
    /// </summary>
    public class LegalBasisAct : LegalBasisBase, ILegalBasisAct
    {
        public void Dispose() { }

        /// <summary>
        /// Określa czy referencja jest wewnętrzna.
        /// </summary>
        public bool IsInternal { get; set; }

        /// <summary>
        /// Zawiera skorygowany aktualny tekst z dokumentu.
        /// </summary>
        public string OrginalString { get; set; }
        /// <summary>
        /// Zawiera oryginalny tekst z dokumentu.
        /// </summary>
        public string OrginalText { get; private set; }
        /// <summary>
        /// Tytuł aktu prawnego.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Tytuł używany w ujednoliceniu aktu prawnego.
        /// </summary>
        public string CalledTitle { get; set; }
        /// <summary>
        /// Skrócony tytuł aktu prawnego.
        /// </summary>
        public string ShortTitle { get; set; }

        /// <summary>
        /// Skrócony tytuł BELTETO aktu prawnego.
        /// </summary>
        public string BeltetoShortTitle { get; set; }
        /// <summary>
        /// Typ aktu prawnego.
        /// </summary>
        public LegalActType Type { get; set; }
        /// <summary>
        /// Lista jednostek aktu prawnego.
        /// </summary>
        public List<ILegalBasisActUnit> Units { get; set; }
        /// <summary>
        /// Dziennik, w którym opublikowany jest amt prawny.
        /// </summary>
        public LegalBasisJournalReference Journal { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether derogation.
        /// </summary>
        public bool Derogation { get; set; }
        /// <summary>
        /// Określa czy akt prawny jest wcześniejszy od tego przywołany w języku naturalnym.
        /// </summary>
        public bool PrevLegalBasisAct { get; set; }
        /// <summary>
        /// Id najbliższego elementu XML nadrzędnego dla elementu, który jest powiązany z tą instancją.
        /// </summary>
        public string ParentXmlElementId { get; set; }
        /// <summary>
        /// Zawiera znak/ciąg znaków umieszcznany przed pozycjami przy uzupełnieniu podstawy prawnej 
        /// </summary>
        public string ValuePrefix { get; set; }
        /// <summary>
        /// Zawiera znak/ciag znakow umieszcznany po pozycjach przy uzupełnieniu podstawy prawnej. Domyślnie ] 
        /// </summary>
        public string ValuePostfix { get; set; }
        /// <summary>
        /// Obiekt powiązany, co do zakresu tego samego dokumentu XML.
        /// </summary>
        public object Object { get; set; }
        /// <summary>
        /// Gets or sets the BELTETO info.
        /// </summary>
        /// <value>The BELTETO info.</value>
        public ISIPLegalActInfo BELTETOInfo { get; set; }
        /// <summary>
        /// Gets or sets the founded BELTETO infos.
        /// </summary>
        /// <value>The founded BELTETO infos.</value>
        public List<ISIPLegalActInfo> FoundedBELTETOInfos { get; set; }
        /// <summary>
        /// Gets or sets the legal basis information.
        /// </summary>
        /// <value>The legal basis information.</value>
        public LegalBasisInfo LegalBasisInfo { get; set; }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="LegalBasisAct"/> prywatną instancją bez parametrów.
        /// </summary>
        private LegalBasisAct()
        {
            Type = LegalActType.Undefined;
            OrginalString = string.Empty;
            OrginalText = string.Empty;
            Title = string.Empty;
            Units = new List<ILegalBasisActUnit>();
            ValuePrefix = "[";
            ValuePostfix = "]";
            FoundedBELTETOInfos = new List<ISIPLegalActInfo>();
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="LegalBasisAct"/>.
        /// </summary>
        /// <param name="orginalText">Oryginalny tekst część podstawy prawnej pobrany z dokumentu.</param>
        public LegalBasisAct(string orginalText)
            : this()
        {
            OrginalText = orginalText;
            OrginalString = orginalText;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="LegalBasisAct"/>.
        /// </summary>
        /// <param name="type">Typ część podstawy prawnej, która wskazuje akt prawny.</param>
        /// <param name="orginalText">Oryginalny tekst część podstawy prawnej pobrany z dokumentu.</param>
        public LegalBasisAct(LegalActType type, string orginalText)
            : this(orginalText)
        {
            Type = type;
        }

        /// <summary>
        /// Zastępuje poprzednią listę jednostek redakcyjnych aktu prawnego podanej.
        /// </summary>
        /// <param name="units">Podana lista jednostek redakcyjnych aktu prawnego.</param>
        public void ReplaceUnits(List<ILegalBasisActUnit> units)
        {
            if (units != null)
            {
                Units = units;
            }
        }

        /// <summary>
        /// Zwraca reprezentację tekstową obiektu.
        /// </summary>
        /// <returns>Reprezentacja tekstowa obiektu.</returns>
        public override string ToString()
        {
            // Units are rendered first and the act part is appended to them, so the citation reads
            // "art. [5] ust. [2] ustawy z dnia ...", with the units in the genitive construction
            // before the act name.
            string s = GetUnitsString();
            s = GetBaseString(s);
            return s;
        }

        /// <summary>
        /// Wylicza tekstową reprezentację jednostek podstawy prawnej.
        /// </summary>
        /// <returns>Tekstowa reprezentację jednostek podstawy prawnej.</returns>
        public string GetUnitsString()
        {
            return GetUnitsString(Units);
        }

        /// <summary>
        /// Wylicza tekstową reprezentację podanych jednostek podstawy prawnej.
        /// </summary>
        /// <param name="Units">Podana lista jednostek podstawy prawnej.</param>
        /// <returns>Tekstowa reprezentację podanych jednostek podstawy prawnej.</returns>
        public string GetUnitsString(List<ILegalBasisActUnit> Units)
        {
            string s = string.Empty;
            // Units are joined with " i"; each unit string starts with its own space, so two
            // articles give " art. [1] i art. [2]".
            foreach (ILegalBasisActUnit unit in Units)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    s = s + " i";
                }

                s = s + GetUnitString(unit);
            }

            // The result always ends with a space so the act type from GetBaseString can be
            // appended directly; with no units the result is a single space.
            if (!s.EndsWith(" "))
            {
                s = s + " ";
            }

            return s;
        }

        /// <summary>
        /// Wylicza tekstową reprezentację podanej jednostki podstawy prawnej.
        /// <param name="unit">Podana jednostka podstawy prawnej.</param> 
        /// <returns>Tekstowa reprezentację podanej jednostki podstawy prawnej.</returns>
        /// </summary>
        public string GetUnitString(ILegalBasisActUnit unit)
        {
            string s = string.Empty;
            // ValuePrefix and ValuePostfix default to "[" and "]", so value "5" renders as "[5]";
            // ValuePrim always uses literal brackets, whatever the prefix settings are.
            string val = ValuePrefix + GetValue(unit.Value) + ValuePostfix;
            string valPrim = string.IsNullOrEmpty(unit.ValuePrim) ? "" : "[" + GetValue(unit.ValuePrim) + "]";
            val = val + valPrim;
            // Point renders as "pkt" and Letter as "lit.". Undefined or other types add no label,
            // only nested units.
            switch (unit.Type)
            {
                case LegalActUnitType.Article:
                    s = s + " art. " + val;
                    break;
                case LegalActUnitType.Paragraph:
                    s = s + " § " + val;
                    break;
                case LegalActUnitType.Item:
                    s = s + " ust. " + val;
                    break;
                case LegalActUnitType.Point:
                    s = s + " pkt " + val;
                    break;
                case LegalActUnitType.Letter:
                    s = s + " lit. " + val;
                    break;
                case LegalActUnitType.Dash:
                    s = s + " tir. " + val;
                    break;
                default:
                    break;
            }

            // Nested units recurse through GetUnitsString, which never returns empty, so this
            // branch always runs and adds at least a space after the parent unit.
            string subUnits = GetUnitsString(unit.Units);
            if (!string.IsNullOrEmpty(subUnits))
            {
                s = s + " " + subUnits;
            }

            return s;
        }

        /// <summary>
        /// Wylicza tekstową reprezentację dziennika, tytułu i skróconego tytułu aktu prawnego .
        /// </summary>
        /// <param name="s">Ciąg znaków jednostek podstawy prawnej</param>
        /// <returns>Tekstowa reprezentacja dziennika, tytułu i skróconego tytułu aktu prawnego.</returns>
        public string GetBaseString(string s)
        {
            // Each act type word carries its own trailing space; an Undefined type adds no word at
            // all.
            switch (Type)
            {
                case LegalActType.Act:
                    s += "ustawy ";
                    break;

                case LegalActType.Regulation:
                    s += "rozporządzenia ";
                    break;

                case LegalActType.Resolution:
                    s += "uchwały ";
                    break;

                case LegalActType.Directive:
                    s += "zarządzenia ";
                    break;

                case LegalActType.Constitution:
                    s += "konstytucji ";
                    break;
            }

            // DateTime.MinValue marks an unset document date, so no "z dnia" phrase is written for
            // it.
            if (Journal != null && Journal.DocumentDate != DateTime.MinValue)
            {
                s += GetDateName(Journal.DocumentDate, "z\u00A0dnia");
                s += " ";
            }

            // ShortTitle takes precedence over Title whenever it is non-empty.
            if (string.IsNullOrEmpty(ShortTitle))
            {
                s = s + Title;
            }
            else
            {
                s = s + ShortTitle;
            }

            if (Journal != null)
            {
                s = s + " (";
                if (Journal.IsTj)
                {
                    s = s + "t.j.\u00A0";
                }

                // Any journal type other than DzU is printed as "M.P.".
                s = s + (Journal.Type == JournalType.DzU ? "Dz.\u00A0U." : "M.P.");
                s = s + " z\u00A0" + Journal.Year + "\u00A0r. ";
                if (Journal.UseNumber)
                {
                    s = s + "Nr " + Journal.Number + ", ";
                }

                s = s + "poz. " + Journal.Position;
                //Dodawanie zmian
                if (Journal.Changes.Count() > 0)
                {
                    int startYear = Journal.Year;
                    bool isStart = true;
                    // Amendments are sorted by year, number and position and reduced to distinct
                    // tuples, so duplicate references are printed only once, in publication order.
                    var refs = Journal.Changes.OrderBy(x => x.Year).ThenBy(y => y.Number).ThenBy(z => z.Position).Select(l => new { l.Year, l.UseNumber, l.Number, l.Position }).Distinct().ToList();
                    if (refs.Count > 0)
                    {
                        //ostatni dziennik
                        int lastYear = refs.Select(x => x.Year).Distinct().Last();

                        foreach (var r in refs)
                        {
                            // IndexOf works because the entries are distinct anonymous objects
                            // with value equality. nextRef is only set when the following entry
                            // has the same year; the last position of a year group is then joined
                            // with " i".
                            int indexOfRef = refs.IndexOf(r);
                            var nextRef = indexOfRef + 1 < refs.Count && refs[indexOfRef + 1].Year == r.Year ? refs[indexOfRef + 1] : null;
                            var isAnd = false;
                            // A new year heading is written only when the year changes from the
                            // previous entry. Entries from the main journal's own year continue
                            // its list without a heading.
                            if (r.Year != startYear)
                            {
                                if (isStart == false)
                                {
                                    if (lastYear == r.Year)
                                    {
                                        s = s + " oraz";
                                    }
                                    else
                                    {
                                        s = s + ", ";
                                    }
                                    isAnd = true;
                                }
                                else
                                {
                                    // The first amendment that starts a different year only needs
                                    // a comma, because the base "poz. N" precedes it.
                                    s = s + ",";
                                }

                                s = s + " z\u00A0" + r.Year + "\u00A0r. ";
                                isStart = true;
                            }

                            if (r.UseNumber)
                            {
                                if (nextRef == null)
                                {
                                    if (isAnd == false)
                                    {
                                        s = s + " i\u00A0";
                                    }
                                }
                                else
                                {
                                    if (isAnd == false)
                                    {
                                        s = s + ", ";
                                    }
                                }

                                s = s + "Nr\u00A0" + r.Number + ", ";
                                s = s + "poz.\u00A0" + r.Position;
                            }
                            else
                            {
                                if (isStart == false)
                                {
                                    if (nextRef == null)
                                    {
                                        s = s + " i\u00A0poz.\u00A0" + r.Position;
                                    }
                                    else
                                    {
                                        s = s + ", poz.\u00A0" + r.Position;
                                    }
                                }
                                else
                                {
                                    // The first entry after a year heading is written without a
                                    // comma. An entry in the main journal's own year follows the
                                    // base position, so it needs ", poz.".
                                    if (r.Year != Journal.Year)
                                    {
                                        s = s + "poz.\u00A0" + r.Position;
                                    }
                                    else
                                    {
                                        s = s + ", poz.\u00A0" + r.Position;
                                    }
                                }
                            }

                            startYear = r.Year;
                            isStart = false;
                        }
                    }
                }

                s = s + ")";
            }

            return s;
        }

        /// <summary>
        /// Zwraca tekstową reprezentacja daty.
        /// </summary>
        /// <param name="date">Data, którą chcemy przekonwertować na reprezentację tekstową</param>
        /// <param name="datePrefix">Prefix tekstu.</param>
        /// <returns>String tekstowa reprezentacja daty.</returns>
        private string GetDateName(DateTime date, string datePrefix) {
            // MonthGenitiveNames is indexed from zero, so the month is shifted by one; the name
            // depends on the thread's current culture.
            string month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            // Argument order places the prefix first: "{prefix} {day} {month} {year} r.".
            return string.Format("{3} {0} {1} {2} r.", new object[] { date.Day, month, date.Year, datePrefix });
        }
    }
}
