using LegislatorWord.DocTree;
using Word = Microsoft.Office.Interop.Word;

namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Stores the document tree inside the Word document and reads it back.
    /// </summary>
    public interface ITreeSerializer
    {
        /// <summary>
        /// Serializuje drzewo dokumentu i dodaje do dokumentu WORD
        /// </summary>
        /// <param name="doc">Dokument Word</param>
        /// <param name="tree">Drzewo do serializowania</param>
        bool SerializeTree(Word.Document doc, ITreeElem<IDocumentElement> tree);
        /// <summary>
        /// Deserializuje drzewo dokumentu z dokumentu - jeśli się uda to zwraca true, jeśli nie to zwraca false
        /// </summary>
        /// <param name="doc">Dokument Word</param>
        /// <param name="tree">Drzewo do wczytania - najpierw musi być utworzony root</param>
        /// <returns></returns>
        bool DeserializeTree(Word.Document doc, ref ITreeElem<IDocumentElement> tree);
    }
}
