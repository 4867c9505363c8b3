/*
 * Finds case signatures in text. Each match of sygnAkt becomes a Signature whose CorrectText joins
 * three parts: the marker as written, the symbol with runs of whitespace collapsed to single
 * spaces, and the number with all whitespace removed. GetValues is a separate helper that collects
 * one named group's value plus every capture of the same group name with a "2" suffix.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solmeren.Common.DocumentsRepository.Recognition.Interfaces;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using System;

namespace Solmeren.Common.DocumentsRepository.Recognition.Signatures
{
    internal class SignaturesRecognition : IDisposable
    {
        private RegexOptions regOptions
        {
            get
            {
                return RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            }
        }

        private string sygnAkt
        {
            get
            {
                // SYMBOL is lazy, so it stops at the first number that ends in a slash and two
                // digits. "sygn. akt II K 12/05" gives SYMBOL "II K " and NR "12/05".
                return @"((?<SYGN>sygn\s*\.*\s*akt\s*\.*\s*\s+)((?<SYMBOL>.*?)(?<NR>(([0-9]+\s*\/?)+?\/\s*[0-9]{2}\s*))))";
            }
        }        

        public List<ISignature> GetSignatures(string text)
        {
            List<ISignature> res = new List<ISignature>();

            try
            {
                // Any exception here, including the one from a null text, is rethrown by the catch
                // below with a "GetSignatures: " prefix, and the original becomes the inner
                // exception.
                MatchCollection m = Regex.Matches(text, sygnAkt, regOptions);

                foreach (Match subMatch in m)
                {
                    ISignature newSygn = new Signature(subMatch.Value);
                    string sygnatuta = Utils.GetGroupValue(subMatch.Groups, sygnGroupName);
                    
                    //symbol
                    string symbol = Utils.GetGroupValue(subMatch.Groups, sygnSymbol);
                    Regex reg = new Regex(@"\s+", regOptions);
                    symbol = reg.Replace(symbol, " ");

                    //nr
                    string nr = Utils.GetGroupValue(subMatch.Groups, sygnNr);
                    reg = new Regex(@"\s+", regOptions);
                    nr = reg.Replace(nr, "");

                    // CorrectText keeps the marker with its original spacing, while
                    // SignatureSymbol leaves the marker out, giving "II K 12/05".
                    newSygn.CorrectText = sygnatuta + symbol + nr;
                    newSygn.SignatureSymbol = symbol + nr;
                    res.Add(newSygn);
                }
                return res;
            }
            catch (Exception ex)
            {
                throw new Exception("GetSignatures: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// withStartAndEndChar anchors the pattern to the whole text. The main group adds its
        /// Value, which comes from its last capture, together with its first Capture. The "2" group
        /// then adds every one of its captures in order.
        /// </summary>
        public List<string> GetValues(string text, string regExpr, string groupName, bool withStartAndEndChar, out List<System.Text.RegularExpressions.Capture> captures)
        {
            List<string> result = new List<string>();
            captures = new List<Capture>();
            Match m = Regex.Match(text, (withStartAndEndChar ? "^" : "") + regExpr + (withStartAndEndChar ? "$" : ""), regOptions);

            //główny
            if (m.Success)
            {
                Group grp = m.Groups[groupName];
                if (!String.IsNullOrEmpty(grp.Value)) 
                {
                    result.Add(grp.Value);
                    captures.Add(grp.Captures[0]);
                }

                //pozostałe
                grp = m.Groups[groupName + "2"];
                if (!String.IsNullOrEmpty(grp.Value))
                {
                    foreach (Capture subMatch in grp.Captures)
                    {
                        result.Add(subMatch.Value);
                        captures.Add(subMatch);
                    }
                }
            }

            return result;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Group names that GetSignatures reads. They must match the names inside sygnAkt.
        /// </summary>
        string sygnGroupName = "SYGN";
        string sygnNr = "NR";
        string sygnSymbol = "SYMBOL";       

    }
}
