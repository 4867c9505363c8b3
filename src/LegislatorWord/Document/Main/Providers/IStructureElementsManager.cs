using System.Collections.Generic;
using LegislatorWord.Document.UserSettings;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Logic.Paragraph;
using static LegislatorWord.DocTree.Logic.StructureElement;

using LegislatorWord.Document.Main.Comparer;
using System;
using System.Linq;
namespace LegislatorWord.Document.Main.Providers
{
    /// <summary>
    /// Contract for loading document groups, types and structure elements, and for working out
    /// which structure element may follow a node in the tree.
    /// </summary>
    public interface IStructureElementsManager
    {
        /// <summary>
        /// Wczytuje ustawienia użytkownika z plików XML
        /// </summary>
        /// <returns>Uzupełniana lista ustawień użytkownika do typów dokumentów</returns>
        List<UserDocumentTypeSettings> LoadUserDocTypeSetting();
        /// <summary>
        /// Wczytuje grupy World Documentu
        /// </summary>
        /// <returns>Lista grup World Documentu</returns>
        List<DocumentGroup> LoadDocumentGroups();

        /// <summary>
        /// Wczytuje word documenty dla grupy przekazanej w paramtetrze
        /// </summary>
        /// <param name="docGroup">Grupa dla której będą pobierane typy</param>
        /// <returns>Lista typów dokumentów grupy</returns>
        List<DocumentType> LoadDocumentTypes(DocumentGroup docGroup);

        /// <summary>
        /// Ustawia określoną grupę World Documentu
        /// </summary>
        /// <param name="docGroups">Lista grup World Documentu</param>
        void SetDocumentGroup(List<DocumentGroup> docGroups);

        /// <summary>
        /// Ustawia odpowiednią grupę World Documentu i oraz typ dokumentu (z grupy)
        /// </summary>
        /// <param name="symbol">Symbol typu dokumentu z docTree.dtd.xml</param>
        /// <param name="docTypes">Lista typów dokumentów WD</param>
        /// <param name="documentType">Wybrany typ dokumentu</param>
        void SetDocumentType(string symbol, List<DocumentType> docTypes,ref DocumentType documentType);
        /// <summary>
        /// Ustawia nowy typ dokumentu i grupę typów dokumentów zawierających ten typ
        /// </summary>
        /// <param name="docTypeSymbol"></param>
        /// <param name="docTypes"></param>
        /// <param name="documentType"></param>
        void SetNewDocumentType(string docTypeSymbol, List<DocumentType> docTypes, ref DocumentType documentType);
        /// <summary>
        /// Bierze typ dokumentu o podanym symbolu
        /// </summary>
        /// <param name="symbol">Symbol dokumentu do wyszukania</param>
        /// <param name="docTypes">Lista typów dokumentów</param>
        /// <returns>Typ dokumentu o określonym symbolu, jeżeli nie ma takiego zwraca null</returns>
        DocumentType GetDocumentType(string symbol, List<DocumentType> docTypes);
        /// <summary>
        /// Pobiera specjalne znaki kończące dla wybranego elementu struktury
        /// </summary>
        /// <param name="sEl">Element struktury do określenia</param>
        /// <param name="node">Wezel reprezentujący żądany element dokumentu</param>
        /// <param name="tree">Drzewo dokumentu</param>
        /// <param name="documentType"></param>
        /// <returns>Lista znaków końcowych elementu</returns>
        List<ISpecialEndChar> GetSpecialEndCharsOfStructElem(IStructureElement sEl, ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> tree, DocumentType documentType);
        /// <summary>
        /// Tworzy elementy dla wskazanego elementu struktury - elementy dziecka i rodzica
        /// </summary>
        /// <param name="sEl">Element struktury dla którego próbuje się stworzyć parę elementy dzieciące rodzica</param>
        /// <param name="value"></param>
        /// <param name="text"></param>
        /// <param name="value2"></param>
        /// <param name="text2"></param>
        /// <param name="documentGroup"></param>
        /// <returns>Para docElementów: para_rodzic - para_dziecko. 
        /// Pierwszy elem prametru wyjściowego będzie rodzicem i powinien być wstawiony do listy IDocumentElements przed drugim elementem (dzieckiem)</returns>
        List<IDocumentElement> CreateParentChildDocumentElement(IStructureElement sEl, IDocElemValue value,
          IEditorRange text, IDocElemValue value2, IEditorRange text2, DocumentGroup documentGroup);
        /// <summary>
        /// Sprawdza czy wymagany warunek jest spełniony (formułę warunku można określić w pliku XML Type)
        /// </summary>
        /// <param name="condition">Warunek sprawdzany</param>
        /// <param name="tree">Drzewo dokumentu</param>
        /// <returns>Czy warunek spełniony</returns>
        bool ConditionFulfilled(ICondition condition, ITreeElem<IDocumentElement> tree, DocumentType documentType);

