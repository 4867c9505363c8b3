/*
 * Shows the help form through the shared help form controller, with a wait form and wait cursor on
 * screen while the list of help files loads.
 */
using Solmeren.WindowsForms.Splash;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public class ShowHelpFormController : IShowHelpFormController
    {
        /// <summary>
        /// Help Form Controller
        /// </summary>
        public IHelpFormControllerSingleton HelpFormController { get; private set; }

        /// <summary>
        /// The Constructor
        /// </summary>
        public ShowHelpFormController(IHelpFormControllerSingleton helpFormController)
        {
            HelpFormController = helpFormController;
        }

        public void ShowHelpForm()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                WaitForm.Show("Wczytywanie listy plików pomocy...");
                HelpFormController.ShowHelpForm();
            }
            finally
            {
                // Runs even if showing help throws, so the wait form is closed and the cursor
                // restored on every path.
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
