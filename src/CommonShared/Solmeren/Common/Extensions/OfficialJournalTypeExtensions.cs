using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Solmeren.Common.Extensions
{
    public static class OfficialJournalTypeExtensions
    {
        /// <summary>
        /// Returns a list of possible symbols for the Official Journal
        /// </summary>
        /// <param name="value">Official Journal Type</param>
        /// <returns>List of symbols</returns>
        public static IEnumerable<string> GetSymbols(this OfficialJournalType value)
        {
            // Each enum member may carry several Symbol attributes.
            List<string> symbols = new List<string>();
            try
            {
                foreach (SymbolAttribute attr in (SymbolAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(SymbolAttribute), false))
                {
                    symbols.Add(attr.Symbol);
                }
                // Duplicate symbols on a member are returned once.
                return symbols.Distinct();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns a Meltaza symbol of the Official Journal
        /// </summary>
        /// <param name="value">Official Journal Type</param>
        /// <returns>Meltaza symbol</returns>
        public static string GetMeltazaSymbol(this OfficialJournalType value)
        {
            foreach (MeltazaSymbolAttribute attr in (MeltazaSymbolAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(MeltazaSymbolAttribute), false))
            {
                return attr.Symbol;
            }
            // Members without a Meltaza symbol fall back to the DZIENNIK_USTAW symbol; if that
            // member also had none, this would recurse without end.
            return GetMeltazaSymbol(OfficialJournalType.DZIENNIK_USTAW);
        }

        /// <summary>
        /// Returns a portal ELI group name of the Official Journal
        /// </summary>
        /// <param name="value">Official Journal Type</param>
        /// <returns>Portal ELI Group symbol</returns>
        public static string GetEliPortalGroup(this OfficialJournalType value)
        {
            foreach (EliPortalGroupAttribute attr in (EliPortalGroupAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(EliPortalGroupAttribute), false))
            {
                return attr.GroupName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks the symbol of the Official Journal
        /// </summary>
        /// <param name="value">Official Journal represented as the Symbols</param>
        /// <param name="symbol">Symbol string</param>
        /// <returns>True if symbol is one of values</returns>
        public static bool Is(this OfficialJournalType value, string symbol)
        {
            foreach (string s in value.GetSymbols())
            {
                if (symbol == s.ToLower().Replace(" ", ""))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
