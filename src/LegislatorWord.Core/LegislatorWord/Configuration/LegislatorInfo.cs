/*
 * Finds the application directory from the ApplicationPath attribute of a configuration file under
 * local application data, whose location ChooseConfigurationFile.xml can override. An instance
 * caches a found path; the static helper uses a throwaway instance and so rereads the files on
 * every call.
 */
using CommonShared;
using LegislatorWord.Common.Configuration;
using System;
using System.IO;
using System.Xml.Linq;

namespace LegislatorWord.Configuration
{
    public class LegislatorInfo : LegislatorInfoBase
    {
        /// <summary>
        /// Stays null or empty until a file yields a value, so failed lookups are retried on every
        /// access.
        /// </summary>
        private string m_LegislatorDirectory;
        public string LegislatorDirectory { get { return _GetLegislatorDirectory(); } }
                
        public LegislatorInfo LoadXml(XElement e)
        {
            // The as cast yields null if the base returns anything other than a LegislatorInfo.
            return base.LoadXml(e) as LegislatorInfo;
        }

        public static string GetLegislatorDirectory()
        {
            using (LegislatorInfo info = new LegislatorInfo())
            {
                return info._GetLegislatorDirectory();
            }
        }

        private string _GetLegislatorDirectory()
        {
            // Any exception, such as malformed XML, is swallowed, and the cached value, possibly
            // null, is returned.
            try
            {
                if (m_LegislatorDirectory.IsNullOrEmpty())
                {
                    string chooseConfiguration_FilePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\ChooseConfigurationFile.xml");
                    string legislatorInfos_FilePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\Legislator.Data.conf");

                    if (chooseConfiguration_FilePath.FileExists())
                    {
                        XElement xElement_ChooseConfiguration = XElement.Load(chooseConfiguration_FilePath);
                        // Non-blank text in the choose file replaces the default
                        // Legislator.Data.conf path.
                        if (xElement_ChooseConfiguration.Value().Trim().IsNotNullOrEmpty()) { legislatorInfos_FilePath = xElement_ChooseConfiguration.Value().Trim(); }

                    }

                    if (legislatorInfos_FilePath.FileExists())
                    {
                        XElement xElement_LegislatorInfos = XElement.Load(legislatorInfos_FilePath);
                        m_LegislatorDirectory = xElement_LegislatorInfos.Attribute("ApplicationPath").Value();                        
                    }

                }
            }
            catch { }

            return m_LegislatorDirectory;
        }
    }
}
