/*
 * Binds text boxes to the default institution, its general address and its contact data in the
 * configuration. Reading Institution or Address can add a missing institution or address, so the
 * first LoadData may already change the configuration. Two buttons go through the mailbox helper:
 * one downloads the institution and reloads the editors on success, the other sends the current
 * institution. Errors from either are shown in a message box.
 */
using System;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// "Profil instytucji": the default institution (its name, tax and statistical numbers,
    /// general address and contact), which the licence keys are checked against; its data can be
    /// taken from the official mailbox and sent back to it.
    /// </summary>
    public class InstitutionOptionsContainerControl : OptionsListContainerControlBase, IInstitutionOptionsContainerControl
    {
        public InstitutionOptionsContainerControl(IConfigFileControllerSingleton configFileController, IOfficeMailboxHelperControllerSingleton officeMailboxHelper,
                                                   IMessageBoxControllerSingleton messageBoxController)
        {
            ConfigFileController = configFileController;
            MessageBoxController = messageBoxController;
            OfficeMailboxHelper = officeMailboxHelper;

            AddHeader("Instytucja");
            // Each getter and setter goes through Institution again, so every editor refers to
            // whichever institution is default at that moment.
            AddText("Nazwa", () => Institution.Name, x => Institution.Name = x);
            AddText("NIP", () => Institution.TaxId, x => Institution.TaxId = x);
            AddText("REGON", () => Institution.Regon, x => Institution.Regon = x);
            AddText("Adres e-mail", () => Institution.Email, x => Institution.Email = x);

            AddHeader("Adres");
            // Address is looked up, or created, anew on each access.
            AddText("Ulica", () => Address.Street, x => Address.Street = x);
            AddText("Numer budynku", () => Address.BuildingNumber, x => Address.BuildingNumber = x);
            AddText("Numer lokalu", () => Address.FlatNumber, x => Address.FlatNumber = x);
            AddText("Kod pocztowy", () => Address.PostCode, x => Address.PostCode = x);
            AddText("Miejscowość", () => Address.City, x => Address.City = x);
            AddText("Gmina", () => Address.District, x => Address.District = x);
            AddText("Powiat", () => Address.County, x => Address.County = x);
            AddText("Województwo", () => Address.Voivodeship, x => Address.Voivodeship = x);

            AddHeader("Kontakt");
            AddText("Telefon", () => Institution.Contact.Phone, x => Institution.Contact.Phone = x);
            AddText("Faks", () => Institution.Contact.Fax, x => Institution.Contact.Fax = x);
            AddText("Adres e-mail do kontaktu", () => Institution.Contact.Email, x => Institution.Contact.Email = x);
            AddText("Biuletyn Informacji Publicznej", () => Institution.Contact.BIP, x => Institution.Contact.BIP = x);

            AddHeader("Urzędowa Poczta Elektroniczna");
            AddButton("Pobierz dane instytucji z UPE", () => RunMailbox(() =>
            {
                // The editors are refilled only on a true result; the base ignores the change
                // events raised while it refills.
                if (OfficeMailboxHelper.DownloadInstitution(false))
                {
                    LoadData();
                }
            }));
            // Sends the object the editors write into, with whatever the user has typed so far.
            AddButton("Zapisz dane instytucji w UPE", () => RunMailbox(() => OfficeMailboxHelper.SaveInstitutionInMinero(Institution)));
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }
        public IOfficeMailboxHelperControllerSingleton OfficeMailboxHelper { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// The default institution; with none in the configuration a new one is added and made the
        /// main one, so that what is typed is kept.
        /// </summary>
        private InstitutionData Institution
        {
            get
            {
                var institutions = ConfigFileController.ConfigFile.Institutions;
                // With an empty list, a new institution marked as main is added, so GetDefault has
                // one to return; a non-empty list is left as it is.
                if (institutions.Count == 0)
                {
                    var institution = new InstitutionData().Default;
                    institution.IsMain = true;
                    institutions.Add(institution);
                }
                return institutions.GetDefault();
            }
        }

        /// <summary>
        /// The institution's general address, added when it has none.
        /// </summary>
        private InstitutionAddressData Address
        {
            get
            {
                // Institution is read twice here, and each read can itself add an institution.
                var address = Institution.GetDefaultAddress();
                if (address.IsNull())
                {
                    // The new address is typed General and added to the institution, so the next
                    // access finds it instead of creating another.
                    address = new InstitutionAddressData { AddressType = InstitutionAddressType.General };
                    Institution.Addresses.Add(address);
                }
                return address;
            }
        }

        /// <summary>
        /// Any exception from the mailbox call is shown rather than passed on.
        /// </summary>
        private void RunMailbox(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
        }
    }
}
