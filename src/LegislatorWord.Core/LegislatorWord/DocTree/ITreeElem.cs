/*
 * Declares the contract for a node in the document's structure tree, generic over the element type
 * T that the node holds in Key. A node links to Parent, to a single Child, and to Next and
 * Previous siblings. The contract covers lookup by paragraph number or editor id, climbing to
 * ancestors of given symbols, collecting the nodes that follow for renumbering, shifting stored
 * paragraph numbers, gathering attributes and errors, and filling a Windows Forms TreeView.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using CommonShared;

namespace LegislatorWord.DocTree
{
    public interface ITreeElem<T> where T : IDocumentElement
    {
        bool EmptyLine { get; set; }
        string TextOnTreeNode { get; set; }
        Guid NodeId { get; set; }
        [XmlIgnore]
        string AAA { get; }
        bool Renumbered { get; set; }
        bool EndCharsChanged { get; set; }
        /// <summary>
        /// SemanticErrorElement and KeyOfChangedLevel have the same type T as Key, so they hold
        /// document elements of the kind the tree stores.
        /// </summary>
        T SemanticErrorElement { get; set; }
        ITreeElem<T> Parent { get; set; }
        ITreeElem<T> Child { get; set; }
        T Key { get; set; }
        T KeyOfChangedLevel { get; set; }
        IDocElemValue NextValueInChangingLevel { get; set; }
        ITreeElem<T> Next { get; set; }
        ITreeElem<T> Previous { get; set; }
        /// <summary>
        /// Three separate paragraph positions are kept per node. ParagraphNrPlus and
        /// ParagraphNrMinus take a start number and a value, which points to these numbers being
        /// shifted when paragraphs are added or removed.
        /// </summary>
        int ParagraphIndex { get; set; }
        int ParagraphNumberOnTree { get; set; }
        int ParagraphNumberInWord { get; set; }
        string EditorId { get; set; }

        string StructureElementSymbol
        {
            get;
            set;
        }
        string BaseStructureElementSymbol
        {
            get;
            set;
        }

        #region GetRange methods
        string GetAttachmentNr();
        ITreeElem<T> GetFirstParentOfTypes(List<string> parentSymbol);
        #endregion GetRange methods

        #region GetNode
        ITreeElem<T> GetTreeElemOfParagraph(int paragraphNr);
        ITreeElem<T> GetTreeElemOfEditorId(string editorId);
        #endregion

        #region Tree methods
        /// <summary>
        /// The key-and-paragraph overloads create a node and return it. The overloads that take an
        /// existing node attach it and return nothing.
        /// </summary>
        ITreeElem<T> AddChildNode(T key, int paragraphNr);
        ITreeElem<T> AddNode(ITreeElem<T> previousNode, T key, int paragraphNr);

        void AddChildNode(ITreeElem<T> node);
        ITreeElem<T> AddFirstChilNode(T key, int paragraphNr);
        void AddNode(ITreeElem<T> previousNode, ITreeElem<T> node);
        ITreeElem<T> GetLastChild();

        /// <summary>
        /// RemoveChild and RemoveFullChild both take the child to drop; the two names separate two
        /// removal variants.
        /// </summary>
        void RemoveChild(ITreeElem<T> childNode);
        void RemoveFullChild(ITreeElem<T> childNode);


        #endregion Tree methods

        #region Renumbering

        /// <summary>
        /// Takes the same parameters as GetNodesToRenumber, a type symbol and the previous element
        /// with that symbol, and also returns a list of nodes.
        /// </summary>
        List<ITreeElem<T>> SetNextValueForNextElems(string elemTypeSymbol, IDocumentElement prevElemOfTheSameSymbol);

        #endregion Renumbering

        #region GetParents methods
        ITreeElem<T> GetUpElement(int levelsUp);

        /// <summary>
        /// levels is passed by ref, so the caller must pass an initialized int, and the method can
        /// write a new value back into it. The same holds for the other ref levels methods below.
        /// </summary>
        ITreeElem<T> GetFirstParentOfType(string parentSymbol, ref int levels);

        ITreeElem<T> GetFirstParentOfType_SearchToFirstParentWithStartChar(string parentSymbol, ref int levels);

        ITreeElem<T> GetTheOldestElement();

        /// <summary>
        /// This overload is bounded by maxLevelOfNode. The next overload takes a withNode flag
        /// instead, and the third takes neither.
        /// </summary>
        ITreeElem<T> GetFirstNodeBeforOfSymbol(List<string> symbols, ITreeElem<T> tree, int maxLevelOfNode);
        ITreeElem<T> GetFirstNodeBeforeOfSymbol(List<string> symbols, ITreeElem<T> tree, bool withNode);
        ITreeElem<T> GetFirstNodeBeforeOfSymbol(List<string> symbols, ITreeElem<T> tree);
        ITreeElem<T> GetFirstParentNodeOfSymbol(List<string> symbols, ITreeElem<T> tree);

        ITreeElem<T> GetFirstPreviousNodeOfSymbol(List<string> symbols, ITreeElem<T> tree);
        ITreeElem<T> GetFirstParentWithoutStartChar(ref int levels);

        ITreeElem<T> GetFirstParentWithStartChar(ref int levels);


        ITreeElem<T> GetFirstNodeBeforeOfSymbol_WithoutEndChar(List<string> symbols, ITreeElem<T> tree);

        /// <summary>
        /// Ustawia parenta dla wêz³a i wszystkich nastêpnych wêz³ów
        /// </summary>
        /// <param name="newParent"></param>
        void SetParentOfNodeAndNextNodes(ITreeElem<T> newParent);

        #endregion GetParents methods

        List<ITreeElem<T>> GetNextElems();
        List<ITreeElem<T>> GetNextElemsBySymbol(params string[] symbols);

        /// <summary>
        /// zwraca wszystkie wêz³y które s¹ przed wêz³em - tylko z tego samego poziomu
        /// </summary>
        /// <returns></returns>
        List<ITreeElem<T>> GetPreviousElems();

        ITreeElem<T> GetLastNextElemOfNode();
        ITreeElem<T> GetLastNextElemOfNode(int beforeParagraphNr);
        /// <summary>
        /// metoda zwraca ostatni¹ ga³¹Ÿ tego wêz³a i wszystkich nastêpnych wêz³ów
        /// </summary>
        /// <returns></returns>
        ITreeElem<T> GetLastLeaf();
        ITreeElem<T> GetLastChildLeaf();

        ITreeElem<T> GetPreviousElemOfSymbol(string symbol, bool searchInAllTree);

        /// <summary>
        /// Usuwa tylko jeden wêze³ bez dziecka
        /// </summary>
        /// <param name="node"></param>
        void ClearNode(ITreeElem<T> node);

        void RemoveNodeWithoutChild(ITreeElem<T> node);

        void RemoveNodeWithChild(ITreeElem<T> node);


        void Dispose();

        /// <summary>
        /// text is a ref parameter, so the method delivers its result by changing the caller's
        /// string rather than through a return value.
        /// </summary>
        void GetParentSymbolAndValue(List<string> parentsSymbols, ref string text);

        void RefreshError_ElementDescription();
        /// <summary>
        /// withoutNode is ref, so the implementation may replace the caller's list as well as
        /// return a separate result list.
        /// </summary>
        List<ITreeElem<T>> ParagraphNrPlus(int startNr, int value, ref List<ITreeElem<T>> withoutNode);
        List<ITreeElem<T>> ParagraphNrMinus(int startNr, int value, ref List<ITreeElem<T>> withoutNodes);

        List<ITreeElem<T>> GetNodesToRenumber(string elemTypeSymbol, IDocumentElement prevElemOfTheSameSymbol);
 
        void ClearTable();
        void ClearTablesInChildsAndNextNodes();

        List<IDocAttribute> GetAllAttributesOfNodeAndNextNodesAndChildNodes();

        ITreeElem<T> GetFirstPreviousNodeNotUndefinedElem();
        int GetLevelOfNode();
        /// <summary>
        /// The params overload accepts symbols inline. The list overloads add filters for excluded
        /// children, the parent, same-symbol matches or null text.
        /// </summary>
        List<ITreeElem<T>> GetAllElemsOfMainSymbol(params string[] symbols);

        List<ITreeElem<T>> GetAllElemsOfMainSymbol(List<string> withoutChildsOfMainElemSymbol, List<string> symbol, bool withParent, bool onlyTheSameSymbol);

        List<ITreeElem<T>> GetAllElemsOfMainSymbol(List<string> withoutChildsOfMainElemSymbol, string symbol, bool withParent, bool onlyTheSameSymbol);
        List<ITreeElem<T>> GetAllElemsOfMainSymbol(bool textOfElemIsNull, List<string> withoutChildsOfMainElemSymbol, List<string> symbols, bool withParent);

        /// <summary>
        /// ref on tView and parent lets the method replace the caller's TreeView and TreeNode
        /// references while it builds the Windows Forms tree.
        /// </summary>
        void GetTreeOfElemsOfSymbols(List<string> symbols, ITreeElem<T> tree, ref TreeView tView, ref TreeNode parent, ITreeElem<T> parentsOfNode, bool getNodeTextFromTree);

        /// <summary>
        /// Uses the try-pattern: any implementation must assign value before returning, even when
        /// it returns false.
        /// </summary>
        bool AttributeExists(string attrSymbol, out string value);

        ITreeElem<T> GetFirstParentOfMainBaseType(string parentSymbol);

        ITreeElem<T> GetFirstNodeBeforeOfMainBaseType(string parentSymbol, ITreeElem<T> tree);


        List<ITreeElem<T>> GetAllParentsOfNode();
   

        string GetError_ElementDescription(ITreeElem<T> node);

        /// <summary>
        /// Returns IErrorObject entries, whose Node property points back into this same tree type.
        /// </summary>
        List<IErrorObject> GetAllErrors();

        int GetParentCount();
    }

}
