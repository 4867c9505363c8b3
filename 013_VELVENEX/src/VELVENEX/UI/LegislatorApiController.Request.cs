using Legislator.DependencyInjection;
using Legislator.ePUAP.UI.Controllers;

namespace VELVENEX.UI
{
    public partial class LegislatorApiController
    {
        /// <summary>
        /// The official mailbox's request wizard (020) with the documents to send.
        /// </summary>
        public void CreateRequest(string[] zipxFilePaths)
        {
            DependencyInjectionController.Instance.GetInstance<IMineroControllerSingleton>().ShowWizard(zipxFilePaths).ShowDialog();
        }
    }
}
