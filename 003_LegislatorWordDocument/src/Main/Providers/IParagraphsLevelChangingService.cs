using LegislatorWord.DocTree;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// The tree is passed in, so the service keeps no document state.
    /// </summary>
    public interface IParagraphsLevelChangingService
    {
        /// <summary>
        /// Zmienia poziom na enter
        /// </summary>
        /// <param name="paragraphNrOnTree"></param>
        /// <param name="levelUp"></param>
        bool ChangeLevelOnEnter(int paragraphNrOnTree, bool levelUp, out bool clearParagraph, ITreeElem<IDocumentElement> tree);
    }
}
