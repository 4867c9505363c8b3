/*
 * Builds one DevExpress SpellChecker for the current culture with a Polish Hunspell dictionary and
 * a custom dictionary, and shares it through a lazily created singleton. The constructor and the
 * folder-path setter run the same steps: resolve the folder, write any missing files from embedded
 * resources, then add the Hunspell dictionary followed by the custom one. When no usable path is
 * set, the folder falls back to a per-user default, so the first load always uses that default.
 * Every editor passed to SetSpellChecker gets this same instance.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using System;
using System.Globalization;
using System.IO;
using Legislator.SpellCheck.Properties;
using System.Text;
using System.Windows.Forms;

namespace Legislator.SpellCheck
{
    public class SpellCheckerController : ISpellCheckerController
    {
        #region Singleton

        /// <summary>
        /// Created on first read of Singleton, but the constructor is public, so other instances
        /// can still be made.
        /// </summary>
        private static SpellCheckerController singleton;
        public static SpellCheckerController Singleton
        {
            get
            {
                if (singleton == null)
                {
                    singleton = new SpellCheckerController();
                }

                return singleton;
            }
        }

        #endregion

        #region Public methods

        private string spellCheckerFolderPath;
        /// <summary>
        /// Setting it on an existing instance reloads the dictionaries from the given folder.
        /// </summary>
        public string SpellCheckerFolderPath
        {
            get { return spellCheckerFolderPath; }
            set
            {
                // Stored before the reload so GetSpellCheckFolder sees it; if it is empty or names
                // a missing directory, the reload uses the default folder instead.
                spellCheckerFolderPath = value;
                // Clearing first stops the previous folder's dictionaries from staying next to the
                // new pair.
                SpellChecker.Dictionaries.Clear();
                ExtractSpellCheckFiles();
                CreateHunspellDic();
                CreateCustomDic();
            }
        }
        public void Dummy()
        {
        }

        #endregion

        #region ISpellCheckerController implementation

        public SpellChecker SpellChecker { get; protected set; }

        public SpellCheckerController()
        {
            SpellChecker spellChecker = new SpellChecker
            {
                Culture = CultureInfo.CurrentCulture,
                LoadOnDemand = true
            };

            SpellChecker = spellChecker;

            // The files must exist before the dictionaries are built, because both dictionaries
            // point at paths inside the folder.
            ExtractSpellCheckFiles();

            CreateHunspellDic();
            CreateCustomDic();
        }
        public void SetSpellChecker(RichEditControl editor, SpellCheckMode mode = SpellCheckMode.OnDemand)
        {
            editor.SpellChecker = SpellChecker;
            SpellChecker.SetSpellCheckerOptions(editor, new OptionsSpelling());
            // The mode belongs to the shared SpellChecker, so the mode from the latest call
            // applies to every attached editor.
            if (SpellChecker.SpellCheckMode != mode)
            {
                SpellChecker.SpellCheckMode = mode;
            }
        }

        #endregion

        #region Files Configuration

        private void CreateCustomDic()
        {
            var spellCheckFolderPath = GetSpellCheckFolder();
            var customDictPath = GetCustomDicPath();

            DictionaryCollection dcollection = SpellChecker.Dictionaries;

            // Reads the alphabet file from the resolved folder, where ExtractSpellCheckFiles has
            // already written it, and matches words without regard to case.
            var dict = new SpellCheckerCustomDictionary
            {
                AlphabetPath = Path.Combine(spellCheckFolderPath, "PolishAlphabet.txt"),
                CaseSensitive = false,
                Culture = CultureInfo.CurrentCulture,
                DictionaryPath = customDictPath,
                Encoding = Encoding.UTF8
            };

            dcollection.Add(dict);
        }
        private void CreateHunspellDic()
        {
            var spellCheckFolderPath = GetSpellCheckFolder();

            var dict = new HunspellDictionary(
                Path.Combine(spellCheckFolderPath, "pl_PL.dic"),
                Path.Combine(spellCheckFolderPath, "pl_PL.aff"),
                CultureInfo.CurrentCulture);
            SpellChecker.Dictionaries.Add(dict);
        }

        private void ExtractSpellCheckFiles()
        {
            var spellCheckFolderPath = GetSpellCheckFolder();

            // Each file is written only when absent, so files already in the folder, including any
            // edited ones, are kept.
            if (!File.Exists(Path.Combine(spellCheckFolderPath, "pl_PL.aff")))
            {
                File.WriteAllBytes(Path.Combine(spellCheckFolderPath, "pl_PL.aff"), Resources.AFF);
            }


            if (!File.Exists(Path.Combine(spellCheckFolderPath, "pl_PL.dic")))
            {
                File.WriteAllBytes(Path.Combine(spellCheckFolderPath, "pl_PL.dic"), Resources.DIC);
            }


            if (!File.Exists(Path.Combine(spellCheckFolderPath, "PolishAlphabet.txt")))
            {
                File.WriteAllBytes(Path.Combine(spellCheckFolderPath, "PolishAlphabet.txt"), Resources.PolishAlphabet);
            }

            // The custom dictionary starts as an empty UTF-8 file, so DictionaryPath always names
            // an existing file.
            if (!File.Exists(GetCustomDicPath()))
            {
                File.WriteAllText(GetCustomDicPath(), string.Empty, Encoding.UTF8);
            }
        }

        private string GetSpellCheckFolder()
        {
            // A configured path is used only if the directory already exists; unlike the default
            // below, it is never created.
            if (!string.IsNullOrEmpty(SpellCheckerFolderPath) && Directory.Exists(SpellCheckerFolderPath))
            {
                return SpellCheckerFolderPath;
            }

            var spellCheckFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Legislator\\SpellCheck");

            if (!Directory.Exists(spellCheckFolderPath))
            {
                Directory.CreateDirectory(spellCheckFolderPath);
            }

            return spellCheckFolderPath;
        }
        private string GetCustomDicPath()
        {
            // Resolves the folder on every call, so the path follows changes to
            // SpellCheckerFolderPath.
            return Path.Combine(GetSpellCheckFolder(), "CustomPolish.dic");
        }

        #endregion

        public void Dispose() { }
    }
}
