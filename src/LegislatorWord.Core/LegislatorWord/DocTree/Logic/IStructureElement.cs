using System.Collections.Generic;

using LegislatorWord.DocTree.Logic.Paragraph;
using System.Xml.Serialization;

namespace LegislatorWord.DocTree.Logic
{
    #region IStructureElement
    /// <summary>
    /// Configuration of one kind of structural unit: how it is recognised, formatted, numbered and
    /// exported.
    /// </summary>
    public interface IStructureElement
    {
        /// <summary>
        /// ExistOnlyInDocumentTypes and FormatOnlyInDocumentTypes limit the element to the listed
        /// document types.
        /// </summary>
        List<string> ExistOnlyInDocumentTypes { get; set; }

        bool IsUnit { get; set; }

        List<string> FormatOnlyInDocumentTypes { get; set; }
        List<string> RegularExpressionsStartChars { get; set; }
        List<string> NotCreateErrorIfStartsWithTextOrStartsWithUpperCase { get; set; }

        /// <summary>
        /// Paragraf i punkt trzeba zawsze formatować!
        /// </summary>
        bool FormattingOnlyIfIsFirstChild { get; set; }

        /// <summary>
        /// Element określany do formatowania lub tworzenia pola nie może zaczynać się od wyrażeń zawartych w tablicy
        /// </summary>
        List<string> TextNotStartWith { get; set; }

        /// <summary>
        /// UWAGA: Tutaj wpisujemy symbole atrybutów. Nazwy atrybutów nie maja takiej mocy!
        /// </summary>
        List<string> NotCreateXMLElementIfHasAttributesOfSymbols { get; set; }
        string XmlConfig_BaseElementSymbol { get; set; }

        /// <summary>
        /// XmlConfig_BaseElementSymbol is the saved form of this link and is resolved after
        /// loading.
        /// </summary>
        [XmlIgnore]
        IStructureElement XmlConfig_BaseElement { get; set; }

        List<IXmlConfig> XmlConfigs { get; set; }


        /// <summary>
        /// Type of break inserted before the paragraph of this element.
        /// </summary>
        WordParagraph.BreakType BreakBefore { get; set; }

        bool AttachmentLegislativeBody { get; set; }
        /// <summary>
        /// Dotyczy atrybutów:
        /// 1. UA - Artykuł wyodrębniony w wyniku dokonania zmiany
        /// 2. UA2 - Artykuł wyodrębniony w wyniku dokonania zmiany do pierwszej zmienianej pozycji
        /// </summary>
        IParagraph_Alignment AlignmentIfHasNewValueAndEmptyTextChild { get; set; }

        /// <summary>
        /// UWAGA: Paragraf powinien mieć też ustawizony QuickStyle na typ Paragraph
        /// </summary>
        bool AlwaysFormatParagraph { get; set; }
        /// <summary>
        /// na początku dokumentu w załączniku jest pole na nr dokument np "Pkt 4 do Uchwały nr ..."
        /// </summary>
        bool AttachmentDocumentNr { get; set; }

        /// <summary>
        /// jeżeli element ma tylko typ to wtedy ma nie tworzyć Nr Załącznika
        /// </summary>
        bool AttachmentDocumentNr_OnlyDocType { get; set; }

        /// <summary>
        /// na początku dokumentu w załączniku jest pole na datę dokumentu np "z dnia ..."
        /// </summary>
        bool AttachmentDocumentDate { get; set; }
        string FontName { get; set; }
        /// <summary>
        /// UWAGA: Umieszczenie ustawień bean ParagraphEditing hamuje
        /// formatowanie wielkości czcionki w przyszłości 
        /// po zmianie wielkości czcionki przez ParagraphEditing
        /// </summary>
        float FontSize { get; set; }

        bool AddNewLineIfCreatedAsNextEnter { get; set; }
        /// <summary>
        /// LP is a plain ordinal.
        /// </summary>
        int LP { get; set; }
        bool NotFormatIfCreatedAsLastNextEnter { get; set; }

        /// <summary>
        /// tylko gdy idzie o podrzedne elementy np liter-ustęp-punkt-litera itd
        /// </summary>
        bool AlignmentAsPrevoiusNodeOfTheSameMainBaseType { get; set; }