        /// <summary>
        /// Pobiera wszystkie elementy struktury oznaczajacych element nadrzędny (jest to podsumowanie parent.FormSymbol 
        /// dla elementów z DocType XML pliku)
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="baseElemSymbol"></param>
        /// <returns>Lista elementów struktury elementów nadrzędnych</returns>
        List<IStructureElement> GetAllStructureElementsOfBaseElement(DocumentGroup docType, string baseElemSymbol);

        /// <summary>
        /// Pobiera wszystkie elementy struktury oznaczajacych element nadrzędny poniżej linii (jest to podsumowanie parent.FormSymbol 
        /// dla elementów z DocType XML pliku) 
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="baseNextEnterElemSymbol"></param>
        /// <returns>Lista elementów struktury elementów nadrzędnych poniżej linii</returns>
        List<IStructureElement> GetAllStructureElementsOfBaseNextEnterElement(DocumentGroup docType, string baseNextEnterElemSymbol);

        /// <summary>
        /// Pobiera wszystkie elementy struktury posiadających ten sam typ co podany w parametrze + z rodzica 
        /// (jest to podsumowanie rodzica.SymbolFormy z DocType XML file pliku)
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="sameElements"></param>
        /// <returns>Lista elementów struktury elementów posiadających ten sam okreslony typ </returns>
        List<IStructureElement> GetAllStructureElementsOfSameElements(DocumentGroup docType, List<string> sameElements);

        /// <summary>
        /// Ustawia elementy struktury dla definicji node drzewa
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="documentGroup"></param>
        void SetStructureElements(ITreeElem<IDocumentElement> tree, DocumentGroup documentGroup);

        /// <summary>
        /// Ustawia element struktury node
        /// </summary>
        /// <param name="n"></param>
        /// <param name="documentGroup"></param>
        void SetStructureElement(ITreeElem<IDocumentElement> n, DocumentGroup documentGroup);

        /// <summary>
        /// Loads the structure elements defined for the given group; the lookups below read from
        /// what this loads.
        /// </summary>
        void LoadStructureElements(DocumentGroup docGroup);

        /// <summary>
        /// Sets element structures for every structure element of the group.
        /// </summary>
        void SetElementStructures(DocumentGroup docGroup);

        /// <summary>
        /// Looks up a structure element by its symbol within the group.
        /// </summary>
        IStructureElement GetStructureElement(DocumentGroup docGroup, string symbol);

        /// <summary>
        /// Pobiera listę elementów struktury danego typu dla następnego nodesa
        /// </summary>
        /// <param name="nextElems">Lista możliwych następnych elementów</param>
        /// <param name="nodeBefore">node nadrzędny</param>
        /// <param name="levelUp"></param>
        /// <param name="nodeAfter">node następujący po dodanym (wstawionym), może być NULL</param>
        /// <param name="tree">Drzewo dokumentu</param>
        /// <param name="documentGroup">Aktualnie załadowane ustawienia</param>
        /// <returns>Lista elementów struktury dla następnego noda</returns>
        List<IStructureElement> GetStructureElems(List<INextElement> nextElems, ITreeElem<IDocumentElement> nodeBefore, bool levelUp,
          ITreeElem<IDocumentElement> nodeAfter, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup);

        /// <summary>
        /// Pobiera listę następnych elementów dla określonego noda
        /// </summary>
        /// <param name="node"></param>
        /// <param name="levelUp">Określa czy element będzie wstawiony z lewej strony (dla dziecka)</param>
        /// <param name="documentGroup">Aktualnie załadowane ustawienia</param>
        /// <param name="tree">Drzewo dokumentu</param>
        /// <returns>Lista następnych elementów dla noda</returns>
        List<IStructureElement> GetNextElementsOfNode(ITreeElem<IDocumentElement> node, bool levelUp, DocumentGroup documentGroup,
            ITreeElem<IDocumentElement> tree, DocumentType documentType);
        /// <summary>
        /// Returns the structure element for the new level when a node is inserted; levelUp marks
        /// insertion as a child.
        /// </summary>
        IStructureElement GetStructureElemOfNewLevel(ITreeElem<IDocumentElement> node, bool levelUp, DocumentGroup documentGroup);

