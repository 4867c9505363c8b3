/*
 * Lists the *.conf files in the config controller's default directory and builds a display item
 * for each from the file's license data. It then picks one file: with several, the splash
 * controller asks the user and preselects the item whose path matches the current default path
 * ignoring case; with one, that file is taken directly; with none, FileNotFoundException is
 * thrown. A chosen item is loaded through the config controller, becomes the new default path and
 * is kept in Selected. The config, license validator and splash collaborators are all supplied
 * through the constructor.
 */
using Solmeren.Common.Extensions;
using CommonShared.Extensions;
using Legislator.Configuration.Models;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using Legislator.Startup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Legislator.Configuration.Controllers
{
    public class ChooseConfigurationControllerSingleton : IChooseConfigurationControllerSingleton, IDisposable
    {
        #region Properties

        // ReSharper disable once UnusedMemberHierarchy.Global Is Used
        public ISplashControllerSingleton SplashController { get; private set; }
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }
        public ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; private set; }
        /// <summary>
        /// Set only by ChooseConfiguration when a non-null item comes back; it stays as it was if
        /// the chooser returns null.
        /// </summary>
        public IChooseConfigurationItem Selected { get; private set; }

        #endregion

        #region Contructors
        public ChooseConfigurationControllerSingleton(IConfigFileControllerSingleton configFileController, ILicenseKeyValidatorControllerSingleton validator, ISplashControllerSingleton splash)
        {
            this.ConfigFileController = configFileController;
            this.LicenseKeyValidatorController = validator;
            this.SplashController = splash;
        }
        #endregion

        #region Methods
        #region Public Methods

        /// <summary>
        /// Unlike ChooseConfiguration, this returns null rather than throwing when no *.conf file
        /// exists, and it loads or selects nothing. An entry is null if CreateItem finds that its
        /// file no longer exists.
        /// </summary>
        public List<IChooseConfigurationItem> GetConfigurations()
        {
            var files = Directory.GetFiles(this.ConfigFileController.DefaultDirectory, "*.conf", SearchOption.TopDirectoryOnly);
            if (files.Length == 0) return null;
            List<IChooseConfigurationItem> items = new List<IChooseConfigurationItem>();
            foreach (var i in files) items.Add(this.CreateItem(i));
            return items;
        }

        public IChooseConfigurationItem ChooseConfiguration()
        {
            IChooseConfigurationItem configurationItem = null;
            var files = Directory.GetFiles(this.ConfigFileController.DefaultDirectory, "*.conf", SearchOption.TopDirectoryOnly);

            if (files.Length > 1)
            {
                var configurations = new List<IChooseConfigurationItem>();
                foreach (var i in files) configurations.Add(this.CreateItem(i));
                // The preselection compares each item's path with GetDefaultFilePath after
                // lowering both; if nothing matches, FirstOrDefault passes null as the preselected
                // item.
                configurationItem = this.SplashController.ChooseConfiguration(configurations, configurations.Where(x =>
                    x.FilePath.ToLower().Equals(this.ConfigFileController.GetDefaultFilePath().ToLower())).FirstOrDefault());
            }
            else if (files.Length == 1)
            {
                // With a single file that file is used, whatever its name.
                configurationItem = this.CreateItem(files[0]);
            }
            else
            {
                // Having no configuration file at all is surfaced to the caller as an exception
                // here, whereas GetConfigurations returns null.
                throw new FileNotFoundException();
            }

            // A null item, for example when the chooser returns nothing, leaves the loaded config,
            // the default path and Selected untouched, and null is returned.
            if (configurationItem.IsNotNull())
            {
                // Loading comes first, so the default path and Selected are updated only after
                // LoadConfigFile returns without throwing.
                this.ConfigFileController.LoadConfigFile(configurationItem.FilePath, true);
                this.ConfigFileController.SetDefaultFilePath(configurationItem.FilePath);
                this.Selected = configurationItem;
            }

            return configurationItem;
        }

        #endregion
        /// <summary>
        /// The caption's edition label comes from the first match in this order: free flag, process
        /// key, premium key, otherwise standard. A non-empty standard key is then validated against
        /// the default institution's tax id, and a failed check replaces the label with the free
        /// one. Returns null when the file does not exist.
        /// </summary>
        private IChooseConfigurationItem CreateItem(string filePath)
        {
            if (filePath.FileExists())
            {
                string text = string.Empty;
                string versionText = string.Empty;
                ConfigFile config = new ConfigFile(filePath, false);

                if (config.Register.IsFreeVersion)
                {
                    text += LegislatorVersion.Free.GetCategory();
                    versionText = LegislatorVersion.Free.GetDescription();
                }
                else if (config.ProcessKey.Key.IsNotNullOrEmpty())
                {
                    text += LegislatorVersion.Process.GetCategory();
                    versionText = LegislatorVersion.Process.GetDescription();
                }
                else if (config.PremiumKey.Key.IsNotNullOrEmpty())
                {
                    text += LegislatorVersion.Premium.GetCategory();
                    versionText = LegislatorVersion.Premium.GetDescription();

                }
                else
                {
                    text += LegislatorVersion.Standard.GetCategory();
                    versionText = LegislatorVersion.Standard.GetDescription();
                }

                var institution = config.Institutions.GetDefault();
                // Every exception from validation is swallowed, including one from reading TaxId
                // on a null institution, so the edition label chosen above is kept.
                try
                {
                    if (config.StandardKey.Key.IsNotNullOrEmpty())
                    {
                        if (!this.LicenseKeyValidatorController.IsValid(config.StandardKey.Key, institution.TaxId, this.LicenseKeyValidatorController.GetLicenseType(config.StandardKey.Key)))
                        {
                            // Assignment rather than appending discards the label built above and
                            // puts the free category in its place.
                            text = LegislatorVersion.Free.GetCategory();
                            versionText = LegislatorVersion.Free.GetDescription();
                        }
                        // Whenever the validator's KeyInfo is set, the key type and expiry date
                        // are appended in parentheses, even if the label was just reset to free.
                        if (this.LicenseKeyValidatorController.KeyInfo.IsNotNull()) text += " (" + this.LicenseKeyValidatorController.KeyInfo.Type.GetDescription() + " do " + this.LicenseKeyValidatorController.KeyInfo.ExpirationDate.ToShortDateStringPL() + ")";

                    }
                }
                catch // Obsługa bez klucza
                {
                }

                // Resulting caption: category, optional key info, then " - " plus the institution
                // name when it is non-empty, then " Plik: " plus the file's short name.
                if (institution.IsNotNull() && institution.Name.IsNotNullOrEmpty()) text += " - " + institution.Name;
                text += " Plik: " + filePath.FileGetShortName();
                // Alongside both texts, the item carries the config's registered skin name.
                return new ChooseConfigurationItem() { FilePath = filePath, Text = text, VersionText = versionText, SkinName = config.Register.Skin};
            }
            return null;
        }

        /// <summary>
        /// Nothing is held that needs releasing; the body is empty.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }

}
