using Legislator.DependencyInjection;
using Legislator.ePUAP.UI.Controllers;

namespace VELVENEX.UI
{
    public partial class LegislatorApiController
    {
        /// <summary>
        /// The official mailbox's request wizard (020) with the documents to send, once the user has signed in to the
        /// mailbox (which also tells whether supervision letters go through ePUAP).
        /// </summary>
        public void CreateRequest(string[] zipxFilePaths)
        {
            var minero = DependencyInjectionController.Instance.GetInstance<IMineroControllerSingleton>();
            if (minero.Validate())
            {
                minero.ShowWizard(zipxFilePaths).ShowDialog();
            }
        }
    }
}
