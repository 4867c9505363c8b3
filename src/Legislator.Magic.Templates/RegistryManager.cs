/*
 * Writes the per-user registry entries that point Office at the generated main template file.
 * SetProperties must be called first: it records the Office version and builds the delete and add
 * key lists that DeleteRegistryKeys and AddRegistryKey then walk. With an empty version both lists
 * stay empty, so those two calls do nothing. AddTrustedLocation adds the templates folder as a
 * Word trusted location under the same version.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Legislator.Magic.Templates
{
    internal class RegistryManager
    {
        List<string> listOfKeysToDelete;
        List<string> listOfKeysToAdd;

        public string OfficeVersion { get; set; }


        public RegistryManager()
        { }

        public void SetProperties(string officeVersion, bool areTemplatesTheSame)
        {
            OfficeVersion = officeVersion;
            SetListOfKeysToDelete(areTemplatesTheSame);
            SetListOfKeysToAdd();
        }
        
        void SetListOfKeysToDelete(bool areTemplatesTheSame)
        {
            listOfKeysToDelete = new List<string>();

            if (!String.IsNullOrEmpty(OfficeVersion))
            {
                listOfKeysToDelete.Add(String.Format(@"Software\Microsoft\Office\{0}\Common\Spotlight\Content\{1}", OfficeVersion, WordTemplateConsts.CYVERA_TEMPLATE_NAME));
                listOfKeysToDelete.Add(String.Format(@"Software\Microsoft\Office\{0}\Common\Spotlight\Providers\{1}", OfficeVersion, WordTemplateConsts.CYVERA_TEMPLATE_NAME));

                // Recent Templates is cleared only when the main template file has changed.
                if (!areTemplatesTheSame)
                {
                    listOfKeysToDelete.Add(String.Format(@"Software\Microsoft\Office\{0}\Word\Recent Templates", OfficeVersion)); // Recent Templates
                }
            }
        }

        void SetListOfKeysToAdd()
        {
            listOfKeysToAdd = new List<string>();
            if (!String.IsNullOrEmpty(OfficeVersion))
            {
                listOfKeysToAdd.Add(String.Format(@"Software\Microsoft\Office\{0}\Common\Spotlight\Providers\{1}", OfficeVersion, WordTemplateConsts.CYVERA_TEMPLATE_NAME));
            }
        }

        public void DeleteRegistryKeys()
        {
            foreach (string key in listOfKeysToDelete)
            {
                // Opening the key first tests that it exists, since DeleteSubKeyTree throws on a
                // missing key; the whole subtree is then removed.
                using (RegistryKey baseKey = Registry.CurrentUser.OpenSubKey(key, true))
                {
                    if (baseKey != null)
                    {
                        Registry.CurrentUser.DeleteSubKeyTree(key);
                    }
                }
            }
        }

        public void AddRegistryKey(String filePath)
        {
            foreach (string key in listOfKeysToAdd)
            {
                var subKey = Registry.CurrentUser.CreateSubKey(key);
                // The provider key gets a ServiceURL value holding the main XML file path.
                subKey.SetValue(WordTemplateConsts.SERVICE_URL, filePath);
                subKey.Dispose();
            }
        }

        internal void AddTrustedLocation()
        {
            var BaseLocationRegistryPath =   $@"Software\Microsoft\Office\{OfficeVersion}\Word\Security\Trusted Locations";

            var BaseLocationRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(BaseLocationRegistryPath);

            // The new key is named after the current subkey count, so three existing subkeys give
            // Location3. Its Path value is the templates folder.
            var subKeyName = $"Location{BaseLocationRegistryKey.GetSubKeyNames().Length}";

            var SubLocationRegistryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey($@"{BaseLocationRegistryPath}\{subKeyName}");

            var path = DeployWordTemplateExtensions.GetSaveTemplatesFileDir();
            SubLocationRegistryKey.SetValue("Path", path);
        }

    }    
}
