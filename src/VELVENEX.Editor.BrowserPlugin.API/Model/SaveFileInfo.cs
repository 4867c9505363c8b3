/*
 * Extends OpenFileInfo so it can store and restore itself inside a zipx file through the core
 * controller. The constructor resolves the application path from configuration under the local
 * application data folder and creates that controller, so every instance reads config files.
 * SaveToZipx writes the DataMember properties (FilePath, Token, Url, Id) as JSON into the
 * SaveFileInfo.json entry. LoadFromZipx reads that entry back and copies its values onto this
 * instance.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using VELVENEX.Editor.Plugins.Core.API;
using Newtonsoft.Json;
using Omu.ValueInjecter;
namespace VELVENEX.Editor.BrowserPlugin.API.Model
{
    [DataContract]
    public class SaveFileInfo : OpenFileInfo, ISaveFileInfo
    {
        /// <summary>
        /// Cached application path. It stays null when no config file is found, so each read of
        /// LegislatorPath searches again.
        /// </summary>
        private string m_LegislatorPath;
        public VELVENEX.Editor.Plugins.Core.API.IController ApiController
        { get; private set; }
        public string ConfigDir
        {
            get => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
        }

        public string LegislatorPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_LegislatorPath))
                {
                    string dataConfigPath = null;
                    string chooseConfigFile = Path.Combine(ConfigDir, "ChooseConfigurationFile.xml");
                    if (File.Exists(chooseConfigFile))
                    {
                        // The chooser file's root element text names the data config file to use;
                        // otherwise the default file in ConfigDir is tried.
                        dataConfigPath = XElement.Load(chooseConfigFile).Value;
                    }
                    else
                    {
                        dataConfigPath = Path.Combine(ConfigDir, "Legislator.Data.conf");
                    }

                    if (File.Exists(dataConfigPath))
                    {
                     
                        // If the root has no ApplicationPath attribute, Attribute returns null and
                        // this line throws.
                        m_LegislatorPath = XElement.Load(dataConfigPath).Attribute("ApplicationPath").Value;
                    }

                }
                return m_LegislatorPath;
            }
        }

        public SaveFileInfo()
        {
          ApiController = VELVENEX.Editor.Plugins.Core.API.LegislatorController.CreateController(LegislatorPath);
        }

        public void SaveToZipx(string zipxFilePath)
        {
            if (!string.IsNullOrEmpty(zipxFilePath) && File.Exists(zipxFilePath))
            {
                ApiController.AppendCustomFile(zipxFilePath, "SaveFileInfo.json", ToByteArray(JsonConvert.SerializeObject(this)));
            }
            else
            {
                throw new ArgumentNullException(nameof(zipxFilePath));
            }
        }

        public void LoadFromZipx(string zipxFilePath)
        {
            if (!string.IsNullOrEmpty(zipxFilePath) && File.Exists(zipxFilePath))
            {
                string jsonData = FromByteArray(ApiController.GetCustomFile(zipxFilePath, "SaveFileInfo.json"));
                // A null result from GetCustomFile becomes an empty string, which leaves this
                // instance unchanged.
                if (!string.IsNullOrEmpty(jsonData))
                {
                    // Deserializing calls the public constructor, so a second controller is
                    // created here.
                    SaveFileInfo saveFileInfo = JsonConvert.DeserializeObject<SaveFileInfo>(jsonData);
                    this.InjectFrom(saveFileInfo);
                }
            }
            else
            {
                throw new ArgumentNullException(nameof(zipxFilePath));
            }
        }
        public byte[] ToByteArray(string text)
        {
            return text == null ? null : Encoding.UTF8.GetBytes(text);
        }

        public string FromByteArray(byte[] bytes)
        {
            return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
        }
    }
}
