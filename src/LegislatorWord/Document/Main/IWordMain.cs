using System.Collections.Generic;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Logic.Paragraph;
using LegislatorWord.Common;
using LegislatorWord.Document.UserControls.Views;

namespace LegislatorWord.Document.Main
{
    /// <summary>
    /// Interfejs głównego dokumentu
    /// </summary>
    public interface IWordMain
    {
        /// <summary>
        /// Drzewo struktur
        /// </summary>
        LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement> Tree { get; set; }

        /// <summary>
        /// Panel błędów
        /// </summary>
        Document.UserControls.Views.ILErrorPanel ErrorPanel { get; set; }

        /// <summary>
        /// Ustawienia uwag
        /// </summary>
        LegislatorWord.DocTree.Logic.Paragraph.INotesSettings NotesSetting { get; }

        /// <summary>
        /// Typ dokumentu
        /// </summary>
        LegislatorWord.DocTree.Logic.DocumentType DocumentType { get; }
        /// <summary>
        /// Document group. It can be set, unlike DocumentType. The provider interfaces take it as
        /// an explicit parameter, so changing it affects every later provider call made through
        /// this object.
        /// </summary>
        LegislatorWord.DocTree.Logic.DocumentGroup DocumentGroup { get; set; }
        /// <summary>
        /// Groups available to the document. The property only has a getter, but it exposes a
        /// mutable List, so callers can still change its contents.
        /// </summary>
        System.Collections.Generic.List<LegislatorWord.DocTree.Logic.DocumentGroup> DocGroups { get; }

        /// <summary>
        /// Formularz zawierający drzewo struktur
        /// </summary>
        ILTreeView FormTree { get; set; }
        /// <summary>
        /// Formularz zawierający panel błędów
        /// </summary>
        ILErrorPanel FormErrorPanel { get; set; }

        /// <summary>
        /// Numer aktualnego akapitu
        /// </summary>
        int CurrentParagraphNr { get; set; }

        /// <summary>
        /// Takes no parameters, so the result depends only on the state this object already holds.
        /// </summary>
        string GetMaxTextOfAttachments();

        /// <summary>
        /// Czy dokument ma załączniki?
        /// </summary>
        bool Attachments { get; }

        /// <summary>
        /// Same signature as IDocumentManager.AddInternalFile. Adds the file at filePath to the
        /// Word document and returns a string for it.
        /// </summary>
        string AddInternalFile(Microsoft.Office.Interop.Word.Document doc, string filePath);

        /// <summary>
        /// Ponumeruj węzły
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        System.Collections.Generic.List<LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement>> RenumberNodes(System.Collections.Generic.List<LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement>> nodes);

        /// <summary>
        /// Flag that callers both read and write to mark whether a refresh pass has ended. Nothing
        /// in the contract resets it.
        /// </summary>
        bool RefreshingEnded { get; set; }

