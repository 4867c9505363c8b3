/*
 * Opens MINERO wizard windows and runs the MINERO login check, using the three injected
 * controllers and the shared config file reached through MessageBoxController. Validate gets the
 * credentials either from a dialog or from the config and writes them back to the config. It then
 * asks OfficeMailboxController for the user data and for the ePUAP supervision redirect state. If
 * the server demands it, CheckPassword forces a password change. Each ShowWizard overload copies
 * the redirect fields into the new form, so the form reflects the last Validate call. Before any
 * Validate call those fields are false and null.
 */
namespace Legislator.ePUAP.UI.Controllers
{
    using Legislator.Configuration.Controllers;
    using Legislator.Forms.Controllers;
    using System;
    using Legislator.Configuration.Models;
    using System.Windows.Forms;
    using Solmeren.Zipx;
    using Solmeren.Common.Cryptography;
    using Solmeren.OfficeMailbox.Common;

    /// <summary>
    /// Singleton obsługi MINERO
    /// </summary>
    public class MineroControllerSingleton : IMineroControllerSingleton
    {
        /// <summary>
        /// Singleton MessageBox'ow
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Singleton metod uppowych
        /// </summary>
        public IOfficeMailboxHelperControllerSingleton OfficeMailboxController { get; }

        /// <summary>
        /// Pobiera Singleton do Epuap
        /// </summary>
        private IEpuapControllerSingleton EpuapControllerSingleton { get; set; }

        /// <summary>
        /// Określa czy ustawiono nadzór do Epuap 
        /// </summary>
        public bool IsSupervisonRedirect { get; set; }

        /// <summary>
        /// Skrzynka korespondencyjna w Epuap
        /// </summary>
        public string SupervisonCorrespondenceMailbox { get; set; }

