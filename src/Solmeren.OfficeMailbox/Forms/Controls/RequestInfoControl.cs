/*
 * A wizard step that shows the sender and recipient institutions in read-only boxes and collects
 * the request number, request date and the sender's position from the user. The presenter is built
 * in OnLoad, so RequestInfo and the request-type heading in SetRecipient rely on the control
 * having loaded first. Each editable field's change handler shows or hides its red asterisk and
 * then calls OnValidateInput. FirstName and LastName live only in fields, not on screen, and reach
 * the outside world through the SaveSenderSettings event.
 */
using System;
using static System.CommonSharedTypeExtensions;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

using DevExpress.XtraEditors;

using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.OfficeMailbox.Request;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public partial class RequestInfoControl : BaseWizardControl, IRequestInfoControlView
    {
        /// <summary>
        /// Null until OnLoad runs, so reading RequestInfo before the control loads throws a
        /// NullReferenceException.
        /// </summary>
        private RequestInfoControlPresenter presenter;

        public RequestInfoControl()
        {
            InitializeComponent();
        }

        public RequestInfo RequestInfo
        {
            get
            {
                return this.presenter.RequestInfo;
            }
        }

        /// <summary>
        /// The save button becomes visible only if a handler is already subscribed when this runs;
        /// subscribing later leaves it hidden.
        /// </summary>
        public void SetSender(Institution sender)
        {
            if (SaveSenderSettings.IsNotNull())
            {
                this.btnSaveSenderSettings.Visible = true;
            }

            // Takes the first contact of type Email; with none, the email box is set to an empty
            // string rather than left unchanged.
            var contact = sender.Contacts.Where(x => x.ContactType == ContactType.Email).FirstOrDefault();

            this.txtSenderEmail.Text = contact == null ? string.Empty : contact.ContactData;
            this.txtSenderName.Text = sender.Name;
            this.txtSenderTaxpayerId.Text = sender.NIP;

            // Only the first address is shown; with no addresses, the address boxes keep whatever
            // text they held before.
            if (sender.Addresses.Count() > 0)
            {
                this.txtSenderCommune.Text = sender.Addresses[0].District;
                this.txtSenderCountry.Text = sender.Addresses[0].CountryCode;
                this.txtSenderPlaceNumber.Text = sender.Addresses[0].FlatNo;
                this.txtSenderPostcode.Text = sender.Addresses[0].PostCode;
                this.txtSenderPostOffice.Text = sender.Addresses[0].Post;
                this.txtSenderProvince.Text = sender.Addresses[0].Voivodeship;
                this.txtSenderDistrict.Text = sender.Addresses[0].County;
                this.txtSenderStreetNumber.Text = sender.Addresses[0].BuildingNo;
                this.txtSenderPlaceNumber.Text = sender.Addresses[0].FlatNo;
                this.txtSenderPostcode.Text = sender.Addresses[0].PostCode;
                this.txtSenderStreet.Text = sender.Addresses[0].StreetName;
                this.txtSenderStreetNumber.Text = sender.Addresses[0].BuildingNo;
                this.txtSenderTown.Text = sender.Addresses[0].City;
                this.txtSenderStreetPrefix.Text = sender.Addresses[0].StreetSymbol.ToString();
            }
        }

        /// <summary>
        /// Fills the recipient boxes from the first address only, then picks the section heading
        /// from the presenter's request type.
        /// </summary>
        public void SetRecipient(Institution recipient)
        {
            this.txtRecipientName.Text = recipient.Name;

            if (recipient.Addresses.Count() > 0)
            {
                this.txtRecipientPlaceNumber.Text = recipient.Addresses[0].FlatNo;
                this.txtRecipientPostcode.Text = recipient.Addresses[0].PostCode;
                this.txtRecipientStreet.Text = recipient.Addresses[0].StreetName;
                this.txtRecipientStreetNumber.Text = recipient.Addresses[0].BuildingNo;
                this.txtRecipientTown.Text = recipient.Addresses[0].City;
                this.txtRecipientStreetPrefix.Text = recipient.Addresses[0].StreetSymbol.ToString();
            }

            // If the presenter is not yet created, the exception is swallowed and the heading
            // keeps its designer text; request types other than the two below also keep it.
            try
            {
                if (presenter.RequestType == WizardTypes.Withdraw)
                {
                    lblProposalDataText.Text = "Dane wniosku o wycofanie";
                }

                if (presenter.RequestType == WizardTypes.RioOpinion)
                {
                    lblProposalDataText.Text = "Dane wniosku";
                }
            }
            catch { }
        }

        public string Number
        {
            get
            {
                return this.txtRequestId.Text;
            }
            set
            {
                this.txtRequestId.Text = value;
            }
        }

        /// <summary>
        /// The date editor reports a cleared value as DateTime.MinValue, which is what the date
        /// handler checks for.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.dateRequestDate.DateTime;
            }
            set
            {
                this.dateRequestDate.DateTime = value;
            }
        }

        /// <summary>
        /// Held only in this field with no editor behind it, so it stays empty unless set from
        /// outside; it is forwarded when the save button is clicked.
        /// </summary>
        private string firstName = string.Empty;
        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                this.firstName = value;
            }
        }

        private string lastName = string.Empty;
        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }

        public string Position
        {
            get
            {
                return this.txtPosition.Text;
            }
            set
            {
                this.txtPosition.Text = value;
            }
        }
        /// <summary>
        /// Creating the presenter before base.OnLoad makes it available to any Load event handlers,
        /// since base.OnLoad raises Load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.presenter = new RequestInfoControlPresenter(this, this.GetMasterPresenter());
            base.OnLoad(e);
        }

        private void txtRequestId_EditValueChanged(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as missing, so "  " shows the asterisk
            // just as an empty box does.
            this.lblRequestIdError.Visible = string.IsNullOrEmpty(txtRequestId.Text.Trim());
            this.OnValidateInput();
        }

        private void txtRequestDate_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared date compares equal to DateTime.MinValue and shows the asterisk; any
            // picked date hides it.
            this.lblRequestDateError.Visible = this.dateRequestDate.DateTime == DateTime.MinValue;
            this.OnValidateInput();
        }

        private void txtFirstName_EditValueChanged(object sender, EventArgs e)
        {
            this.OnValidateInput();
        }

        private void txtLastName_EditValueChanged(object sender, EventArgs e)
        {
            this.OnValidateInput();
        }

        private void txtPosition_EditValueChanged(object sender, EventArgs e)
        {
            // Same rule as the request number: empty or whitespace-only text shows the asterisk.
            this.lblPositionError.Visible = string.IsNullOrEmpty(txtPosition.Text.Trim());
            this.OnValidateInput();
        }

        public event SaveSenderSettingsHandler SaveSenderSettings;
        private void btnSaveSenderSettings_Click(object sender, EventArgs e)
        {
            // The stored first and last name and the position are passed to the handler.
            if (SaveSenderSettings.IsNotNull())
            {
                // The position text is passed untrimmed and without checking the asterisk, so an
                // empty position can be sent.
                SaveSenderSettings.Invoke(this.FirstName, this.LastName, this.txtPosition.Text);
            }
        }
    }
}
