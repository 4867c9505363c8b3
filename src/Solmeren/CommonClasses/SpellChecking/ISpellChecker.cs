/*
 * Spell answers yes or no for a text, Suggest lists alternatives, and three methods update the
 * word lists.
 */
using System.Collections.Generic;

namespace Solmeren.CommonClasses.SpellChecking
{
    public interface ISpellChecker
    {
        bool Spell(string text);
        List<string> Suggest(string text);
        void AddToDictionary(string text);
        void RemoveFromDictionary(string text);
        void AddToIgnoreList(string text);
    }
}
