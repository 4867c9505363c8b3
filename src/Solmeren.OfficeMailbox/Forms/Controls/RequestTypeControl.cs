/*
 * A wizard step where the user picks a request type. Clicking any panel of an option selects the
 * radio item at the index stored in its Tag, and double-clicking raises GoToNext. RequestType
 * turns the selected item's value into a WizardTypes value, and swaps Zipx for LegalSupervision
 * while the pilot program is active. The presenter is created in OnLoad, so IsInPilotProgram does
 * nothing until the control has loaded. On its first successful call, IsInPilotProgram rewrites
 * the first option and may remove the RIO opinion option.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.Security.Authorization;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public partial class RequestTypeControl : BaseWizardControl, IRequestTypeControlView
    {
        private const string RedactionProposalText = "Służy do tworzenia nowego wniosku o ogłoszenie aktów w Dzienniku Urzędowym." +
              "Za pomocą tego kreatora można utworzyć wniosek<b> zawierający akty sporządzone" + "w VELVENEX XML lub Legislator</b>";

        private const string SupervisionProposalText = "<b>Wniosek o ogłoszenie w Dz. Urz. i do nadzoru Wojewody / RIO</b>  Służy do przekazania aktów celem ich ogłoszenia w Dzienniku Urzędowym Województwa, oraz przekazania aktów w trybie nadzoru do Wojewody i/lub Regionalnej Izby Obrachunkowej.";

        private RequestTypeControlPresenter presenter;
        private bool isInPilotProgramActive;

        public RequestTypeControl()
        {
            InitializeComponent();
        }

        public WizardTypes? RequestType
        {
            get
            {
                // A SelectedIndex of -1 means nothing is picked, so the result is null and not a
                // default type.
                if (radRequestType.SelectedIndex == -1)
                {
                    return null;
                }
                else
                {
                    // The item's Value is used here, not its index. The items hold the values 0,
                    // 1, 2, 3 and 7, so index 4 gives 7.
                    int type = (int)(radRequestType.Properties.Items[radRequestType.SelectedIndex].Value);
                    var requestType = (WizardTypes)type;

                    //nadpisanie pilotażu
                    if (requestType == WizardTypes.Zipx && isInPilotProgramActive)
                        requestType = WizardTypes.LegalSupervision;

                    return requestType;
                }
            }
        }

        public bool IsPilotProgramEnabled { get; set; }

        public bool Validate()
        {
            // OnValidate gets the selection state, but the method returns the base class's result,
            // not isValid.
            bool isValid = radRequestType.SelectedIndex != -1;
            OnValidate(isValid);
            return base.Validate();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter exists before base.OnLoad raises Load. Every earlier call to
            // IsInPilotProgram skips all its work.
            presenter = new RequestTypeControlPresenter(this, GetMasterPresenter());

            base.OnLoad(e);
        }

        /// <summary>
        /// Shows either the supervision or the redaction text and icon on the first option, then
        /// applies the RIO visibility rule.
        /// </summary>
        private void SetPilotageButton(bool isInPilotProgam)
        {
            if (isInPilotProgam)
            {
                lblMelberelProposalText.Text = SupervisionProposalText;
                pictureBoxMELBEREL.Image = Properties.Resources.LegalSupervision32;
            }
            else
            {
                lblMelberelProposalText.Text = RedactionProposalText; 
                pictureBoxMELBEREL.Image = Properties.Resources.ZipxIcon;
            }

            // The opinion option stays only for senders whose name contains "solmeren", in any
            // case, or who belong to the Dolnoslaskie voivodeship.
            if (!IsRioOpinnionVisible())
            {
                var radioItem = GetRioOpinnionRadioButton();
                // Once the item is removed, the lookup returns null. Later calls therefore skip
                // the removal and the height reduction.
                if (radioItem != null)
                {
                    radRequestType.Properties.BeginUpdate();
                    radRequestType.Properties.Items.Remove(radioItem);
                    radRequestType.Properties.EndUpdate();

                    //resize these shittengs
                     this.Controls.Remove(rioGroupControl);                    
                     // Removing the 69-pixel RIO group shrinks three heights: the radio group from
                     // 347 to 278, panel1 from 351 to 282, and the control from 351 to 282. This
                     // keeps the remaining options aligned.
                     radRequestType.Height -= rioGroupControl.Height;
                     panel1.Height -= rioGroupControl.Height;
                     Height -= rioGroupControl.Height;
                }
            }
        }

        /// <summary>
        /// Searches by item value, not position, so it still finds the item after the list changes.
        /// It returns null if no item matches.
        /// </summary>
        RadioGroupItem GetRioOpinnionRadioButton()
        {
            RadioGroupItem result = null;
            foreach (RadioGroupItem item in radRequestType.Properties.Items)
            {
                if ((int)item.Value == (int)WizardTypes.RioOpinion)
                {
                    result = item;
                    break;
                }
            }
            return result;
        }

        private bool isCheckedInProgram = false;
        /// <summary>
        /// Every path returns false. The pilot state is kept in isInPilotProgramActive and read by
        /// RequestType.
        /// </summary>
        public bool IsInPilotProgram()
        {
            try
            {
                if (presenter != null)
                {
                    if (!isCheckedInProgram)
                    {
                        // If this call or SetPilotageButton throws, the flag below is not set, so
                        // the next call tries again.
                        isInPilotProgramActive = presenter.IsInPIlotProgram();
                        SetPilotageButton(isInPilotProgramActive);
                    }
                    isCheckedInProgram = true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool IsRioOpinnionVisible()
        {
            // GetSender's result is used directly. Its Name is matched without regard to case.
            var sender = GetMasterPresenter().GetSender();
            if (sender.Name.ToLower().Contains("solmeren"))
                return true;
            if (sender.VoivodeshipId == CommonShared.Enumerations.Voivodeship.DOLNOSLASKIE.ToInt())
                return true;

            return false;
        }


        public event EventHandler<EventArgs> GoToNext;
        public event EventHandler<EventArgs> RequestTypeHasChanged;


        private bool ShowActionForCurrentUser()
        {
            try
            {
                return presenter.IsInPIlotProgram();
            }
            catch
            {
            }

            return false;
        }

        private void radRequestType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Listeners are told about the change before input validation runs again.
            if (RequestTypeHasChanged != null)
                RequestTypeHasChanged(this, EventArgs.Empty);
            OnValidateInput();
        }

        private void grProposal_Click(object sender, EventArgs e)
        {
            // The Tag is a radio index, not a WizardTypes value. For example, labelRioDocument's
            // Tag "4" selects the fifth item, whose value is 7.
            radRequestType.SelectedIndex = (sender as Control).Tag.ToInt();
        }

        private void grProposal_DoubleClick(object sender, EventArgs e)
        {
            // Raises GoToNext without checking whether the step is valid.
            if (GoToNext != null)
            {
                GoToNext(this, EventArgs.Empty);
            }
        }
    }
}
