using LegislatorWord.DocTree;
using LegislatorWord.Document.UserControls.Views;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// The panel to update is passed in on each call.
    /// </summary>
    public interface IErrorsManager
    {
        /// <summary>
        /// Refreshes the node's entry in errorPanel.
        /// </summary>
        void RefreshErrorOnList(ITreeElem<IDocumentElement> node, ILErrorPanel errorPanel);
    }
}
