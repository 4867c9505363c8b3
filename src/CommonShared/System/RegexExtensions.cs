using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Legislator.Extensions;

namespace System
{
    public static class RegexExtensions
    {

        /// <summary>
        /// Metoda zwraca <b>true</b> w sytuacji kiedy badany ciąg <paramref name="text"/> zgadza się z którymś z wyrażeń regularnych <paramref name="patterns"/> inaczej <b>false</b>. Po przeszukaniu metoda nie zwraca informacji o fragmencie znalezionego ciągu tekstowego.
        /// Jeżeli tablica <paramref name="patterns"/> nie będzie zawierać wyrażeń lub będzie pustą wartością <b>null</b> metoda zwróci <b>false</b>
        /// </summary>
        public static bool IsMatch(string[] patterns, string text)
        {
            // A null pattern array returns false without trying anything.
            if (patterns.IsNotNull())
            {
                foreach (string pattern in patterns)
                {
                    if (IsMatch(pattern, text)) return true;
                }
            }
            return false;
        }

        public static bool IsMatch(string pattern, string text)
        {
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            // The text is trimmed, and empty matches don't count, so a pattern that can only match
            // empty text returns false.
            foreach (Match match in regex.Matches(text.Trim()))
            {
                if (match.Success && !String.IsNullOrEmpty(match.Value))
                    return true; // element spełniający wymagania 
            }
            return false;
        }


        public static string GetMatch(this string pattern, string groupName, string text)
        {
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            foreach (Match match in regex.Matches(text))
            {
                // The first non-empty match decides. An unknown group name gives an unsuccessful
                // group, so this returns an empty string, not null.
                if (match.Success && !String.IsNullOrEmpty(match.Value))
                    if (match.Groups[groupName].IsNotNull())
                        return match.Groups[groupName].Value;
            }
            return string.Empty;
        }
        
        public static Capture GetMatchCapture(this string pattern, string groupName, string text)
        {
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);
            foreach (Match match in regex.Matches(text))
            {
                if (match.Success && !String.IsNullOrEmpty(match.Value))
                    if (match.Groups[groupName].IsNotNull())
                        return match.Groups[groupName];
            }
            return null;
        }

        public static bool StartWith(string pattern, string text, bool ignoreCase = true)
        {
            var regex = new Regex(pattern, ignoreCase? RegexOptions.IgnoreCase: RegexOptions.None);
            // The leftmost match decides: it must begin at the start of the text.
            var match = regex.Match(text);
            return match.Success && match.Index == 0;
        }

        public static RegexGroup[] GetGroups(string pattern, string text, bool ignoreCase = true)
        {
            List<RegexGroup> groups = new List<RegexGroup>();
            // tworzymy wyrażenie
            var regex = new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            // wyszukiwanie odpowiedników wyrażenia w ciągu tekstowym
            foreach (Match matches in regex.Matches(text))
            {
                // wyszukiwanie grup w znaleślonych odpowiednikach wyrażenia
                foreach (var name in regex.GetGroupNames())
                {
                    // Numbered groups are skipped because their names parse to non-zero. Group
                    // "0", the whole match, parses to 0 and is kept.
                    if (name != String.Empty && name.ToInt() == 0)
                    {
                        // grupa znaleziona powodzeniu
                        if (matches.Groups[name] != null && matches.Groups[name].Success)
                            groups.Add(new RegexGroup(matches.Groups[name]) { GroupName = name });
                    }
                }
            }
            return groups.ToArray();
        }
    }

    public class RegexGroup
    {
        public Group Group { get; set; }
        public string GroupName { get; set; }
        public string GroupValue { get; set; }
        public int Index { get; set; }

        public RegexGroup()
        {
        }

        public RegexGroup(Group group)
            : this()
        {
            // GroupName is still null here, so it always starts empty. Callers set it through the
            // object initializer.
            if (GroupName.IsNull())
                GroupName = String.Empty;
            Group = group;
            if (group.IsNotNull())
            {
                GroupValue = group.Value;
                Index = group.Index;
            }
        }
    }
}
