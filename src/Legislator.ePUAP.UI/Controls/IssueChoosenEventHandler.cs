using Legislator.Configuration.Models;

namespace Legislator.ePUAP.UI.Controls
{
    /// <summary>
    /// Obsługa zdarzania wybrania pisma
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="issue">Załączone pismo</param>
    public delegate void IssueChoosenEventHandler(object sender, IssueData issue);
}