        /// <summary>
        /// Skrzynka odpowiedzi w Epuap
        /// </summary>
        public string SupervisonCorrespondenceResponseMailbox { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="messageBoxController">Singleton obsługi powiadomień</param>
        /// <param name="officeMailboxController">Singleton obsługi metod uppowych</param>
        /// <param name="epuapControllerSingleton">Singleton obsługi Epuap</param>
        public MineroControllerSingleton(IMessageBoxControllerSingleton messageBoxController, IOfficeMailboxHelperControllerSingleton officeMailboxController, IEpuapControllerSingleton epuapControllerSingleton)
        {
            // The injected controllers are stored unchanged and passed on to every wizard this
            // class creates.
            MessageBoxController = messageBoxController;
            OfficeMailboxController = officeMailboxController;
            this.EpuapControllerSingleton = epuapControllerSingleton;
        }

        /// <summary>
        /// Otwiera okno z załączonym plikiem UPP
        /// </summary>
        /// <param name="fileName">Ścieżka do pliku UPP</param>
        public Form OpenRequestWizard(string fileName)
        {
            // This path hands the controllers to the form constructor instead of LoadData and does
            // not copy the supervision redirect fields.
            return new MineroWizardForm(fileName, MessageBoxController, OfficeMailboxController, EpuapControllerSingleton);
        }

        /// <summary>
        /// Tworzy okno wizarda pisma przewodniego
        /// </summary>
        /// <param name="requestType">Typ żądania pisma przewodniego</param>
        public Form ShowWizard(RequestTypes requestType)
        {
            MineroWizardForm form = new MineroWizardForm();
            form.IsSupervisonRedirect = IsSupervisonRedirect;
            form.SupervisonCorrespondenceMailbox = SupervisonCorrespondenceMailbox;
            form.SupervisonCorrespondenceResponseMailbox = SupervisonCorrespondenceResponseMailbox;
            // The forms list control keeps its own copy of the redirect flag, separate from the
            // form's copy.
            form.formsListControl.IsSupervisonRedirect = IsSupervisonRedirect;

            if (form.IsSupervisonRedirect)
            {
                // The redirect message is set only when redirection is on, with null as its
                // argument.
                form.formsListControl.SetSuperVisionRedirectMessage(null);
            }

            // LoadData runs after the redirect fields are assigned, so the form already has them
            // while it loads.
            form.LoadData(requestType, MessageBoxController, OfficeMailboxController, EpuapControllerSingleton);
            return form;
        }

        /// <summary>
        /// Tworzy okno wizarda formularzy
        /// </summary>
        /// <param name="files">Załączone pliki</param> 
        public Form ShowWizard(params string[] files)
        {
            MineroWizardForm form = new MineroWizardForm();
            form.IsSupervisonRedirect = IsSupervisonRedirect;
            form.SupervisonCorrespondenceMailbox = SupervisonCorrespondenceMailbox;
            form.SupervisonCorrespondenceResponseMailbox = SupervisonCorrespondenceResponseMailbox;

            if (form.IsSupervisonRedirect)
            {
                form.formsListControl.SetSuperVisionRedirectMessage(null);
            }

            // File-based wizards always load as BlankRequest. Calling ShowWizard() with no
            // arguments passes an empty array.
            form.LoadData(RequestTypes.BlankRequest, MessageBoxController, OfficeMailboxController, EpuapControllerSingleton, files);
            return form;
        }

        /// <summary>
        /// Metoda sprawdzająca poprawność podanych danych
        /// </summary>
        /// <param name="showDialog">Czy wyświetlić dialog do autoryzacji</param>
        public bool Validate(bool showDialog = true)
        {
            // With showDialog the user is prompted for credentials. Without it, the credentials
            // already stored in the config are used as they are.
            if (showDialog)
            {
                using (var form = new AuthorizationDialogForm())
                {
                    // The dialog is prefilled with the stored login.
                    form.UserName = MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login;

                    // Cancelling or closing the dialog skips everything below and ends with false.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // This is read before the login is overwritten, so an empty stored login
                        // marks the first login.
                        bool isFirstLogin = MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login.IsNullOrEmpty();
                        if (isFirstLogin)
                        {
                            // On the first login, both credentials go into the config before
                            // GetUserData is called.
                            MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login = form.UserName;
                            MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Password = form.Password;

                            // When the first login yields user data, a default institution whose
                            // MineroId is 0 and an empty legislative body list each trigger a
                            // download. The method then returns the CheckPassword result and skips
                            // the redirect lookup below.
                            if (OfficeMailboxController.GetUserData().IsNotNull())
                            {
                                if (MessageBoxController.LogFileController.ConfigFileController.ConfigFile.Institutions.GetDefault().MineroId == 0)
                                {
                                    OfficeMailboxController.DownloadInstitution(true);
                                }

                                if (MessageBoxController.LogFileController.ConfigFileController.ConfigFile.LegislativeBodies.Count == 0)
                                {
                                    OfficeMailboxController.DownloadLegislativeBodies(true);
                                }

                                return CheckPassword();                            
                            }
                        }
                        else
                        {
                            // On later logins, each credential is overwritten only if the user
                            // typed a different value.
                            if (MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login != form.UserName)
                            {
                                MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login = form.UserName;
                            }

                            if (MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Password != form.Password)
                            {
                                MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Password = form.Password;
                            }
                        }

                        // Reached on later logins, and on a first login whose earlier GetUserData
                        // returned nothing. In that case user data is requested a second time.
                        var userData = OfficeMailboxController.GetUserData();
                        // A first login that still has no user data clears the stored login, so
                        // the next prompt again counts as a first login.
                        if (isFirstLogin && !userData.IsNotNull())
                        {
                            MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login = string.Empty;
                        }

                        // The redirect state is refreshed from the server on every dialog path
                        // that reaches this point.
                        var isSupervisonRedirect = OfficeMailboxController.IsSupervisonCorrespondenceRedirectToEpuap();
                        IsSupervisonRedirect = isSupervisonRedirect.IsRedirected;
                        SupervisonCorrespondenceMailbox = isSupervisonRedirect.MailBox;
                        SupervisonCorrespondenceResponseMailbox = isSupervisonRedirect.MailBoxResponse;

                        // With user data present and the typed password matching the stored one,
                        // the result comes from CheckPassword. Otherwise control falls through to
                        // the final false.
                        if (userData.IsNotNull() && form.Password.Equals(MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Password))
                        {                  
                            return CheckPassword();
                        }
                        else if (!form.Password.Equals(MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Password))
                        {
                            throw new Exception("Nieprawidłowe hasło użytkownika " + MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Login + "!");
                        }
                    }
                }
            }
            else
            {
                // The silent path refreshes the redirect state even when no user data is returned.
                var userData = OfficeMailboxController.GetUserData();
                var isSupervisonRedirect = OfficeMailboxController.IsSupervisonCorrespondenceRedirectToEpuap();
                IsSupervisonRedirect = isSupervisonRedirect.IsRedirected;
                SupervisonCorrespondenceMailbox = isSupervisonRedirect.MailBox;
                SupervisonCorrespondenceResponseMailbox = isSupervisonRedirect.MailBoxResponse;

                if (userData.IsNotNull())
                {
                    return CheckPassword();                   
                }
            }

            // The result is false when the dialog was cancelled or no user data was obtained.
            return false;
        }