        /// <summary>
        /// Nie sprawdza EndCharOfParentNodeOnEnter_WithNotCorrectEndChar w klasie Editing
        /// </summary>
        bool ParseIfNodeAfterIsParsed { get; set; }

        /// <summary>
        /// nie tworzy błędu: nie występuje węzeł z takim znakiem Enter
        /// </summary>
        bool NotCreateErrorIfHasPreviousElem { get; set; }
        bool NotCreateErrorIfHasImage { get; set; }

        bool HasNoStartCharDuringSearchingParentWithoutStartChar { get; set; }

        /// <summary>
        /// otzrymanie wartości newValue z parenta, elementy w parencie i bohaterze są zsynchronizowane np 1) Ustęp i 5 - punkt
        /// </summary>
        IParentObject ParentObject { get; set; }

        List<string> ErrorDescription_ParentSymbols { get; set; }

        /// <summary>
        /// Nie tworzy się NextEnter jeżeli w aktualnym elemencie występuje błąd (dotyczy ostatniego węzła danego bohatera 
        /// bo pozostałe to raczej błędy formatowania)
        /// </summary>
        RegularExpression SemanticErrorRegularExpr { get; set; }
        /// <summary>
        /// Regular expression checked for the whole element, next to the semantic one.
        /// </summary>
        RegularExpression GlobalRegularExpr { get; set; }
        
        //nie dotyczy istniejących bohaterów # jest pogrubiony ale nie ma #. to samo poniżej
        bool SameErrorElementSymbolsNotExists { get; set; }

        bool MainRootElement { get; set; }

        bool ExistsOnlyWithEndChar { get; set; }

        /// <summary>
        /// Określa element główny parenta w nowych nextEnterElemach.
        /// Na przyklad: na enterze w ustepie ma zmienic symbol elementu podleglego w nastepnym NextEnter
        /// </summary>
        List<IChangeElement> ChangeParentSymbols { get; set; }

        bool NotFormatIfSyntacticError { get; set; }

        bool NotFormatIfSyntacticErrorOfParent { get; set; }

        //na przyklad nie tworzy litery jeżeli już jest
        bool NotCreateAttributeIfHasParent { get; set; }
        string CreatingAttributeSymbol { get; set; }

        bool FormattingOnlyIfCreatedAsNextEnter { get; set; }

        /// <summary>
        /// nie pobiera wcięc z Base elementu
        /// </summary>
        bool NotGetBaseElemIndents { get; set; }

        /// <summary>
        /// czy nie używać NextEnterElems w przypadku gdy element ma ruch w drzewie. np w numerowanyma liście na enterze może nie byc
        /// elementu podleglego (wyjściowego elementu w nowym paragrafie). Drugi enter ma usunąć numerację i paragraf
        /// jest nienumerowany
        /// </summary>
        //moze byc: true, false, null
        bool? ChangingLevelOnEnter_ClearParagraph { get; set; }
        bool ChangeLevelOnEnter { get; set; }

        bool SaveInUserSettingsFileAsDocumentTypeAttribute { get; set; }
        bool ConvertListToText { get; set; }


        /// <summary>
        /// W przypadku zmiany w elemencie należy zmienić operator (na enterze). Elementy wymienione tutaj musza być rowniez na podanym poziomie
        /// t siebie ze względu na te elementy synchronizujemy  nastepny operator
        /// </summary>
        List<string> BaseElemsSymbolsInChangingLevel { get; set; }

        /// <summary>
        /// The properties marked XmlIgnore hold resolved objects built from the matching symbol
        /// lists, and they are not saved.
        /// </summary>
        [XmlIgnore]
        List<IStructureElement> BaseElemsInChangingLevel { get; set; }

        string NumberingParentSymbol { get; set; }
        List<string> NumberingChildsSymbols { get; set; }


        /// <summary>
        /// Ogranicza renumerowanie całej listy tylko do elementów zawierających ten sam symbol rodzica
        /// </summary>
        string ChildElemOfElemSymbol { get; set; }


