/*
 * Builds an options page of check boxes, buttons and text boxes whose getters and setters read and
 * write the EditorSettings and Administrative sections of the configuration. The configuration
 * controller is reached through the message-box controller's log-file controller. The base class
 * fills every editor on LoadData and writes a value back only when the user changes it. After each
 * such write, OnOptionChanged raises AdvencedOptionsChanged. Of the two buttons, one opens a modal
 * dialog on the operations-log settings and the other only raises ShowSignaturesForm for whoever
 * listens.
 */
using System;
using System.Windows.Forms;
using Legislator.BackstageViewControls.Forms;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// "Ustawienia zaawansowane": PDF output, the program's panes and locks, the administrator's
    /// switches, the operations log (DbLogSettingsDialogForm) and the signatures of the document in front.
    /// </summary>
    public class AdvencedOptionsContainerControl : OptionsListContainerControlBase, IAdvencedOptionsContainerControl
    {
        public AdvencedOptionsContainerControl(IMessageBoxControllerSingleton messageBoxController)
        {
            // The order matters: each of the next two lines reads the property set by the line
            // before it.
            MessageBoxController = messageBoxController;
            LogFileController = messageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;

            AddHeader("Pliki PDF");
            // The lambdas go through Settings on every call, so the editors follow whatever
            // ConfigFile object the controller holds at the next LoadData.
            AddCheck("Dołączaj listę podpisów do pliku PDF", () => Settings.AppendSignatureListToPdf, x => Settings.AppendSignatureListToPdf = x);
            AddCheck("Otwieraj PDF w oknie podglądu", () => Settings.OpenPdfInPreviewWindow, x => Settings.OpenPdfInPreviewWindow = x);
            AddCheck("Zabezpieczaj pliki PDF", () => Settings.SecurePdfFiles, x => Settings.SecurePdfFiles = x);

            AddHeader("Program");
            AddCheck("Pokazuj treść dokumentu zablokowanego", () => Settings.ShowDocumentContentWhenLocked, x => Settings.ShowDocumentContentWhenLocked = x);
            AddCheck("Pokazuj panel struktury", () => Settings.StructurePaneVisibility, x => Settings.StructurePaneVisibility = x);
            AddCheck("Pokazuj panel wszystkich stylów", () => Settings.AllStylesPaneVisibility, x => Settings.AllStylesPaneVisibility = x);
            AddCheck("Wyłącz współpracę z programem Word", () => Settings.DisabledWord, x => Settings.DisabledWord = x);
            AddCheck("Wyłącz powiadomienia", () => Settings.DisableCrmNotifications, x => Settings.DisableCrmNotifications = x);

            AddHeader("Administracja");
            AddCheck("Wyłącz automatyczną aktualizację", () => Administrative.DisableAutoUpdate, x => Administrative.DisableAutoUpdate = x);
            AddCheck("Aktualizuj dane instytucji przy starcie", () => Administrative.UpdateInstitutionOnStartup, x => Administrative.UpdateInstitutionOnStartup = x);
            AddCheck("Zabezpiecz edycję szablonów hasłem", () => Administrative.SecureEditingOfTemplates, x => Administrative.SecureEditingOfTemplates = x);
            AddCheck("W wersji sieciowej używaj tylko szablonów zdalnych", () => Administrative.InNetworkVersionUseOnlyRemoteTemplates, x => Administrative.InNetworkVersionUseOnlyRemoteTemplates = x);
            AddCheck("Nie zamykaj programu po zakończeniu prac redakcyjnych", () => Administrative.DonotCloseLegislatorAfterRedationWorksFinish, x => Administrative.DonotCloseLegislatorAfterRedationWorksFinish = x);
            AddButton("Dziennik operacji…", () =>
            {
                // The dialog edits the DbLog object in place; the using block disposes it as soon
                // as ShowDialog returns, with the page's form as owner.
                using (var dialog = new DbLogSettingsDialogForm(Administrative.DbLog, MessageBoxController))
                {
                    dialog.ShowDialog(FindForm());
                }
            });
            // The page shows nothing itself; without a subscriber the click does nothing.
            AddButton("Lista podpisów…", () => ShowSignaturesForm?.Invoke(this, EventArgs.Empty));

            AddHeader("Dane przestrzenne (GML)");
            // The last argument makes the base add an 80-pixel-high MemoEdit instead of a one-line
            // TextEdit.
            AddText("Podstawa prawna", () => Settings.GmlLegalBasisText, x => Settings.GmlLegalBasisText = x, true);
            AddText("Tytuł", () => Settings.GmlTitleText, x => Settings.GmlTitleText = x, true);
        }

        public ILogFileControllerSingleton LogFileController { get; }
        public IConfigFileControllerSingleton ConfigFileController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Both properties are evaluated again on each access, not cached.
        /// </summary>
        private EditorSettingsData Settings => ConfigFileController.ConfigFile.EditorSettings;
        private AdministrativeData Administrative => ConfigFileController.ConfigFile.Administrative;

        public event EventHandler ShowSignaturesForm;
        public event EventHandler AdvencedOptionsChanged;

        /// <summary>
        /// The base calls this from Changed after the new value is written, so listeners already
        /// see it in the configuration; the base's OptionChanged follows.
        /// </summary>
        protected override void OnOptionChanged()
        {
            AdvencedOptionsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
