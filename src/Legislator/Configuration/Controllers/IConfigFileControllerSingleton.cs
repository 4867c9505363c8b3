using System;
using System.Xml.Linq;
using Legislator.Configuration.Models;

namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// Holds the editor configuration and the directories it uses. Load methods replace the
    /// configuration, while Save and SaveAs write it out.
    /// </summary>
    public interface IConfigFileControllerSingleton : IDisposable
    {
        /// <summary>
        /// Konfiguracja edytora
        /// </summary>
        ConfigFile ConfigFile { get; }

        /// <summary>
        /// Ścieżka do katalogu plików tymczasowych
        /// </summary>
        string TempDirectory { get; }
        string CheckUpdateFileName { get; }
        /// <summary>
        /// Ścieżka do katalogu ze standardowymi zawartościami
        /// </summary>
        string DefaultDirectory { get; }
        /// <summary>
        /// Ścieżka do katalogu szablonów
        /// </summary>
        string TemplatesDirectory { get; }
        /// <summary>
        /// Nazwa katalogu szablonów
        /// </summary>
        string TemplatesDirectoryName { get; }
        /// <summary>
        /// Nazwa katalogu konfiguracji
        /// </summary>
        string ConfigurationDirectoryName { get; }

        void LoadConfig(ConfigFile configFile);
        /// <summary>
        /// When loadFullData is false, only part of the configuration is loaded.
        /// </summary>
        void LoadConfig(XElement e, bool loadFullData = true);
        void LoadConfig(byte[] b, bool loadFullData = true);
        /// <summary>
        /// With no path given, the configuration is loaded from a default location.
        /// </summary>
        void LoadConfigFile(string filePath = null, bool loadFullData = true);
        void Save();
        void SaveAs(string filePath);

        #region Global
        /// <summary>
        /// The Global region covers the shared configuration and installer locations.
        /// </summary>
        string GetDefaultFilePath();
        void SetDefaultFilePath(string filePath);
        string GetGlobalDir();
        string GetGlobalFilePath();
        string GetGlobalInstallerPath();
        bool IsRunFromNetworkShare();
        #endregion
    }
}