        /// <summary>
        /// Określacz czy jeżeli element wyświetla się w istniejącym elemencie nadrzednym to czy aktualny element ma
        /// zacząć numerację od nowa czy kontynuować.
        /// Zwraca węzeł gdy znajdzie informację o rootowym atrybucie: Gdy aktualny element nie ma tego atrybutu w paragrafie (na tym samym lub wczesniejszym poziomie) np dotyczy: ustawy czy rozporządzenia
        /// to jeżeli wyswiela się coś w parencie - zwróci do kogo trzeba sie odwolac o numer porządkowy 
        /// </summary>
        bool RootElement { get; set; }

        /// <summary>
        /// nie renumeruje dzieci gdy zmienimy parenta. Wykorzystywane np w podrozdziale, gdy podzielimy wskazany numer a dzieci
        /// nie mają tyle numerów
        /// </summary>
        bool NotRenumberChildNodes { get; set; }

        #region _NextElem
        /// <summary>
        /// _NextElemLevel and _NextElemLevelCount are the saved form of the next element. _NextElem
        /// is the runtime tree node and is not saved.
        /// </summary>
        StructureElement.Levels _NextElemLevel { get; set; }
        int _NextElemLevelCount { get; set; }
        [XmlIgnore]
        ITreeElem<IDocumentElement> _NextElem { get; set; }
        INextElement _NextElement { get; set; }
        #endregion _NextElem


        /// <summary>
        /// używane w Test() tylko dla testowania nowych elementów
        /// </summary>
        bool WithoutFormatting { get; set; }
        int SeparatorCharsCount { get; set; }
        bool SemanticError { get; set; }
        /// <summary>
        /// Read-only list; entries are added through AddNextElementWithSyntacticError.
        /// </summary>
        List<INextElement> NextElemsWithSyntacticError { get; }
        bool CanBePrim { get; set; }
        string SeparatorParentChildValue { get; set; }

        /// <summary>
        /// SpaceBefore and SpaceAfter are in points. Use the getter methods below to read them, as
        /// those may also take base elements into account.
        /// </summary>
        float SpaceBefore { get; set; }

        /// <summary>
        /// odstęp po (w pt)
        /// </summary>
        float SpaceAfter { get; set; }
        IParagraph_LineSpacingRule LineSpacingRule { get; set; }

        [XmlIgnore]
        List<IStructureElement> AllBaseElements { get; set; }

        [XmlIgnore]
        List<IStructureElement> AllStructureElemsOfBaseElement { get; set; }

        string GetEndChar();

        /// <summary>
        /// Symbol is the key other parts of the configuration use in their symbol references, so
        /// renaming it breaks those links.
        /// </summary>
        StructureElement.StructureElementType ElemType { get; set; }
        DocumentGroup DocumentGroup { get; set; }
        string Symbol { get; set; }
        string DisplaySymbol { get; set; }
        string DisplaySymbol2 { get; set; }
        string EndTextOnTree { get; set; }
        /// <summary>
        /// Znak (np .) brany do struktury - nie jest tworzony w dokumencie
        /// </summary>
        string EndChar { get; set; }
        IRangeFormat FormatOfText { get; set; }
        IRangeFormat FormatOfParagraph { get; set; }

        /// <summary>
        /// Each base link has a symbol for serialization and a resolved object.
        /// </summary>
        string BaseElementSymbol { get; set; }
        IStructureElement BaseStructureElem { get; set; }

        string BaseNextEnterElementSymbol { get; set; }
        IStructureElement BaseNextEnterStructureElem { get; set; }

        string MainBaseStructureElemSymbol { get; set; }
        IStructureElement MainBaseStructureElem { get; set; }

        List<IParagraphRange> DocDisplayValue { get; set; }
        List<IParagraphRange> DocDisplayValue2 { get; set; }
        List<IParagraphRange> DocDisplayTextAfterText { get; set; }
        IParagraphRange TreeDisplayValue { get; set; }


        IParagraph_Indent Paragraph_LeftIndent { get; set; }


        IParagraph_Indent Paragraph_FirstLineIndent { get; set; }

        IParagraph_Alignment Paragraph_Alignment { get; set; }

        string Name { get; set; }
        /// <summary>
        /// LevelLow and LevelUp point to the neighbouring levels used when an element moves up or
        /// down the tree.
        /// </summary>
        string LevelLowStructureElemSymbol { get; set; }
        IStructureElement LevelLowStructureElem { get; set; }
        string LevelUpStructureElemSymbol { get; set; }
        IStructureElement LevelUpStructureElem { get; set; }

