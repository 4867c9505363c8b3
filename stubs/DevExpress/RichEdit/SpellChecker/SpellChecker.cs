// Stand-in for DevExpress XtraSpellChecker: a spell checker with Hunspell dictionaries (checked by the served
// WeCantSpell.Hunspell package) and a plain-word user dictionary, attached to rich editors whose spell-check command
// uses it. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker.Native;
using WeCantSpell.Hunspell;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand }

    /// <summary>Spelling options of one editor (the stand-in always skips capitals and words with digits).</summary>
    public class OptionsSpelling { }

    public abstract class SpellCheckerDictionaryBase
    {
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public abstract bool Contains(string word);
        public virtual IEnumerable<string> Suggest(string word) => Enumerable.Empty<string>();
    }

    /// <summary>A Hunspell dictionary (.dic) with its affix file (.aff), read when first asked.</summary>
    public class HunspellDictionary : SpellCheckerDictionaryBase
    {
        private WordList words;

        public HunspellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture)
        {
            DictionaryPath = dictionaryPath;
            GrammarPath = grammarPath;
            Culture = culture;
        }

        public string DictionaryPath { get; set; }
        public string GrammarPath { get; set; }
        private WordList Words => words ?? (words = WordList.CreateFromFiles(DictionaryPath, GrammarPath));

        public override bool Contains(string word) => Words.Check(word);
        public override IEnumerable<string> Suggest(string word) => Words.Suggest(word);
    }

    /// <summary>The user's own words, one a line in a text file.</summary>
    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        private HashSet<string> words;

        public string DictionaryPath { get; set; }
        public string AlphabetPath { get; set; }
        public bool CaseSensitive { get; set; }
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        private HashSet<string> Words
        {
            get
            {
                if (words != null) return words;
                words = new HashSet<string>(CaseSensitive ? StringComparer.Ordinal : StringComparer.Create(Culture, true));
                if (File.Exists(DictionaryPath))
                    foreach (var line in File.ReadAllLines(DictionaryPath, Encoding)) if (line.Trim().Length > 0) words.Add(line.Trim());
                return words;
            }
        }

        public override bool Contains(string word) => Words.Contains(word);
    }

    public class DictionaryCollection : Collection<SpellCheckerDictionaryBase> { }

    public class SpellChecker : Component
    {
        private readonly Dictionary<Control, OptionsSpelling> options = new Dictionary<Control, OptionsSpelling>();

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public bool LoadOnDemand { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();

        public void SetSpellCheckerOptions(Control control, OptionsSpelling spellingOptions) => options[control] = spellingOptions;

        /// <summary>Whether some dictionary knows the word (upper-case words and words with digits pass).</summary>
        internal bool IsCorrect(string word)
        {
            if (Words.Ignored(word) || Dictionaries.Count == 0) return true;
            return Dictionaries.Any(d => d.Contains(word));
        }

        internal List<string> GetSuggestions(string word) => Dictionaries.SelectMany(d => d.Suggest(word)).Distinct().Take(10).ToList();
    }
}

namespace DevExpress.XtraSpellChecker.Native
{
    internal static class Words
    {
        /// <summary>Words a check leaves alone: all capitals (abbreviations) and words with digits.</summary>
        public static bool Ignored(string word) => word.Length == 0 || word.Any(char.IsDigit) || word.Length > 1 && word.All(c => !char.IsLetter(c) || char.IsUpper(c));
    }
}
