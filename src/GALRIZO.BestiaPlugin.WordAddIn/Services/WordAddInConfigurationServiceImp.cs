/*
 * Provides a configuration folder under the user's local application data and creates it on first
 * request, so callers can write there straight away.
 */
namespace GALRIZO.BestiaPlugin.WordAddIn.Services {
    using System;
    using System.IO;

    public class WordAddInConfigurationServiceImp : IWordAddInConfigurationPathService {
        public WordAddInConfigurationServiceImp() {
            IsPluginContext = false;
        }
        public bool IsPluginContext { get; set; }

        string folderName = "Legislator";


        /// <summary>
        /// Returns the same path on every call; CreateDirectory runs only when the folder is
        /// missing.
        /// </summary>
        public string GetDefaultConfigurationDirectory() {
            var directory1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), folderName);
            if (!Directory.Exists(directory1)) {
                Directory.CreateDirectory(directory1);
            }

            return directory1;
        }
    }
}
