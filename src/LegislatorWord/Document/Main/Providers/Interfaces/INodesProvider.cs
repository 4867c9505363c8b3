using LegislatorWord.DocTree;
using System.Collections.Generic;

namespace LegislatorWord.Document.Main.Providers.Interfaces
{
    /// <summary>
    /// Obsługuje NODY - Provider
    /// </summary>
    public interface INodesProvider
    {
        /// <summary>
        /// Pobiera poprzedni node biorąc pod uwagę typ node 
        /// </summary>
        /// <param name="symbol">Symbol aktualnego noda</param>
        /// <param name="parNr">Numer paragrafu dokumentu WORD do którego przypisany jest node</param>
        /// <param name="tree">Drzewo serializacji</param>
        /// <returns>Zwraca poprzedni node do sprcyfikowanego node</returns>
        ITreeElem<IDocumentElement> GetNodeBeforeElemOfSymbol(string symbol, int parNr, ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Returns the nodes at the given level that come after paragraph parNr in the tree.
        /// </summary>
        List<ITreeElem<IDocumentElement>> GetAllNodesOfLevelAfterParagarphNr(int parNr, int level, ITreeElem<IDocumentElement> tree);
    }
}
