/*
 * Shows the request forms as pin items grouped in tabs and reports the user's pick to the host: a
 * form through RequestSelected, or a chosen .zip file path through OpenRequest. Each item click
 * handler sets SelectedRequestType, whose setter also switches the visible tab, then raises
 * RequestSelected with that type and the BaseRequestType derived from it. The supervision handlers
 * first call ValidateSupervisonConfig, which reads IsSupervisonRedirect, EpuapControllerSingleton,
 * ConfigFile and MessageBoxController, so the host must set these before the user clicks.
 * Assigning OfficeMailboxController filters item visibility once, at assignment, so items added
 * later by SetSuperVisionRedirectMessage are not filtered by an earlier assignment.
 */
using Solmeren.OfficeMailbox.Common;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.ePUAP.UI.Controllers;
using Legislator.ePUAP.UI.Properties;
using Legislator.Forms.Controllers;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Legislator.ePUAP.UI.Controls
{
    internal partial class FormsListControl : DevExpress.XtraEditors.XtraUserControl
    {
        public IOfficeMailboxHelperControllerSingleton OfficeMailboxController
        {
            get
            {
                return _OfficeMailboxController;
            }

            set
            {
                _OfficeMailboxController = value;
                // Assigning null only stores it and leaves item visibility as it was.
                if (value.IsNotNull())
                {
                    var symbols = value.GetAvailableSymbolsForSpecificInstitution();
                    if (symbols.IsNotNull())
                    {
                        // Only pin items with a non-empty Description take part, so btnOpen (null
                        // Description) and the runtime supervision message item stay as they are.
                        foreach (var item in Extenstions.GetFormControls<RecentPinItem>(this).Where(x => x.Description.IsNotNullOrEmpty()))
                        {
                            // An item is visible only when its Description exactly matches a
                            // returned symbol, e.g. "e_Nadzor" must be in the list; an empty
                            // symbol list hides every described item.
                            item.Visible = symbols.ToList().Contains(item.Description);
                            item.ShowDescription = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the enum's default value until the setter runs, and writing this field directly
        /// would not move the selected tab.
        /// </summary>
        private RequestTypes _SelectedRequestType;
        private IOfficeMailboxHelperControllerSingleton _OfficeMailboxController;

        public event RequestSelectedEventHandler RequestSelected;
        public event OpenRequestEventHandler OpenRequest;

        public RequestTypes SelectedRequestType
        {
            get { return _SelectedRequestType; }
            set
            {
                _SelectedRequestType = value;
                // Values not listed, if any, are still stored but leave the selected tab
                // unchanged; ENADZ_OBJASNIENIE_OGLOSZONE has no click handler here but still
                // selects the tabEnadzor tab when set from outside.
                switch (value)
                {
                    case RequestTypes.AN_F_W_MELBEREL:
                        recentItemControl.SelectedTab = tabRDU;
                        break;

                    case RequestTypes.RAND_F_W_IZB:
                    case RequestTypes.RPDK_F_IZB:
                    case RequestTypes.RODR_F_IZB:
                        recentItemControl.SelectedTab = tabRio;
                        break;

                    case RequestTypes.ENADZ_OGLOSZ_SRODEK:
                    case RequestTypes.ENADZ_OBJASNIENIE_OGLOSZONE:
                    case RequestTypes.ENADZ_FORMULARZ:
                    case RequestTypes.ENADZ_PISMO_DODATKOWE:
                        recentItemControl.SelectedTab = tabEnadzor;
                        break;

                    case RequestTypes.AN_F_W_A_N:
                        recentItemControl.SelectedTab = tabRDU_Cancel;
                        break;
                }
            }
        }

        public Solmeren.Common.Attributes.BaseRequestTypes BaseRequestType
        {
            get
            {
                // Derived again on each read from the current SelectedRequestType, so handlers set
                // SelectedRequestType before raising RequestSelected with this value.
                return SelectedRequestType.GetMineroRequestVariables().BaseType;
            }
        }

        public IEpuapControllerSingleton EpuapControllerSingleton { get; set; }

        public bool IsSupervisonRedirect { get; set; }

        public ConfigFile ConfigFile { get; set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; set; }

        public FormsListControl()
        {
            // Captions are overwritten after InitializeComponent, because the items only exist
            // once it has run; taking item captions from the request type descriptions keeps each
            // label in step with the type its handler reports.
            InitializeComponent();
            eNadzorRecentStackPanel.Caption = "Nadzór prawny Wojewody nad aktami JST";
            rioRecentStackPanel.Caption = $"Nadzór prawny oraz proces opiniodawczy Regionalnej Izby Obrachunkowej nad aktami JST";
            rejectRecentStackPanel.Caption = $"Wycofanie aktów z publikacji w Dz. Urz. / z nadzoru RIO / Wojewody";
            AN_F_W_MELBEREL.Caption = RequestTypes.AN_F_W_MELBEREL.GetDescription();
            e_Nadzor.Caption = RequestTypes.ENADZ_OGLOSZ_SRODEK.GetDescription();
            e_Nadzor_Protocol.Caption = RequestTypes.ENADZ_PISMO_DODATKOWE.GetDescription();
            RioOpinion.Caption = RequestTypes.RAND_F_W_IZB.GetDescription();
            RioProtocol.Caption = RequestTypes.RPDK_F_IZB.GetDescription();
            Rio.Caption = RequestTypes.RODR_F_IZB.GetDescription();
            AN_F_W_A_N.Caption = RequestTypes.AN_F_W_A_N.GetDescription();
        }

        /// <summary>
        /// Appends a text item and a clickable letter item to the tabEnadzor panel; it does not set
        /// IsSupervisonRedirect, and each call adds both items again, so calling it twice shows
        /// duplicates.
        /// </summary>
        public void SetSuperVisionRedirectMessage(string message = null)
        {
            var messageText = "";

            // A null or empty message is replaced by the built-in multi-line text; a non-empty
            // message is shown as given.
            if (message.IsNullOrEmpty())
            {
                messageText += $"Urząd Wojewódzki udostępnił w systemie ePUAP dedykowaną skrytkę dla dokumentów przekazywanych w procesie nadzoru.\n";
                messageText += $"Na skrytce zostały udostępnione stosowne formularze (analogiczne jak te, które dotychczas dostępne były w Module Komunikacyjnym).\n";
                messageText += $"Wysyłki dokumentów możecie Państwo dokonać bezpośrednio z poziomu interfejsu systemu ePUAP, lub bezpośrednio z poziomu Edytora Aktów Prawnych Legislatora.\n";
                messageText += $"Szczegółowa instrukcja w tym zakresie dostępna jest do pobrania <tutaj>.\n";
            }

            // This item has no Description and no click handler, so it is display-only and
            // OfficeMailboxController filtering never hides it.
            var newDafultInfo = new RecentPinItem()
            {
                Name = "rpiSupervisionMessage",
                Visible = true,
                Caption = message.IsNullOrEmpty() ? messageText : message,
                PinButtonChecked = true,
                PinButtonVisibility = RecentPinButtonVisibility.Always,
                GlyphHover = null
            };

            eNadzorRecentStackPanel.Items.Add(newDafultInfo);

            var newDafultInfoLink = new RecentPinItem()
            {
                Name = "e_Nadzor_Letter",
                Visible = true,
                Caption = "Pismo z odpowiedzią na pytanie nadzoru",
                Description = "e_Nadzor_Letter",
                PinButtonChecked = false,
                PinButtonVisibility = RecentPinButtonVisibility.Always,
                GlyphHover = null
            };
            // Wired in code because this item is created at run time rather than in
            // InitializeComponent.
            newDafultInfoLink.ItemClick += E_Nadzor_Letter_ItemClick;

            eNadzorRecentStackPanel.Items.Add(newDafultInfoLink);
        }
        private void AN_F_W_MELBEREL_ItemClick(object sender, RecentItemEventArgs e)
        {
            SelectedRequestType = RequestTypes.AN_F_W_MELBEREL;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        private void e_Nadzor_ItemClick(object sender, RecentItemEventArgs e)
        {
            // When validation fails the handler returns before touching SelectedRequestType, so
            // the tab and previous selection stay unchanged.
            if (!ValidateSupervisonConfig())
                return;

            SelectedRequestType = RequestTypes.ENADZ_OGLOSZ_SRODEK;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        /// <summary>
        /// Returns true at once when IsSupervisonRedirect is false. Otherwise it returns true only
        /// if EpuapControllerSingleton is set and ValidateConfiguration(ConfigFile) does not throw;
        /// a thrown exception's message is shown as a warning through MessageBoxController and
        /// false is returned, and a null EpuapControllerSingleton yields false with no message.
        /// </summary>
        private bool ValidateSupervisonConfig()
        {
            var res = false;
            if (IsSupervisonRedirect)
            {
                if (EpuapControllerSingleton.IsNotNull())
                {
                    try
                    {
                        EpuapControllerSingleton.ValidateConfiguration(ConfigFile);
                        res = true;
                    }
                    catch (Exception e)
                    {
                        MessageBoxController.ShowWarning(e.Message);
                    }
                }
            }
            else
            {
                res = true;
            }

            return res;
        }

        private void RioOpinion_ItemClick(object sender, RecentItemEventArgs e)
        {
            SelectedRequestType = RequestTypes.RAND_F_W_IZB;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        private void RioProtocol_ItemClick(object sender, RecentItemEventArgs e)
        {
            SelectedRequestType = RequestTypes.RPDK_F_IZB;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        private void Rio_ItemClick(object sender, RecentItemEventArgs e)
        {
            SelectedRequestType = RequestTypes.RODR_F_IZB;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        private void AN_F_W_A_N_ItemClick(object sender, RecentItemEventArgs e)
        {
            SelectedRequestType = RequestTypes.AN_F_W_A_N;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        private void btnOpen_ItemClick(object sender, RecentItemEventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The filter limits the dialog to .zip files; the file itself is not opened here,
                // only its path is passed on.
                dlg.Filter = "Plik wniosku (*.zip)|*.zip";
                // OpenRequest is raised only when the user confirms with OK; cancelling does
                // nothing, and the using block disposes the dialog either way.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (OpenRequest != null)
                    {
                        OpenRequest(sender, dlg.FileName);
                    }
                }
            }
        }

        private void E_Nadzor_Protocol_ItemClick(object sender, RecentItemEventArgs e)
        {
            if (!ValidateSupervisonConfig())
                return;

            SelectedRequestType = RequestTypes.ENADZ_PISMO_DODATKOWE;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, BaseRequestType);
            }
        }

        private void E_Nadzor_Letter_ItemClick(object sender, RecentItemEventArgs e)
        {
            if (!ValidateSupervisonConfig())
                return;

            // Unlike the other handlers, this one passes BaseRequestTypes.Free instead of the
            // BaseRequestType derived from ENADZ_FORMULARZ.
            SelectedRequestType = RequestTypes.ENADZ_FORMULARZ;
            if (RequestSelected.IsNotNull())
            {
                RequestSelected(sender, SelectedRequestType, Solmeren.Common.Attributes.BaseRequestTypes.Free);
            }
        }

    }
}
