/*
 * Finds case signatures that start with "sygn. akt" in free text and turns each regex match into a
 * Signature. The match is split into named groups, and each group's whitespace is normalized
 * separately. GetValues is a separate helper that runs a caller-given pattern and collects the
 * values of one named group and of its companion group with the suffix "2".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Utils = Solmeren.Recognition.LegalBasis.Utils;

namespace Solmeren.Recognition.LegalBasis.Signatures
{
    internal class SignaturesRecognition : IDisposable
    {
        private string sygnGroupName = "SYGN";
        private string sygnNr = "NR";
        private string sygnSymbol = "SYMBOL";

        private RegexOptions regOptions
        {
            get { return RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace; }
        }

        private string sygnAkt
        {
            // SYGN needs at least one whitespace after "akt". SYMBOL is lazy, so it stops where NR
            // can first match. NR is digit runs with optional slashes, ending in a slash and
            // exactly two digits. For example, "sygn. akt II SA 123/05" gives SYGN "sygn. akt ",
            // SYMBOL "II SA " and NR "123/05".
            get { return @"((?<SYGN>sygn\s*\.*\s*akt\s*\.*\s*\s+)((?<SYMBOL>.*?)(?<NR>(((?>[0-9]+)\s*\/?)+?\/\s*[0-9]{2}\s*))))"; }
        }

        public List<ISignature> GetSignatures(string text)
        {
            List<ISignature> results = new List<ISignature>();
            try
            {
                MatchCollection matchColl = Regex.Matches(text, sygnAkt, regOptions);
                foreach (Match match in matchColl)
                {
                    ISignature signature = new Signature(match.Value);
                    string sygnChar = Utils.Utils.GetGroupValue(match.Groups, sygnGroupName);
                    string symbolSygn = Utils.Utils.GetGroupValue(match.Groups, sygnSymbol);
                    Regex r = new Regex(@"\s+", regOptions);
                    // Runs of whitespace in the symbol shrink to a single space. The number loses
                    // all whitespace, so "123 / 05" becomes "123/05".
                    symbolSygn = r.Replace(symbolSygn, " ");
                    string nrSygn = Utils.Utils.GetGroupValue(match.Groups, sygnNr);
                    r = new Regex(@"\s+", regOptions);
                    nrSygn = r.Replace(nrSygn, "");
                    signature.CorrectText = $"{sygnChar}{symbolSygn}{nrSygn}";
                    signature.SignatureSymbol = $"{symbolSygn}{nrSygn}";
                    results.Add(signature);
                }
                return results;
            }
            catch (Exception exc)
            {
                // The message is prefixed with the method name, and the original exception is kept
                // as the inner exception.
                throw new Exception($"GetSignatures: {exc.Message}", exc);
            }
        }

        /// <summary>
        /// When withStartAndEndChar is set, the pattern must cover the whole text. A group name
        /// that is not in the pattern gives an empty value in .NET, so a missing "2" group simply
        /// adds nothing. Empty values are skipped, and values and captures stay in step.
        /// </summary>
        public List<string> GetValues(
            string text, string regExpr, string groupName, bool withStartAndEndChar, out List<Capture> captures)
        {
            List<string> values = new List<string>();
            captures = new List<Capture>();
            Match match =
                    Regex.Match(
                        text,
                        $"{(withStartAndEndChar ? "^" : "")}{regExpr}{(withStartAndEndChar ? "$" : "")}", regOptions);
            if (match.Success)
            {
                Group group = match.Groups[groupName];
                if (!string.IsNullOrEmpty(group.Value))
                {
                    values.Add(group.Value);
                    captures.Add(group.Captures[0]);
                }
                group = match.Groups[$"{groupName}2"];
                if (!string.IsNullOrEmpty(group.Value))
                {
                    foreach (Capture capture in group.Captures)
                    {
                        values.Add(capture.Value);
                        captures.Add(capture);
                    }
                }
            }
            return values;
        }

        #region IDisposable
        public void Dispose()
        {
            
        }
        #endregion
    }
}
