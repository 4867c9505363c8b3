/*
 * Holds one recognized legal-basis reference (a tree of units plus an act type, titles and journal
 * data) and renders it back as text. ToString first builds the unit chain with GetUnitsString,
 * which recurses through GetUnitString into each unit's child Units. GetBaseString then appends
 * the act-type word, the document date, the title and a parenthesized journal entry with its list
 * of amendments. ValuePrefix and ValuePostfix, set in the private constructor, wrap every unit
 * value during rendering. The public constructors chain down to the private one, so defaults are
 * set first and the caller's text and type are applied after.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

#endregion

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
    /// <summary>
    ///     LegalBasisAct is for holding extracted legal basis action.
    /// </summary>
    public class LegalBasisAct : LegalBasisBase, ILegalBasisAct
    {
        #region Implementation of IDisposable

        /// <summary>
        /// The body is empty; this class holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Every public constructor runs this first. Type starts as the value -1, and GetBaseString
        /// adds an act-type word only for its five listed types.
        /// </summary>
        private LegalBasisAct()
        {
            Type = ((LegalActType) (-1));
            OrginalString = string.Empty;
            OrginalText = string.Empty;
            Title = string.Empty;
            Units = new List<ILegalBasisActUnit>();
            ValuePrefix = "[";
            ValuePostfix = "]";
            // Each act gets its own identifier, made from a freshly generated Guid and
            // lower-cased.
            RecognitionIdentifier = Guid.NewGuid().AsString().ToLower();
        }

        public LegalBasisAct(string orginalText)
            : this()
        {
            // Both OrginalText and OrginalString receive the same text here. OrginalString can
            // later be overwritten for a single split expression, while OrginalText changes only
            // through SetOriginalText because its setter is private.
            SetOriginalText(orginalText);
        }

        public LegalBasisAct(LegalActType type, string orginalText) : this(orginalText)
        {
            // This runs after the chained constructors, so it replaces the -1 default.
            Type = type;
        }

        #endregion

        #region Properties

        public bool IsInternal { get; set; }

        /// <summary>
        ///     OriginalString ustawiane dla poszczegolnych podstaw prawnych, gdy OriginalText jest rozbity na kilka okreslen np: art. 25 ust. 3a pkt 2
        /// </summary>
        public string OrginalString { get; set; }

        /// <summary>
        ///     OriginalText zawiera całe wyrażenie podstawy prawnej np ustawy, zarządzenie, nazwa ustawy itd, tutaj b. wazne jakiego typu jest ustawianane
        ///     Bedzie do tego osobna metoda, dodatkowo jest to pole ReadOnly, wiec nie mozna podmienic
        /// </summary>
        public string OrginalText { get; private set; }

        /// <summary>
        ///     Full Title of legal basis act, is it -> "Ustawa z dnia... o daktach i b. waznych lekach"
        /// </summary>
        public string Title { get; set; }

        public string CalledTitle { get; set; }

        /// <summary>
        ///     Short Title of legal basis act, is it -> "o daktach i b. waznych lekach"
        /// </summary>
        public string ShortTitle { get; set; }

        /// <summary>
        ///     Short Title of legal basis act, is it from BELTETO -> "o daktach i b. waznych lekach"
        /// </summary>
        public string BeltetoShortTitle { get; set; }

        public LegalActType Type { get; set; }

        /// <summary>
        ///     List of units w czym zawarte są poszczegolne wartości jak artyukły paragrafy itd.
        /// </summary>
        public List<ILegalBasisActUnit> Units { get; set; }

        ///<summary>
        /// Journal object containing all journal informations about this legal act.
        ///</summary>
        public LegalBasisJournalReference Journal { get; set; }

        public bool Derogation { get; set; }

        public bool PrevLegalBasisAct { get; set; }

        public string ParentXmlElementId { get; set; }

        /// <summary>
        /// ValuePrefix and ValuePostfix wrap each unit's Value in GetUnitString. They default to
        /// square brackets, and changing them changes the rendered form of every unit value.
        /// </summary>
        public string ValuePrefix { get; set; }

        public string ValuePostfix { get; set; }

        public object Object { get; set; }

        public LegalBasisInfo LegalBasisInfo { get; set; }

        //do znakowania
        public bool IsChangingLegalAct { get; set; }

        public LegalBasisRelationKind LegalBasisRelationKind { get; set; }

        public string RecognitionIdentifier { get; set; }

        public string RecognizedJournalString { get; set; }

        public string RecognizedRegulationsString { get; set; }

        #endregion

        /// <summary>
        /// A null argument is ignored and the current list is kept. Otherwise the given list object
        /// itself becomes Units, so later changes the caller makes to it show up here.
        /// </summary>
        public void ReplaceUnits(List<ILegalBasisActUnit> units)
        {
            if (units != null)
            {
                Units = units;
            }
        }

        /// <summary>
        /// Units come first and the act description second, e.g. " art. [v] ustawy z dnia ... title
        /// (Dz. U. ...)", where v is what GetValue returns. The text starts with the space that
        /// each unit label carries; with no units it starts with the single space GetUnitsString
        /// returns.
        /// </summary>
        public override string ToString()
        {
            var result = GetUnitsString();

            result = GetBaseString(result);


            return result;
        }

        public string GetUnitsString()
        {
            return GetUnitsString(Units);
        }

        /// <summary>
        /// Joins the rendered units with " i". Because each unit string begins with a space, two
        /// articles give " art. [x] i art. [y]". A trailing space is forced so that the type word
        /// appended by GetBaseString stays separated, and an empty list yields a single space. The
        /// parameter shadows the Units property, so the recursive calls from GetUnitString render a
        /// child list rather than this act's top level.
        /// </summary>
        public string GetUnitsString(List<ILegalBasisActUnit> Units)
        {
            var result = string.Empty;

            foreach (var unit in Units)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += " i";
                }

                result += GetUnitString(unit);
            }


            if (!result.EndsWith(" "))
            {
                result += " ";
            }

            return result;
        }

        /// <summary>
        /// Renders one unit as a label plus its bracketed value, then its children. For an Article
        /// with Value "25" and ValuePrim "3", this gives " art. [GetValue(25)][GetValue(3)]".
        /// </summary>
        public string GetUnitString(ILegalBasisActUnit unit)
        {
            string result = string.Empty;
            var value = this.ValuePrefix + this.GetValue(unit.Value) + this.ValuePostfix;
            // The prim part is wrapped in literal brackets, independent of ValuePrefix and
            // ValuePostfix.
            var valuePrim = !string.IsNullOrEmpty(unit.ValuePrim) ? "[" + this.GetValue(unit.ValuePrim) + "]" : "";
            value += valuePrim;

            // For a type outside these six cases, nothing is written for the unit itself, so its
            // value is dropped and only its children are rendered.
            switch (unit.Type)
            {
                case LegalActUnitType.Article:
                    result += (" art. " + value);
                    break;
                case LegalActUnitType.Paragraph:
                    result += (" § " + value);
                    break;
                case LegalActUnitType.SubParagraph:
                    result += (" ust. " + value);
                    break;
                case LegalActUnitType.Letter:
                    result += (" lit. " + value);
                    break;
                case LegalActUnitType.Point:
                    result += (" pkt " + value);
                    break;
                case LegalActUnitType.Dash:
                    result += (" tir. " + value);
                    break;
            }

            // The recursive call returns at least one space even for a childless unit. This branch
            // therefore always runs, and a childless unit ends with two trailing spaces.
            var unitString = GetUnitsString(unit.Units);
            if (!string.IsNullOrEmpty(unitString))
            {
                result += " " + unitString;
            }

            return result;
        }

        public void SetOriginalText(string originalText)
        {
            OrginalText = originalText;
            OrginalString = originalText;
        }

        /// <summary>
        /// Appends to s in a fixed order: the type word, the date, the title, then the journal
        /// entry in parentheses.
        /// </summary>
        public string GetBaseString(string s)
        {
            switch (Type)
            {
                case LegalActType.ustawa:
                    s = s + "ustawy ";
                    break;
                case LegalActType.rozporzadzenie:
                    s = s + "rozporządzenia ";
                    break;
                case LegalActType.uchwala:
                    s = s + "uchwały ";
                    break;
                case LegalActType.zarzadzenie:
                    s = s + "zarządzenia ";
                    break;
                case LegalActType.konstytucja:
                    s = s + "konstytucji";
                    break;
            }


            // The date is written only when it has a value that is not DateTime.MinValue.
            if (Journal != null && Journal.DocumentDate.HasValue && Journal.DocumentDate != DateTime.MinValue)
            {
                s += GetDateName(Journal.DocumentDate.Value, "z\u00A0dnia");
                s = s + " ";
            }

            // ShortTitle is used whenever it is non-empty; otherwise Title is used.
            if (string.IsNullOrEmpty(ShortTitle))
            {
                s += Title;
            }
            else
            {
                s += ShortTitle;
            }

            // This yields, e.g., " (t.j. Dz. U. z 2010 r. Nr 5, poz. 12" for a consolidated 2010
            // entry. "Nr" appears only when UseNumber holds, which means years before 2012. Any
            // journal type other than DzU is labelled M.P.
            if (Journal != null)
            {
                s += " (";
                if (Journal.IsTj)
                {
                    s += "t.j.\u00A0";
                }
                s += ((Journal.Type == JournalType.DzU) ? "Dz.\u00A0U." : "M.P.");
                s += " z\u00A0" + Journal.Year + "\u00A0r. ";
                if (Journal.UseNumber)
                {
                    s = s + "Nr " + Journal.Number + ", ";
                }
                s += "poz. " + Journal.Position;

                if (Journal.Changes.Count() > 0)
                {
                    var currentPubllicationYear = Journal.Year;

                    // This is true at the start and right after a year header is written within
                    // the current iteration, and it is reset at the end of every iteration. It
                    // picks the separator before the next year header and before a position.
                    var lastYearWasNumber = true;
                    
                    // Changes are sorted by year, number and position and reduced to the four
                    // printed fields. Distinct then drops duplicates by value, which also lets
                    // IndexOf below find each item's own position.
                    var changes = Journal.Changes.OrderBy(x => x.Year).ThenBy(y => y.Number).ThenBy(z => z.Position).Select(l => new { l.Year, l.UseNumber, l.Number, l.Position }).Distinct().ToList();

                    if (changes.Count > 0)
                    {
                        // Because the list is sorted, this is the greatest year present; its group
                        // is preceded by " oraz" instead of a comma.
                        var lastYear = changes.Select(x => x.Year).Distinct().Last();
                        // Trace an act published in 2015 as poz. 10, with changes 2015/20, 2016/3
                        // and 2016/8. The first change continues the act's year with ", poz. 20".
                        // The second opens " oraz z 2016 r. poz. 3". The third is last in its
                        // group and adds " i poz. 8". The result is "poz. 10, poz. 20 oraz z 2016
                        // r. poz. 3 i poz. 8)".
                        foreach (var item in changes)
                        {
                            var index = changes.IndexOf(item);

                            // nextItem is null when this is the last change or when the next
                            // change has another year. That marks the last entry of a year group,
                            // which gets " i" instead of a comma.
                            var nextItem = (index + 1 < changes.Count) ? ((changes[index + 1].Year == item.Year) ? (dynamic)changes[index + 1] : null) : null;

                            // Set when this iteration writes a year header, so the Nr branch does
                            // not add a second separator.
                            var lastEntryWithoutNumber = false;
                            // A new year group starts here. The separator is " oraz" before the
                            // final year and ", " between other groups. It is "," for the first
                            // change when that change's year differs from the act's own year.
                            if (item.Year != currentPubllicationYear)
                            {
                                if(!lastYearWasNumber)
                                {
                                    if (lastYear == item.Year)
                                    {
                                        s += " oraz";
                                    }
                                    else
                                    {
                                        s += ", ";
                                    }
                                    lastEntryWithoutNumber = true;
                                }
                                else
                                {
                                    s += ",";
                                    lastEntryWithoutNumber = true;
                                }


                                s += (" z\u00A0" + item.Year + "\u00A0r. ");
                                lastYearWasNumber = true;
                            }

                            // Numbered entries print "Nr n, poz. p". Unless a year header was just
                            // written, they are preceded by " i " when last in their year group
                            // and by ", " otherwise.
                            if (item.UseNumber)
                            {
                                if(nextItem == null)
                                {
                                    if(!lastEntryWithoutNumber)
                                    {
                                        s += " i\u00A0";
                                    }
                                }
                                else
                                {
                                    if(!lastEntryWithoutNumber)
                                    {
                                        s += ", ";
                                    }
                                }
                                
                                s += "Nr\u00A0" + item.Number + ", ";
                                s += "poz.\u00A0" + item.Position;
                            }
                            else
                            {
                                if (!lastYearWasNumber)
                                {
                                    if (nextItem == null)
                                    {
                                        s += " i\u00A0poz.\u00A0" + item.Position;
                                    }
                                    else
                                    {
                                        s += ", poz.\u00A0" + item.Position + "";
                                    }
                                }
                                else
                                {
                                    // Right after a year header, the position follows directly.
                                    // When the change shares the act's own year, a comma is added
                                    // instead, as in ", poz. 20" in the trace above.
                                    if (item.Year != Journal.Year)
                                    {
                                        s += "poz.\u00A0" + item.Position + "";
                                    }
                                    else
                                    {
                                        s += ", poz.\u00A0" + item.Position + "";
                                    }
                                }

                            }

                            currentPubllicationYear = item.Year;
                            lastYearWasNumber = false;
                        }
                    }
                }
                s += ")";
            }
            return s;
        }

        /// <summary>
        /// Formats as prefix, day, genitive month name and year, e.g. "z dnia 5 month 2010 r.". The
        /// month name comes from the current culture, so the output depends on it.
        /// </summary>
        private string GetDateName(DateTime date, string datePrefix)
        {
            var month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[date.Month - 1];
            return String.Format("{3} {0} {1} {2} r.", date.Day, month, date.Year, datePrefix);
        }
    }
}
