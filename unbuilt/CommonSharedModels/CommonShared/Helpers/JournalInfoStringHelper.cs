/*
 * Formats a journal citation as Polish text: the main journal's type name, year, optional number
 * and position, then any referenced journals merged into one list. The main journal is passed in
 * as the starting point, so each reference is compared with the one before it.
 */
using CommonShared.Extensions;
using CommonShared.Models.BELTETO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CommonShared.Helpers
{
    public static class JournalInfoStringHelper
    {
        /// <summary>
        /// Returns an empty string for a null journal, and only the main citation when the
        /// reference list is null or empty.
        /// </summary>
        public static string GetLegalBasisJournalWithReferencesString(JournalBeltetoSimpleModel journal, List<JournalBeltetoSimpleModel> journalReferences)
        {
            if (journal.IsNotNull())
            {
                string legalBasisJournal = GetLegalBasisJournalString(journal);
                if (journalReferences.IsNotNull() && journalReferences.Any())
                {
                    legalBasisJournal = new StringBuilder(legalBasisJournal).Append(GetJournalReferenceString(journalReferences, journal)).ToString();
                }
                return legalBasisJournal;
            }
            else
                return string.Empty;
        }

        public static string GetLegalBasisJournalString(JournalBeltetoSimpleModel journal)
        {
            StringBuilder journalNumber = new StringBuilder();
            // An unset or zero number is left out, so the citation runs straight from the year to
            // the position.
            if (journal.Number.IsNotNull() && journal.Number != 0)
            {
                journalNumber.AppendFormat("nr\u00A0{0}, ", journal.Number);
            }

            StringBuilder journalInfo = new StringBuilder();
            journalInfo.AppendFormat("{0} z\u00A0{1}\u00A0r. {2}poz.\u00A0{3}", journal.Type.GetZTPName(), journal.Year, journalNumber.ToString(), journal.Position);

            return journalInfo.ToString();
        }

        /// <summary>
        /// Rewrites earlier joiners as it goes, so only the last item in a group keeps a word.
        /// Example: after a main journal of year Y at position 10, references Y/20, Y/30 and Z/5
        /// with no numbers append ", 20 i 30 oraz z Z r. poz. 5".
        /// </summary>
        public static string GetJournalReferenceString(List<JournalBeltetoSimpleModel> journalReferences, JournalBeltetoSimpleModel previousJournal)
        {
            StringBuilder journalInfo = new StringBuilder();
            foreach (var journalReference in journalReferences)
            {
                StringBuilder journalNumber = new StringBuilder();
                if (journalReference.Number.IsNotNull() && journalReference.Number != 0)
                {
                    journalNumber.AppendFormat("nr\u00A0{0}, ", journalReference.Number);
                }

                if (previousJournal.Year != journalReference.Year)
                {
                    // A new year starts an "oraz z" group, and an earlier such group at the end of
                    // the text turns its "oraz" into a comma. Here \s also matches the
                    // non-breaking spaces appended below.
                    string patternOfOra = @"\soraz\sz\s(?<VALUE>.+?)$";
                    System.Text.RegularExpressions.Regex regexOfOra = new System.Text.RegularExpressions.Regex(patternOfOra, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                    var resultOra = regexOfOra.Match(journalInfo.ToString());
                    if (resultOra.Success)
                    {
                        journalInfo.Replace(resultOra.Value, new StringBuilder(", z\u00A0").Append(resultOra.Groups["VALUE"].Value).ToString());
                    }
                    journalInfo.AppendFormat(" oraz z\u00A0{0}\u00A0r. {1}poz.\u00A0{2}", journalReference.Year, journalNumber.ToString(), journalReference.Position);
                }
                else if (journalNumber.Length == 0)
                {
                    // In the same year with no number, a trailing " i N" becomes ", N" before the
                    // new " i" is added, giving "20, 30 i 40".
                    string patternOfI = @"\si\s(?<VALUE>[0-9]+)$";
                    System.Text.RegularExpressions.Regex regexOfI = new System.Text.RegularExpressions.Regex(patternOfI, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                    var resultOfI = regexOfI.Match(journalInfo.ToString());
                    if (resultOfI.Success)
                    {
                        journalInfo.Replace(resultOfI.Value, new StringBuilder(", ").Append(resultOfI.Groups["VALUE"].Value).ToString());
                    }
                    journalInfo.AppendFormat(" i\u00A0{0}", journalReference.Position);
                }
                else
                {
                    // In the same year with a number, the entry follows a comma with its own
                    // number and position.
                    journalInfo.AppendFormat(", {0}poz.\u00A0{1}", journalNumber.ToString(), journalReference.Position);
                }

                // Each reference is compared with the one just before it, not with the main
                // journal, so year groups follow the list order.
                previousJournal = journalReference;
            }

            return journalInfo.ToString();
        }
    }
}
