/*
 * Decides whether an update is required and, if the user agrees, hands the update to an external
 * program and quits Word. The check returns false when the active configuration file's first
 * Administrative element has DisableAutoUpdate set. Otherwise it needs both an internet connection
 * and a positive answer from LegislatorRequiredUpdateController. Update prompts with OK/Cancel. On
 * OK it keeps warning until at most one WINWORD process and no VELVENEX.UI process remain. It then
 * starts the program from GetLegislatorApplicationFileName with "-gov" and quits the given
 * application without saving.
 */
using Legislator.Magic.Document.Model.LayoutAPI.Controllers.UtilsControllers;
using Legislator.Magic.Document.Model.LayoutAPI.Utils;
using Legislator.Updater.Common;
using Microsoft.Office.Interop.Word;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.Update
{
    public class ApplicationUpdateController
    {
        /// <summary>
        /// A single instance supplies both the update check and the path of the program started for
        /// the update.
        /// </summary>
        private LegislatorRequiredUpdateController ctrl;

        public ApplicationUpdateController()
        {
            ctrl = new LegislatorRequiredUpdateController();
        }

        public bool DoesApplicationNeedToBeUpdated()
        {
            // This is checked first, so no connection test or update query runs when auto update
            // is disabled.
            if (DisableAutoUpdate())
                return false;

            // The && short-circuits, so ApplicationRequiredAnUpdate is called only when a
            // connection is reported.
            return InternetHelper.IsConnected(System.Net.WebRequest.GetSystemWebProxy())
                    && ctrl.ApplicationRequiredAnUpdate();
        }

        public void Update(Microsoft.Office.Interop.Word.Application application)
        {
            if (MessageBox.Show(String.Format("Program \"{0}\" jest nieaktualny i musi zostać zaktualizowany.",
                    "SELNOREN Legislator dla Ministerstw i Urzędów Centralnych"),
                    String.Format("Aktualizacja {0}", "SELNOREN Legislator dla Ministerstw i Urzędów Centralnych"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // Both checks return only once their condition clears, and their prompts offer
                // only OK, so Quit cannot be reached before then.
                CheckIfAnyOtherDocumentIsOpened();
                CheckIfLegislatorVelvenexIsOpened();
                StartLegislateorAndCloseActiveWordApplication(application);
            }
        }

        private void CheckIfLegislatorVelvenexIsOpened()
        {
            // Keeps asking by recursion until no VELVENEX.UI process remains. Every prompt adds a stack
            // frame.
            if (Process.GetProcessesByName("VELVENEX.UI") == null || Process.GetProcessesByName("VELVENEX.UI").Length == 0)
                return;

            MessageBox.Show("Aby kontunuować aktalizację, zamknij program \"Edytor Aktów Prawnych Legislator\"",
                    "Aktualizacja SELNOREN Legislator dla Ministerstw i Urzędów Centralnych",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            CheckIfLegislatorVelvenexIsOpened();
        }
        private void StartLegislateorAndCloseActiveWordApplication(Microsoft.Office.Interop.Word.Application application)
        {
            string legislatorPath = ctrl.GetLegislatorApplicationFileName();
            // The start runs on a task and is not awaited, so Quit follows at once without waiting
            // for the program to launch.
            Task.Factory.StartNew(() => Process.Start(legislatorPath, "\"-gov\"")); //start legislatora
            // wdDoNotSaveChanges discards unsaved changes in every document of this application.
            object optionalValue = WdSaveOptions.wdDoNotSaveChanges;
            application.Quit(ref optionalValue);
        }

        private void CheckIfAnyOtherDocumentIsOpened()
        {
            // One WINWORD process is allowed. With two running, the user is prompted and the check
            // recurses until one remains.
            if (Process.GetProcessesByName("WINWORD").Length > 1)
            {
                MessageBox.Show("Aby kontunuować aktalizację, zamknij inne otwarte dokumenty \"Word\"",
                    String.Format("Aktualizacja {0}", "SELNOREN Legislator dla Ministerstw i Urzędów Centralnych"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                CheckIfAnyOtherDocumentIsOpened();
            }
        }

        private bool DisableAutoUpdate()
        {
            using (LegislatorDataConfController configController = new LegislatorDataConfController())
            {
                string confPath = configController.GetCurrentConfigFilePath();

                // A missing configuration file leaves auto update enabled.
                if (confPath.FileExists())
                {
                    var element = XElement.Load(confPath)
                        .Descendants()
                        .Where(x => x.Name.LocalName == "Administrative")
                        .FirstOrDefault();

                    // The element is matched by local name at any depth, so its namespace does not
                    // matter; only the first match is read.
                    if (element.IsNotNull())
                        return element.Attribute("DisableAutoUpdate").Value().ToBool();
                }
            }

            return false;
        }
    }
}
