/*
 * Provides two helpers for legal basis recognition services, using the regOptions inherited from
 * BaseRecognitionService. PrepareText strips trailing connective words and punctuation from a
 * basis fragment. CheckHasRelation reads the phrase at the end of the text before a basis to
 * decide how the next basis relates to the previous one, carrying a relation forward when the text
 * ends only in a conjunction or separator.
 */
using System.Text.RegularExpressions;

using CommonShared.Enumerations;

using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.LegalBasis.Services
{
    public abstract class LegalBasisRecognitionBaseService : BaseRecognitionService
    {
        /// <summary>
        /// The text must not be null, because Trim is called on it first. Each end-anchored pattern
        /// is tried once, in a fixed order, so only endings that become exposed by a later step
        /// stay. For example, "ust. 2 i," loses only its comma and returns "ust. 2 i", because the
        /// "i" check ran before the comma was removed. "art. 5 w zw. z" becomes "art. 5".
        /// </summary>
        protected string PrepareText(string text)
        {
            string newText = text.Trim();
            Regex regex = new Regex(@"\s*załącznika\sdo$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            regex = new Regex(@"\s*w\szw(iązku|\.)\sz$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            regex = new Regex(@"\s*zgodnie\sz$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            regex = new Regex(@"\s*w\swykonaniu$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            // Requiring whitespace or the start of the text before "i" keeps a word that merely
            // ends in "i" from being cut.
            regex = new Regex(@"(\s+|^)i$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            regex = new Regex(@"(\s+|^)oraz$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            regex = new Regex(@"(,|;)$", regOptions);
            if (regex.IsMatch(newText)) { newText = regex.Replace(newText, ""); }
            // Pause characters are removed only after the suffix checks, and the result is trimmed
            // once more.
            newText = RemovePauseChars(newText);
            return newText.Trim();
        }

        /// <summary>
        /// Reads the relation from the phrase at the end of the text before a basis. Text ending in
        /// "w brzmieniu nadanym przez" gives InWordingGivenBy.
        /// </summary>
        protected LegalBasisRelationKind CheckHasRelation(string text, LegalBasisRelationKind relationKind)
        {
            // Explicit phrases are checked first and the first match wins, so the incoming
            // relationKind matters only when none of them ends the text.
            string newText = text.Trim();
            Regex regex = new Regex(@"w\s+zw(iązku|\.)\s+z\s*$", regOptions);
            Match match = regex.Match(newText);
            if (match.Success) { return LegalBasisRelationKind.InConnectionWith; }
            // The "nadanym przez" part is optional, so text ending in plain "w brzmieniu" also
            // gives InWordingGivenBy.
            regex = new Regex(@"(w\s+brzmieniu(\s+nadanym\s+przez)?)\s*$", regOptions);
            match = regex.Match(newText);
            if (match.Success) { return LegalBasisRelationKind.InWordingGivenBy; }
            regex = new Regex(@"w\s+wykonaniu\s*$", regOptions);
            match = regex.Match(newText);
            if (match.Success) { return LegalBasisRelationKind.PerformedBy; }
            // Both "zmienionej" and "zmienionego" give ChangedBy.
            regex = new Regex(@"zmienione(j|go)\s*$", regOptions);
            match = regex.Match(newText);
            if (match.Success) { return LegalBasisRelationKind.ChangedBy; }
            // A bare "i", "oraz", comma or semicolon continues the previous relation, but only for
            // ChangedBy and InConnectionWith; any other previous kind gives None.
            if (relationKind == LegalBasisRelationKind.ChangedBy)
            {
                regex = new Regex(@"(((^|\s)(i|oraz))|,|;)\s*$", regOptions);
                match = regex.Match(newText);
                if (match.Success) { return LegalBasisRelationKind.ChangedBy; }
            }
            if (relationKind == LegalBasisRelationKind.InConnectionWith)
            {
                regex = new Regex(@"(((^|\s)(i|oraz))|,|;)\s*$", regOptions);
                match = regex.Match(newText);
                if (match.Success) { return LegalBasisRelationKind.InConnectionWith; }
            }
            return LegalBasisRelationKind.None;
        }
    }
}
