/*
 * Works out where the application keeps its per-user folders and its configuration file, and holds
 * the one ConfigFile that the other controllers read. The directory properties rebuild their path
 * on every read and create the folder when it is missing. The LoadConfig overloads and
 * LoadConfigFile replace ConfigFile, while Save and SaveAs only forward to it, so a loader has to
 * run first. GetDefaultFilePath follows a redirect file that SetDefaultFilePath writes. The global
 * helpers compare the running location with LocalApplicationData\Legislator\App and read the
 * AppPath.xml found there.
 */
using Solmeren.Common;
using Legislator.Configuration.Models;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Legislator.Configuration.Controllers
{
    public class ConfigFileControllerSingleton : IConfigFileControllerSingleton, IDisposable
    {
        private const string ZIPX_TEMPLATES = "ZipxTemplates";

        public const string CONFIGURATION_DIR_NAME = "Configuration";

        public string ConfigurationDirectoryName { get { return CONFIGURATION_DIR_NAME; } }
        public string TemplatesDirectoryName { get { return ZIPX_TEMPLATES; } }

        public string CheckUpdateFileName => "CheckUpdate.xml";

        /// <summary>
        /// Built under the system temp path. The folder is created on any read where it is missing.
        /// </summary>
        public string TempDirectory
        {
            get
            {
                var path = Path.Combine(System.IO.Path.GetTempPath(), "Legislator");
                if (!path.DirectoryExists())
                {
                    path.DirectoryCreate();
                }

                return path;
            }
        }

        public string DefaultDirectory
        {
            get
            {
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
                if (!path.DirectoryExists())
                {
                    path.DirectoryCreate();
                }

                return path;
            }
        }

        /// <summary>
        /// Built from DefaultDirectory, so reading it creates the parent folder first and then the
        /// templates folder.
        /// </summary>
        public string TemplatesDirectory
        {
            get
            {
                var path = Path.Combine(this.DefaultDirectory, ZIPX_TEMPLATES);
                if (!path.DirectoryExists())
                {
                    path.DirectoryCreate();
                }

                return path;
            }
        }

        /// <summary>
        /// Null until one of the loaders runs. Save, SaveAs and the log controllers dereference it
        /// without a check.
        /// </summary>
        public ConfigFile ConfigFile { get; private set; }

        public ConfigFileControllerSingleton()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// A null argument is ignored, and the ConfigFile already loaded stays in place.
        /// </summary>
        public void LoadConfig(ConfigFile configFile)
        {
            if (configFile.IsNotNull())
            {
                ConfigFile = configFile;
            }
        }

        /// <summary>
        /// An element with no children is ignored. With loadFullData false, the new ConfigFile
        /// reads only part of the sections and writes the others back as they were read.
        /// </summary>
        public void LoadConfig(XElement e, bool loadFullData = true)
        {
            if (e.IsNotNull() && e.HasElements)
            {
                ConfigFile = new ConfigFile(loadFullData);

                ConfigFile.LoadData(e);
            }
        }
        public void LoadConfig(byte[] b, bool loadFullData = true)
        {
            if (b.IsNotNull())
            {
                ConfigFile = new ConfigFile(loadFullData);

                ConfigFile.LoadData(b);
            }
        }
        /// <summary>
        /// Example: for a null path, GetDefaultFilePath picks the file. If that file does not
        /// exist, the Default instance of a fresh ConfigFile is used, and its FilePath is the empty
        /// string.
        /// </summary>
        public void LoadConfigFile(string filePath = null, bool loadFullData = true)
        {
            if (filePath.IsNullOrEmpty())
            {
                filePath = GetDefaultFilePath();
            }

            if (filePath.FileExists())
            {
                ConfigFile = new ConfigFile(filePath, loadFullData);
            }
            else
            {
                ConfigFile = new ConfigFile(loadFullData).Default;
            }
        }

        public void Save()
        {
            ConfigFile.Save();
        }

        public void SaveAs(string filePath)
        {
            ConfigFile.SaveAs(filePath);
        }

        /// <summary>
        /// Any failure to load the redirect file is swallowed, which leaves filePath empty so that
        /// the fallback below applies.
        /// </summary>
        public string GetDefaultFilePath()
        {
            var filePath = string.Empty;
            var chooseConfigurationFilePath = Path.Combine(this.DefaultDirectory, "ChooseConfigurationFile.xml");

            if (chooseConfigurationFilePath.FileExists())
            {
                try
                {
                    filePath = XElement.Load(chooseConfigurationFilePath).Value();
                }
                catch
                {
                }
            }

            // This covers a missing redirect, an unreadable redirect and a redirect that names a
            // file that does not exist. All of them fall back to the default file name inside
            // DefaultDirectory.
            if (!filePath.FileExists())
            {
                filePath = Path.Combine(this.DefaultDirectory, ConfigFile.DEFAULT_FILE_NAME);
            }

            return filePath;
        }

        /// <summary>
        /// Overwrites the redirect file that GetDefaultFilePath reads. The path is stored as the
        /// root element's text.
        /// </summary>
        public void SetDefaultFilePath(string filePath)
        {
            var e = new XElement("ChooseConfigurationFile", new XText(filePath));

            var chooseConfigurationFilePath = Path.Combine(this.DefaultDirectory, "ChooseConfigurationFile.xml");

            e.Save(chooseConfigurationFilePath);
        }

        /// <summary>
        /// Returns null when GetGlobalDir yields nothing, for example when the app is not running
        /// from the per-user App folder.
        /// </summary>
        public string GetGlobalFilePath()
        {
            string result = null;

            string globalDir = GetGlobalDir();

            if (globalDir.IsNotNullOrEmpty())
            {
                result = Path.Combine(globalDir, ConfigFile.DEFAULT_FILE_NAME);
            }

            return result;
        }

        /// <summary>
        /// Both paths are lowercased and lose a trailing backslash, so the match ignores case and a
        /// trailing separator. Unlike GetDefaultFilePath, a failure while loading AppPath.xml is
        /// not caught and reaches the caller.
        /// </summary>
        public string GetGlobalDir()
        {
            string result = null;

            string runnigDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).ToLower().RemoveLastChar("\\");
            string globalDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\App").ToLower().RemoveLastChar("\\");

            if (runnigDir.Equals(globalDir))
            {
                string appPathFilePath = Path.Combine(runnigDir, "AppPath.xml");
                if (appPathFilePath.FileExists())
                {
                    result = XElement.Load(appPathFilePath).Value();
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the full, uppercased Legislator.exe paths. GetDirectoryName drops the trailing
        /// separator from the appended path. The result is true only when the executing assembly
        /// sits in LocalApplicationData\Legislator\app.
        /// </summary>
        public bool IsRunFromNetworkShare()
        {
            string assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string appDir = Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Legislator\\app\\");

            if ((Path.Combine(assemblyDir, "Legislator.exe")).ToUpper().Equals((Path.Combine(appDir, "Legislator.exe")).ToUpper()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Defaults to Legislator.exe next to the executing assembly. When IsRunFromNetworkShare is
        /// true, the trimmed text of apppath.xml names the folder instead. Any failure keeps the
        /// default.
        /// </summary>
        public string GetGlobalInstallerPath()
        {
            string result = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Legislator.exe");

            if (IsRunFromNetworkShare())
            {
                try
                {
                    result = Path.Combine(XElement.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Legislator\\app\\apppath.xml")).Value.Trim(), "Legislator.exe");
                }
                catch { }
            }

            return result;
        }
    }
}
