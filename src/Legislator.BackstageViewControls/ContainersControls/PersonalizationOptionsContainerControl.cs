using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// "Personalizacja" on the start page: the user's own data, which the user may change while
    /// the options are locked by the administrator's password.
    /// </summary>
    public class PersonalizationOptionsContainerControl : OptionsListContainerControlBase, IPersonalizationOptionsContainerControl
    {
        public PersonalizationOptionsContainerControl(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;

            AddHeader("Dane użytkownika");
            AddText("Imię i nazwisko", () => Settings.UserName, x => Settings.UserName = x);
            AddText("Inicjały", () => Settings.Initials, x => Settings.Initials = x);
            AddText("Stanowisko", () => Settings.UserFunction, x => Settings.UserFunction = x);
            AddText("Komórka organizacyjna", () => Settings.UserOrganizationalUnit, x => Settings.UserOrganizationalUnit = x);
            AddText("Telefon", () => Settings.UserPhone, x => Settings.UserPhone = x);
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        private EditorSettingsData Settings => ConfigFileController.ConfigFile.EditorSettings;
    }
}