        /// <summary>
        /// Formularz metadanych
        /// </summary>
        /// <param name="attributes"></param>
        void ShowMetadataForm(System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> attributes, Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Zwróć węzeł po podpisie.
        /// </summary>
        LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement> GetNodeAfterStandardSignature();

        /// <summary>
        /// Czy występują pusty wiersze w drzewie?
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="count"></param>
        /// <see cref="WordMain.HasEmptyLines"/>
        bool HasEmptyLines(LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement> tree, ref int count);

        /// <summary>
        /// Pozycje na pasku 'Struktura'
        /// </summary>
        void SetStructureElements();
        
        /// <summary>
        /// Rebuilds Tree from the Word document. The bool reports whether this succeeded.
        /// </summary>
        bool DeserializeTree(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Same signature as IDocumentXmlManager.GetXmlFromZipx. XML is extracted into
        /// xmlDirectoryMain.
        /// </summary>
        bool GetXmlFromZipx(Microsoft.Office.Interop.Word.Document doc, string xmlDirectoryMain);

        /// <summary>
        /// nrOnTree is the tree number, which elsewhere in this interface equals the paragraph
        /// number.
        /// </summary>
        LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement> GetNode(int nrOnTree);

        /// <summary>
        /// Title, page-break flag, header flag and file path are all returned through out
        /// parameters, so callers must supply them even if they only use the returned string.
        /// Mirrors IAttachmentsManager.AddAttachment without the tree, group and type arguments.
        /// </summary>
        string AddAttachment(LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement> parent, System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> attribs, out string title, out bool breakBefore, bool binary, out bool withHeader, out string filePath, bool imageAttachment);

        /// <summary>
        /// Usuń podpisy PAdES, CAdES i XAdES z dokumentu.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool RemoveSignatures(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Mirrors IDocumentManager.ShowZipxFiles.
        /// </summary>
        void ShowZipxFiles(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Odblokowanie dokumentu na serwerze
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool UnBlock(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Zablokowanie dokumentu na serwerze
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool BlockDocument(ref LegislatorWord.Document.Main.Attributes.SignAttributes e);

        /// <summary>
        /// Podpisywanie dokumentu na serwerze
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool SignDocument(ref LegislatorWord.Document.Main.Attributes.SignAttributes e);

        /// <summary>
        /// Podpisuje załączniki.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        /// <see cref="WordMain.Sign"/>
        bool Sign(Microsoft.Office.Interop.Word.Document doc, bool onlyShowPDF = false, bool onlyBlockDocument=false, bool withoutNrAndDate = false, string xmlFilePath = null, System.Collections.Generic.List<string> attachments = null, bool xmlCreated = false);

        /// <summary>
        /// Weryfikuje podpisy dokumentu i załączników
        /// </summary>
        /// <param name="doc"></param>
        void VerifySignatures(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Pokaż infomacje o podpisach.
        /// </summary>
        /// <param name="doc"></param>
        void ShowSignatureInfo(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Czy dokument jest zablokowany?
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool IsBlocked(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Czy dokument jest podpisany?
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool IsSigned(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Czy dokument jest częściowo podpisany?
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        bool IsSignedPartial(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Mirrors IDocumentManager.RemoveLockFile.
        /// </summary>
        void RemoveLockFile(Microsoft.Office.Interop.Word.Document doc);

        /// <summary>
        /// Protect and Unprotect come as a pair and mirror the IDocumentManager members.
        /// </summary>
        void ProtectWordDocument(Microsoft.Office.Interop.Word.Document doc);
        void UnprotectWordDocument(Microsoft.Office.Interop.Word.Document doc);            
        
        /// <summary>
        /// The paragraph count is passed separately from the section list. Both the attribute and
        /// section lists are required inputs.
        /// </summary>
        void CreateXML_ENadzor(string xmlDirectory, System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> attributes, System.Collections.Generic.List<LegislatorWord.DocTree.Logic.Paragraph.IWordSection> sections, int paragraphsCount, LegislatorWord.Configuration.LegislatorInfo legislatorInfo, Microsoft.Office.Interop.Word.Document wordDoc);

        /// <summary>
        /// Czy po wywołaniu aktualizacji formatować strukturę?
        /// </summary>
        bool FormatUnitErrors { get; set; }

        /// <summary>
        /// Czy po wywołaniu aktualizacji usuwać wiszące wiersze?
        /// </summary>
        bool RemoveOrphansAndWidows { get; set; }

        /// <summary>
        /// Pobierz właściwy numer dokumentu dla załączników
        /// </summary>
        /// <param name="textOfRange"></param>
        /// <param name="documentNrAttributeValue"></param>
        /// <param name="replaceText"></param>
        /// <param name="textToFind"></param>
        /// <param name="onlyDocType"></param>
        /// <param name="rangeOfPar"></param>
        /// <returns></returns>
        string GetDocumentNrInAttachment(string textOfRange, string documentNrAttributeValue, out bool replaceText, out string textToFind, bool onlyDocType, Microsoft.Office.Interop.Word.Range rangeOfPar);

        /// <summary>
        /// Pobierz datę dokumentu dla załączników
        /// </summary>
        /// <param name="textOfRange"></param>
        /// <param name="rangeOfPar"></param>
        /// <returns></returns>
        string GetDocumentDateInAttachment(string textOfRange, Microsoft.Office.Interop.Word.Range rangeOfPar);

        /// <summary>
        /// Globalne ustawienia do formatowania
        /// </summary>
        Document.Formatting.IGlobalFormattingSettings GlobalFormattingSettings { get; set; }

        /// <summary>
        /// Czy wyświetlić formatowanie?
        /// </summary>
        /// <param name="formatting"></param>
        LegislatorWord.Configuration.IFormattingSettings ShowFormattingForm(LegislatorWord.Configuration.IFormattingSettings formatting);

        /// <summary>
        /// Counterpart of ShowFormattingForm. It applies settings without showing a form.
        /// </summary>
        void SetFormattingSettings(LegislatorWord.Configuration.IFormattingSettings formatting);

        /// <summary>
        /// paragraphNr is the tree paragraph number. hasTable sets or clears the mark.
        /// </summary>
        void SetHasTable(int paragraphNr, bool hasTable);

        /// <summary>
        /// Ponumeruj jednostki redakcyjne
        /// <remarks>Numer akapitu(paragraph.nr) = Element_drzewa.nrNaDrzewie</remarks>
        /// </summary>
        /// <param name="parentsParagraphNrOnTree"></param>
        /// <returns>Zwraca akapity, u których wystąpiły zmiany przed formatowaniem.</returns>
        System.Collections.Generic.List<int> FormatUnits_Paragraphs(System.Collections.Generic.List<int> parentsParagraphNrOnTree, bool asEmpty);

        /// <summary>
        /// Unlike GetAttributesOfDocumentType, this covers the whole group and not only the current
        /// type.
        /// </summary>
        System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> GetAllAttributesOfDocumentGroup();

        /// <summary>
        /// Zwróć IDocAttribute wyszukane po atrybucie lub null
        /// </summary>
        /// <param name="attrSymbol"></param>
        /// <returns></returns>
        LegislatorWord.DocTree.Logic.IDocGroupAttribute GetAttributeBySymbol(string attrSymbol);

        /// <summary>
        /// Delegates to IAttributesManager.IsParentAttribute, with this object's DocumentGroup as
        /// the group.
        /// </summary>
        bool IsParentAttribute(string attrSymbol);

        /// <summary>
        /// Zwróć dzieci atrybutu.
        /// </summary>
        /// <param name="attrSymbol"></param>
        /// <returns>List</returns>        
        System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> GetChildAttributesOfAttribute(string attrSymbol);

        /// <summary>
        /// Results are restricted to the current DocumentType within DocumentGroup.
        /// </summary>
        System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> GetAttributesOfDocumentType();
        /// <summary>
        /// Returns an int with no inputs, so it is read from the document's own state.
        /// </summary>
        int GetNr();

        /// <summary>
        /// Returns a lazy IEnumerable. Enumerating it more than once may repeat the work.
        /// </summary>
        System.Collections.Generic.IEnumerable<Solmeren.Recognition.LegalBasis.LegalBasis.ILegalBasisAct> CheckLegalActBasis();

        /// <summary>
        /// Zmienia poziom na enter
        /// </summary>
        /// <param name="paragraphNrOnTree"></param>
        /// <param name="levelUp"></param>
        bool ChangeLevelOnEnter(int paragraphNrOnTree, bool levelUp, out bool clearParagraph);

        /// <summary>
        /// Called after all paragraphs are gone, so the tree state can follow the empty document.
        /// </summary>
        void AllParagraphsRemoved();

        /// <summary>
        /// InitTree builds the tree, and DrawTreeOnForm shows it in FormTree. Drawing before the
        /// tree is initialised has nothing to draw.
        /// </summary>
        void InitTree();
        
        void DrawTreeOnForm();

        /// <summary>
        /// Uaktualnia tekst i formatowanie w drzewie
        /// </summary>
        /// <param name="paragraphNr">Numer Akapitu względem drzewa</param>
        /// <param name="rangeFromWord">Zakres niezbędny do odczytania aktualnego tekstu i formatowania</param>
        /// <remarks>Numer akapitu(paragraph.nr) = Element_drzewa.nrNaDrzewie</remarks>
        void RefreshTextFromWordInTreeElem(int paragraphNr, Microsoft.Office.Interop.Word.Range rangeFromWord);

        /// <summary>
        /// Ponumeruj jednostki struktury
        /// <remarks>Numer akapitu(paragraph.nr) = Element_drzewa.nrNaDrzewie</remarks>
        /// </summary>
        System.Collections.Generic.List<LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement>> RenumberTree(System.Collections.Generic.List<int> parentsParagraphNrOnTree);

        /// <summary>
        /// Mirrors IAttributesManager.GetFieldsOfAttributes, using this object's group, type and
        /// Tree.
        /// </summary>
        System.Collections.Generic.List<LegislatorWord.DocTree.Logic.IDocTypeAttribute> GetFieldsOfAttributes();

        /// <summary>
        /// Both arguments are range texts, one for the field code and one for the field result.
        /// </summary>
        LegislatorWord.DocTree.Logic.IDocAttribute GetAttribute(string rangeOfCode, string rangeOfResult);

        /// <summary>
        /// Określenie numeru akapitu reprezentującego rodzica (Rodzic to np. SŁOWNIK KONTROLOWANY reprezentował go SYMBOL).
        /// <remarks>Numer akapitu(paragraph.nr) = Element_drzewa.nrNaDrzewie</remarks>
        /// </summary>
        int GetTreeParagraphNrOfParentOfSymbolParagraphOrArticle(int paragraphNr);

        /// <summary>
        /// Mirrors the IAttachmentsManager overload that takes a node, with Tree and DocumentGroup
        /// supplied by this object.
        /// </summary>
        DocTree.IAttachmentProperties GetPropertiesOfAttachment(
            DocTree.ITreeElem<DocTree.IDocumentElement> node);

        /// <summary>
        /// Mirrors IDocumentManager.AddAdditionalFileToZipx.
        /// </summary>
        void AddAdditionalFileToZipx(Microsoft.Office.Interop.Word.Document doc, string filePath);

        /// <summary>
        /// Counterpart of RefreshTextFromWordInTreeElem, with the same paragraph-number rule.
        /// </summary>
        void SetTextFromWordInTreeElem(int paragraphNr, Microsoft.Office.Interop.Word.Range rangeFromWord);

        /// <summary>
        /// Zwróć numer akapitu.
        /// </summary>
        /// <param name="paragraphNr"></param>
        /// <returns></returns>
        int GetPreviousParagraphNrOnTree(int paragraphNr);

        /// <summary>
        /// onlyMainDocumentToSelect is always assigned as an out parameter. The returned numbers
        /// are intended as input to RenumberTree and FormatUnits_Paragraphs.
        /// </summary>
        System.Collections.Generic.List<int> GetParentsParagraphsNumbersToRenumber(out bool onlyMainDocumentToSelect, bool formating);

        /// <summary>
        /// parNr is a tree paragraph number.
        /// </summary>
        System.Collections.Generic.List<LegislatorWord.DocTree.ITreeElem<LegislatorWord.DocTree.IDocumentElement>> RenumberChildNodes(int parNr);

        /// <summary>
        /// Mirrors IParagraphsNumbersProvider.GetTreeParagraphNrOfParent, using this object's Tree.
        /// </summary>
        int GetTreeParagraphNrOfParent(int paragraphNr);

        /// <summary>
        /// The flags mark whether this table is the document's first table and whether it is the
        /// signature table.
        /// </summary>
        void SetTable(int paragraphNr, Microsoft.Office.Interop.Word.Table table, bool firstTableInDocument, bool signatureTable);
        /// <summary>
        /// Wyczyść tabele w metadanych.
        /// </summary>
        void ClearTables();

        /// <summary>
        /// The fragments are merged into pdfFilePath. The bool reports success.
        /// </summary>
        bool MergePdfFiles(Microsoft.Office.Interop.Word.Document doc, System.Collections.Generic.IEnumerable<Solmeren.Common.Interfeces.LegalActs.ILegalActPdfFragmentInfo> fragments, string pdfFilePath);
        /// <summary>
        /// Builds a content-control tag from attachment properties.
        /// IAttachmentsManager.GetPropertiesOfAttachment(string tag) parses such a tag back.
        /// </summary>
        string GetTagOfAttachmentContentControl(LegislatorWord.DocTree.IAttachmentProperties attProps);

        #region members of WordMain that the Word add-in calls through its tree view
        IDocTableElement FirstTable { get; set; }
        IWordParagraph ParagraphChanged(IWordParagraph paragraph, out List<int> nextParagraphsToParse, out bool undefinedElem, IParsingArgs args);
        ITreeElem<IDocumentElement> RefreshTree(IWordParagraph par, ITreeElem<IDocumentElement> prevNode, bool withFormatting, out IWordParagraph changedParagraph, bool checkNoteReferences);
        List<IWordParagraph> NewParagraphs(bool createNextEnter, int beforeParagraphNr, List<IWordParagraph> paragraphs, out List<int> nodesToRenumber, out bool levelChanged, out List<IWordParagraph> newParagraphs, bool textAfterParagraphIsEmpty, bool refreshTreeOnForm);
        List<IWordParagraph> ParagraphsRemoved(int fromParagraphNr, int paragraphsCount, int documentParagraphsCount);
        IWordParagraph CreateNextUnit(IWordParagraph p, string unitSymbol);
        List<IWordParagraph> ChangeStructElemOfNodeAndNextNodesOfTheSameSymbol(ITreeElem<IDocumentElement> node, string p, List<ITreeElem<IDocumentElement>> nextNodesToChange);
        List<IWordParagraph> ChangeLevelOfParagraphs(List<IWordParagraph> paragraphs, bool levelUp, out List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel1);
        List<IWordParagraph> MatchNodeToNodeAfter(int parNr);
        void ClearChangingLevelData(List<ITreeElem<IDocumentElement>> nodesWithChangedNewValueInChangingLevel, List<IWordParagraph> paragraphs);
        List<IWordParagraph> FormatParagraphs(List<IWordParagraph> paragraphs);
        List<int> GetParagraphsNumbersToRenumber(int paragraphNr, out List<int> childParagraphNodesToRenumber, out IWordParagraph firstChildNewValue, bool renumberChildsOfChild = false);
        IWordParagraph SetNextValueOfParagraph(int paragraphNr, int previousParagraphNr = 0, bool getChildOfNode = false);
        IWordParagraph SetNewValueOfNode(ITreeElem<IDocumentElement> node);
        List<IWordParagraph> FixError(ITreeElem<IDocumentElement> node, IErrorObject error);
        List<IWordParagraph> ShowFixErrorForm(ITreeElem<IDocumentElement> node);
        List<IWordParagraph> GetMetricsParagraphsAfterLegalBasisToMerge(ITreeElem<IDocumentElement> node);
        List<IWordParagraph> SetSignature();
        string CreateXML(string xmlDirectoryMain, ITreeElem<IDocumentElement> tree, List<IDocGroupAttribute> attributes, List<IWordSection> sections, out string xmlFilePath, out List<string> attachmentsFiles, int paragaraphsCount, LegislatorInfo legislatorInfo, IDocTableElement documentFirstTable, bool createFormattingXml, out string formattingXmlFilePath);
        void CreateXML(string xmlDirectory, List<IDocGroupAttribute> attributes, List<IWordSection> sections, int paragraphsCount, LegislatorInfo legislatorInfo, IDocTableElement documentFirstTable);
        #endregion
    }
}