        /// <summary>
        /// Pobiera listę następujących elementów struktury (dla określnego typu dokumentu), 
        /// które zostają wykluczone przy wardtości atrybutu same = 'this'
        /// </summary>
        /// <param name="sEl"></param>
        /// <returns>Lista następujących elementów struktury</returns>
        List<IStructureElement> GetErrorSameStructureElems(IStructureElement sEl);
        /// <summary>
        /// Fills nextElemsOfPrevNode with the elements allowed after sEl; nodeBeforeUndefined tells
        /// whether a preceding node exists.
        /// </summary>
        void GetNextElemsOfPrevNode(bool nodeBeforeUndefined, List<INextElement> nextElemsOfPrevNode, IStructureElement sEl);
        /// <summary>
        /// Sprawdza warunek dla następnego elementu - warunek definiowany podczas definiowania struktury dokumentu
        /// </summary>
        /// <param name="nElem">Następny element struktury docelowy</param>
        /// <param name="prevNode">Wezeł nadrzędny</param>
        /// <param name="nodeParagraphNrOnTree">Nr wezła na drzewie dokumentu</param>
        /// <param name="tree"></param>
        /// <param name="documentType"></param>
        /// <returns>Zwraca True gdy warunek z następnego elementu spełniony</returns>
        bool ConditionOfNextElemFullfilled(INextElement nElem, ITreeElem<IDocumentElement> prevNode, 
            int nodeParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentType documentType);

        /// <summary>
        /// Pobiera elementy struktury dla określonego następnego elementu
        /// </summary>
        /// <param name="nElem">Element struktury następnego elementu</param>
        /// <param name="prevNode">Wezeł dla którego szukany jest następny element</param>
        /// <param name="documentGroup">Aktualnie załadowane ustawienia</param>
        /// <param name="levelOfNextElem"> Zwraca poziom dla elemantu, jeśli -1 to brak powinien byc na tym samym poziomie co poprzedni</param>
        /// <param name="nodeParagraphNrOnTree">Nr wezła na drzewie dokumentu</param>
        /// <param name="tree">Drzewo dokumentu</param>
        /// <returns>Elementy struktury potencjalnie pasujące do elementu wzorca</returns>
        List<IStructureElement> GetNextStructureElements(INextElement nElem, ITreeElem<IDocumentElement> prevNode, 
            out Levels levelOfNextElem, out int level, out ITreeElem<IDocumentElement> previousElem, 
            int nodeParagraphNrOnTree, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup);
        List<IDocumentElement> GetDocumentElemOfStructElem(IStructureElement sEl, IParagraphTextInEditor paragraphTextFromWord, string textToParse, int startRangeOfFootNoteAtTheEnd, ITreeElem<IDocumentElement> node, INextElement nElem, bool checkConditionOfSpecialEndChar, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes);
        void GetNextStructElemsOfElems(ITreeElem<IDocumentElement> node, ref StructureElement.Levels levelOfNewDocument, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElem, IParagraphTextInEditor paragraphTextFromWord, int startRangeOfFootNoteAtTheEnd, string textToParse, ref List<IDocumentElement> newDocElems, ITreeElem<IDocumentElement> prevNode1, List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes);
        void GetNextStructElemsOfElems(ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, ref StructureElement.Levels levelOfNewDocument, ref int level, ref ITreeElem<IDocumentElement> previousElem, ref IStructureElement prevNodeWithSyntacticError_correctElement, string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IStructureElement> possibleNextStructElems, IParagraphTextInEditor paragraphTextFromWord, ref List<IDocumentElement> newDocElems, IStructureElement sEl, List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes);
        List<IDocumentElement> GetNewDocElemOfStructureElems(List<IStructureElement> sElems, INextElement nElem, IParagraphTextInEditor paragraphTextFromWord, ITreeElem<IDocumentElement> node, ITreeElem<IDocumentElement> prevNode, out StructureElement.Levels levelOfNewDocument, out int level, out ITreeElem<IDocumentElement> previousElem, bool checkConditionsOfSpecialEndChars, out IStructureElement prevNodeWithSyntacticError_correctElem, string textToParse, int startRangeOfFootNoteAtTheEnd, ref List<IStructureElement> nextStructElems, ITreeElem<IDocumentElement> tree, DocumentType documentType, DocumentGroup documentGroup, List<DocumentType> docTypes);
        bool CreateSemanticErrorElement(IParagraphTextInEditor textFromWord, string textToParse, bool createDocumentElement, out IDocumentElement newDocElem, DocumentGroup documentGroup, DocumentType documentType);
    }
}