        bool LevelUp { get; set; }

        StructureElement.NumberingTypes NumberingType { get; set; }

        #region list
        /// <summary>
        /// Wyrażenia regularne najlepiej dopasowane do elementu
        /// </summary>
        List<RegularExpression> RegEx { get; }

        /// <summary>
        /// The lists below have only getters, so entries are added through the Add methods.
        /// </summary>
        List<INextElement> NextElems { get; }
        List<ISpecialEndChar> SpecialEndChars { get; }
        List<ICondition> DisableOnEnterConditions { get; }
        List<ISpecialIndents> SpecialIndents { get; }

        #endregion list




        /// <summary>
        /// Nowa wartość dla pierwszego elementu klasy (to nie dotyczy NextElementValue!!!) np ZBIOR = Z nowy
        /// </summary>
        string NewValueOfFirstElement { get; set; }

        /// <summary>
        /// Nowa wartość dla przenumerowania, nie dla pierwszego elementu klasy (to nie dotyczy NextElementValue!!!) np DZIAŁ = DZ,nowy
        /// </summary>
        string RenumberingNewValueOfFirstElement { get; set; }


        /// <summary>
        /// The ParentChildElementType properties name the parent and the child symbols of a
        /// combined element.
        /// </summary>
        string NewValueOfFirstElement_inParentChildStructureElem { get; set; }
        string ParentChildElementType_ParentSymbol { get; set; }
        string ParentChildElementType_ChildSymbol { get; set; }
        /// <summary>
        /// SameElements are treated as equivalent to this element. ErrorSameElements are reported
        /// as errors.
        /// </summary>
        List<string> SameElementsSymbols { get; set; }
        List<IStructureElement> SameElements { get; set; }
        List<string> ErrorSameElementsSymbols { get; set; }
        List<IStructureElement> ErrorSameElements { get; set; }

        bool GetIsUnit();

        #region AddMethods
        /// <summary>
        /// Moga istnieć 2 wyrażenia regularne dla jednego elementu, jeżeli numer ma końcówke np. "(rozdział 1a)" - tutaj 'a' jako wyrażenie 
        /// zdefiniowane poza regularnym, np. jako znak specjalny
        /// </summary>
        /// <param name="regEx"></param>
        void AddRegEx(RegularExpression regEx);

        void AddNextElement(INextElement nextElem);

        void AddNextElementWithSyntacticError(INextElement nextElem);
        void AddSpecialEndChar(ISpecialEndChar specialEndChar);

        void AddDisableOnEnterCondition(ICondition condition);

        void AddSpecialIndent(ISpecialIndents specialInd);

        #endregion AddMethods

        #region get methods

        /// <summary>
        /// Builds the value for a new element of this kind.
        /// </summary>
        IDocElemValue GetNewValue();

        INextElement GetNextEnterElement();

        List<string> GetAllBaseElementsSymbols();

        string GetMainBaseElementSymbol();


        /// <summary>
        /// The Get methods may resolve values through base elements, so they can differ from the
        /// raw properties.
        /// </summary>
        IParagraph_Indent GetParagraph_LeftIndent();


        IParagraph_Indent GetParagraph_FirstLineIndent();

        string GetDisplaySymbol();

        List<IParagraphRange> GetDocDisplayValue();

        List<IParagraphRange> GetDocDisplayValue2();

        List<IParagraphRange> GetDocDisplayTextAfterText();

        IParagraphRange GetTreeDisplayValue();

        List<ISpecialIndents> GetSpecialIndents();

        float GetSpaceBefore();

        /// <summary>
        /// odstęp po (w pt)
        /// </summary>
        float GetSpaceAfter();

        IParagraph_LineSpacingRule GetLineSpacing();
        List<INextElement> GetNextEnterElements();

        List<string> GetNumberingChildsSymbols();

        string GetRenumberingNewValueOfFirstElement();

        IRangeFormat GetFormatOfText();

        IRangeFormat GetFormatOfParagraph();

        List<IXmlConfig> GetXmlConfig();

        #endregion get methods

    }


    #endregion IStructureElement
}