        /// <summary>
        /// Asks the server whether a password change is required and returns true if not. Otherwise
        /// it keeps showing the change dialog until a new password passes every RegexInfo rule or
        /// the user cancels. The new password is then sent to the server and, once accepted, saved
        /// in the config.
        /// </summary>
        private bool CheckPassword()
        {
            var logInfo = OfficeMailboxController.CheckPassword();

            if (logInfo.IsPasswordChangeRequired)
            {
                using (var form = new ChangePasswordDialogForm(MessageBoxController.LogFileController.ConfigFileController))
                {
                    bool isPasswordAccepted = false;

                    // The acceptance flag is tested first, so the dialog is not shown again once a
                    // password passes. Any result other than OK ends the loop.
                    while (!isPasswordAccepted && form.ShowDialog() == DialogResult.OK)
                    {
                        // Each attempt starts as accepted, and any failing rule resets it.
                        isPasswordAccepted = true;

                        foreach (var item in logInfo.RegexInfo)
                        {
                            var regex = new System.Text.RegularExpressions.Regex(item.Pattern);
                            var matches = regex.Matches(form.NewPassword);

                            // A rule passes when its pattern matches anywhere in the new password.
                            // For example, the pattern [0-9] against "abc1" yields one match, "1",
                            // so the rule passes. With zero matches, the rule's Info text is shown
                            // and the attempt is rejected. An empty RegexInfo accepts any password
                            // after OK.
                            if (matches.Count == 0)
                            {
                                MessageBoxController.ShowWarning(item.Info);
                                isPasswordAccepted = false;
                                break;
                            }

                            // A match equal to the whole new password ends the scan of matches for
                            // this rule.
                            foreach (System.Text.RegularExpressions.Match match in matches)
                            {
                                if (match.Success && match.Value.Equals(form.NewPassword))
                                {
                                    break;
                                }

                                if (!match.Success)
                                {
                                    MessageBoxController.ShowWarning(item.Info);
                                    isPasswordAccepted = false;
                                    break;
                                }
                            }

                            if (!isPasswordAccepted)
                            {
                                break;
                            }
                        }
                    }

                    // Cancelling the dialog before any password was accepted returns false and
                    // sends nothing to the server.
                    if (!isPasswordAccepted)
                    {
                        return false;
                    }

                    // The server receives the encrypted new password together with the stored
                    // encrypted password. If the server refuses, an exception is thrown and the
                    // config keeps the old password.
                    if (!OfficeMailboxController.ChangePassword(form.NewPassword.Encrypt(), MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.EncryptedPassword))
                    {
                        throw new Exception("Nie udało się zmienić hasła!");
                    }

                    // The plain new password is stored only after the server has accepted the
                    // change.
                    MessageBoxController.LogFileController.ConfigFileController.ConfigFile.MineroLogin.Password = form.NewPassword;

                    return true;
                }
            }
            else
            {
                return true;
            }
        }
    }
}
