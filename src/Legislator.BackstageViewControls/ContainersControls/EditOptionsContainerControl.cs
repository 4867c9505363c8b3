/*
 * Builds check boxes and one choice box bound to EditorSettings. The base fills them on LoadData
 * and writes back only the user's changes. Each write raises AdvencedOptionsChanged through
 * OnOptionChanged. The orphans-and-widows option also raises its own event.
 */
using System;
using System.Linq;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// "Ustawienia dokumentów": how documents are written and checked (editor settings).
    /// </summary>
    public class EditOptionsContainerControl : OptionsListContainerControlBase, IEditOptionsContainerControl
    {
        public EditOptionsContainerControl(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;

            AddHeader("Edycja");
            AddCheck("Sprawdzaj pisownię", () => Settings.UseSpellChecker, x => Settings.UseSpellChecker = x);
            AddCheck("Sprawdzaj pisownię podczas pisania", () => Settings.SpellCheckAsYouType, x => Settings.SpellCheckAsYouType = x);
            AddCheck("Nie usuwaj wdów i sierot", () => Settings.DisableRemovingOrphansAndWidows, x =>
            {
                // The setter runs inside the base's Changed, so
                // DisableRemovingOrphansAndWidowsChanged fires after the write and before
                // AdvencedOptionsChanged.
                Settings.DisableRemovingOrphansAndWidows = x;
                DisableRemovingOrphansAndWidowsChanged?.Invoke(this, EventArgs.Empty);
            });
            AddCheck("Twórz dokumenty z pustą datą", () => Settings.CreateDocumentsWithEmptyDate, x => Settings.CreateDocumentsWithEmptyDate = x);

            AddHeader("Struktura aktu");
            AddCheck("Zezwalaj na paragrafy", () => Settings.AllowParagraphs, x => Settings.AllowParagraphs = x);
            AddCheck("Zezwalaj na paragrafy w załącznikach", () => Settings.AllowAttachmentsParagraphs, x => Settings.AllowAttachmentsParagraphs = x);
            AddCheck("Twórz prosty XML w załącznikach", () => Settings.GenerateSimpleXmlInAttachments, x => Settings.GenerateSimpleXmlInAttachments = x);
            AddCheck("Krótkie przypisy w tekstach jednolitych i ujednoliconych", () => Settings.ShortFootnotesInConsolidationAndUnified, x => Settings.ShortFootnotesInConsolidationAndUnified = x);

            AddHeader("Załączniki");
            AddCheck("Zezwalaj na załączniki binarne w dowolnym formacie", () => Settings.AllowAnyFormatOfBinaryAttachments, x => Settings.AllowAnyFormatOfBinaryAttachments = x);
            AddCheck("Nie pytaj o zamianę załączników binarnych na PDF", () => Settings.DoNotAskToConvertBinaryAttachmentsToPdf, x => Settings.DoNotAskToConvertBinaryAttachmentsToPdf = x);

            AddHeader("Śledzenie zmian");
            // The combo's index and this list's index are the same, so the two lambdas below can
            // convert between a selected index and an enum value through the list.
            var strategies = Enum.GetValues(typeof(UnitTrackingChangesStrategy)).Cast<UnitTrackingChangesStrategy>().ToList();
            // The descriptions are stripped of "<b>" and "</b>" before they become plain combo
            // items.
            AddChoice("Akceptacja zmian", strategies.Select(x => x.GetDescription().Replace("<b>", string.Empty).Replace("</b>", string.Empty)).ToArray(),
                      () => strategies.IndexOf(Settings.DeafultUnitTrackingChangesStrategy),
                      x => Settings.DeafultUnitTrackingChangesStrategy = strategies[x]);
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        private EditorSettingsData Settings => ConfigFileController.ConfigFile.EditorSettings;

        public event EventHandler DisableRemovingOrphansAndWidowsChanged;
        public event EventHandler AdvencedOptionsChanged;

        /// <summary>
        /// Called by the base after a user change has been written.
        /// </summary>
        protected override void OnOptionChanged()
        {
            AdvencedOptionsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
