/*
 * Builds Polish citation text for official journal entries. The main entry is formatted as '<type>
 * z <year> r. [nr <n>, ]poz. <position>', and a chain of references is appended after it. Each
 * reference is compared with the one before it to pick separators, and non-breaking spaces keep
 * each number beside its label.
 */
using CommonShared.Extensions;
using CommonShared.Models.BELTETO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonShared.Helpers
{
    public static class JournalInfoStringHelper
    {
        /// <summary>
        /// Tworzy ciąg znaków z informacji na temat dziennika wraz z odnośnikami do innych dzienników.
        /// </summary>
        /// <returns></returns>
        public static string GetLegalBasisJournalWithReferencesString(JournalBeltetoSimpleModel journal, List<JournalBeltetoSimpleModel> journalReferences)
        {
            // A null main entry yields an empty string even when references exist, and a null or
            // empty reference list yields only the main entry.
            if (journal.IsNotNull())
            {
                string journalWithReferences = GetLegalBasisJournalString(journal);

                if (journalReferences.IsNotNull() && journalReferences.Any())
                {
                    journalWithReferences = new StringBuilder(journalWithReferences)
                        .Append(GetJournalReferenceString(journalReferences, journal))
                        .ToString();
                }

                return journalWithReferences;
            }

            return string.Empty;
        }

        /// <summary>
        /// Tworzy ciąg znaków z informacji na temat dziennika.
        /// </summary>
        /// <returns></returns>
        public static string GetLegalBasisJournalString(JournalBeltetoSimpleModel journal)
        {
            StringBuilder sb = new StringBuilder();

            // A null or zero Number drops the 'nr' part, so the text goes straight from the year
            // to 'poz.'.
            if (journal.Number.IsNotNull() && journal.Number != 0)
                sb.AppendFormat("nr\u00A0{0}, ", journal.Number);

            StringBuilder journalString = new StringBuilder();
            journalString.AppendFormat("{0} z\u00A0{1}\u00A0r. {2}poz.\u00A0{3}", journal.Type.GetZTPName(), journal.Year, sb.ToString(), journal.Position);

            return journalString.ToString();
        }

        /// <summary>
        /// Tworzy ciąg znaków z odniesień do dzienników ustaw.
        /// </summary>
        public static string GetJournalReferenceString(List<JournalBeltetoSimpleModel> journalReferences, JournalBeltetoSimpleModel previousJournal)
        {
            StringBuilder sb = new StringBuilder();

            foreach (JournalBeltetoSimpleModel jour in journalReferences)
            {
                StringBuilder journalNumberString = new StringBuilder();

                if (jour.Number.IsNotNull() && jour.Number != 0)
                    journalNumberString.AppendFormat("nr\u00A0{0}, ", jour.Number);

                // previousJournal starts as the main entry, so list order matters. A new year
                // opens an ' oraz z' group, and an earlier trailing group becomes ', z ...'. For
                // example, 2021 then 2022 after a 2020 entry gives ', z 2021 r. poz. 3 oraz z 2022
                // r. poz. 4'.
                if (previousJournal.Year != jour.Year)
                {
                    Regex regex = new Regex(@"\soraz\sz\s(?<VALUE>.+?)$",
                        RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

                    Match match = regex.Match(sb.ToString());
                    if (match.Success)
                    {
                        sb.Replace(match.Value, new StringBuilder(", z\u00A0").Append(match.Groups["VALUE"].Value).ToString());
                    }

                    sb.AppendFormat(" oraz z\u00A0{0}\u00A0r. {1}poz.\u00A0{2}",
                        jour.Year, journalNumberString.ToString(), jour.Position);
                }
                else if (journalNumberString.Length == 0)
                {
                    // Same year with no number: a trailing ' i <digits>' becomes ', <digits>', so
                    // positions 5 then 7 append ', 5 i 7'.
                    Regex regex = new Regex(@"\si\s(?<VALUE>[0-9]+)$",
                        RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

                    Match match = regex.Match(sb.ToString());
                    if (match.Success)
                    {
                        sb.Replace(match.Value, new StringBuilder(", ").Append(match.Groups["VALUE"].Value).ToString());
                    }

                    sb.AppendFormat(" i\u00A0{0}", jour.Position);
                }
                else
                {
                    // Same year with a number appends ', nr <n>, poz. <pos>'.
                    sb.AppendFormat(", {0}poz.\u00A0{1}", journalNumberString.ToString(), jour.Position);
                }

                previousJournal = jour;
            }
            return sb.ToString();
        }
    }
}
