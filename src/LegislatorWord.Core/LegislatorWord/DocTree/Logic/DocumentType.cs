/*
 * Defines the configuration objects for a document grammar. A document group holds every structure
 * element, the root elements, the shared attributes and the note settings. A document type chooses
 * attributes from the group and adds its own root elements. Indent overrides, end-character rules
 * and next-element rules each carry a list of conditions. Many members come in pairs: a list of
 * symbol strings that XML serialization writes, and a list of resolved structure elements marked
 * XmlIgnore, which it skips. Nothing in these classes keeps the two halves of a pair in step.
 */
using System;
using System.Collections.Generic;

namespace LegislatorWord.DocTree.Logic
{
    /// <summary>
    /// Every list in a document type is created empty by the constructor, so the Add methods and
    /// callers that enumerate the lists never meet null on a new instance.
    /// </summary>
    [Serializable()]
    public class DocumentType
    {
        public List<IDocTypeAttribute> Attributes { get; set; }

        /// <summary>
        /// Only this symbol list is written to XML; the element list below is XmlIgnore, so after
        /// deserialization it holds whatever the deserializer's construction path leaves there, not
        /// elements rebuilt from these symbols.
        /// </summary>
        public List<string> ParentsStructureElemsSymbols { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> ParentsStructureElems { get; set; }
        /// <summary>
        /// Root elements are private and have no getter in this class. AddRootStructureElement is
        /// the only writer, and it appends whatever it is given, null included, unlike the group
        /// version, which skips null.
        /// </summary>
        private List<IStructureElement> bodyRootElems;

        public string Name { get; set; }
        public string Symbol { get; set; }
        public string DocumentTypeAttribute { get; set; }
        private DocumentType dT;

        public DocumentType(string name, string symbol)
        {
            Symbol = symbol;
            Name = name;
            bodyRootElems = new List<IStructureElement>();
            ParentsStructureElems = new List<IStructureElement>();
            ParentsStructureElemsSymbols = new List<string>();
            Attributes = new List<IDocTypeAttribute>();
        }

        public void AddRootStructureElement(IStructureElement elem)
        {
            bodyRootElems.Add(elem);
        }

        /// <summary>
        /// Wraps a group-level attribute in a new DocTypeAttribute carrying the per-type required
        /// flag. Nothing checks for duplicates, so adding the same group attribute twice gives two
        /// entries.
        /// </summary>
        public void AddAttribute(IDocGroupAttribute attr, bool required)
        {
            IDocTypeAttribute a = new DocTypeAttribute(attr, required);
            Attributes.Add(a);
        }
        /// <summary>
        /// Same as the two-argument overload, but it also ties the wrapper to a structure element
        /// by its symbol string, set after construction.
        /// </summary>
        public void AddAttribute(IDocGroupAttribute attr, bool required, string structureElemSymbol)
        {
            IDocTypeAttribute a = new DocTypeAttribute(attr, required);
            a.StructureElementSymbol = structureElemSymbol;
            Attributes.Add(a);
        }

    }

    /// <summary>
    /// One piece of an attribute value: a kind from the nested enum, plus an optional string
    /// parameter.
    /// </summary>
    [Serializable()]
    public class PartOfAttributeValue : IPartOfAttributeValue
    {
        public PartOfAttributeValueType Type { get; set; }

        public string Param { get; set; }

        /// <summary>
        /// Param stays null when this constructor is used directly.
        /// </summary>
        public PartOfAttributeValue(PartOfAttributeValueType type)
        {
            Type = type;
        }

        public PartOfAttributeValue(PartOfAttributeValueType type, string param)
            : this(type)
        {
            Param = param;
        }


        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no named member.
        /// </summary>
        [Serializable]
        public enum PartOfAttributeValueType
        {
            text = 1,
            attr = 2,
            attr2 = 3,
            attr3 = 4,
            attr4 = 5,
            attr5 = 6,
        }

    }

    /// <summary>
    /// A left indent and a first-line indent to use when the attached conditions apply. The
    /// conditions are XmlIgnore, so the serialized form carries only the two indents.
    /// </summary>
    [Serializable()]
    public class SpecialIndents : ISpecialIndents
    {
        public Logic.Paragraph.IParagraph_Indent Paragraph_LeftIndent { get; set; }

        public Logic.Paragraph.IParagraph_Indent Paragraph_FirstLineIndent { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<ICondition> Conditions { get; set; }

        public SpecialIndents()
        {
            Conditions = new List<ICondition>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so Conditions already exists when the
        /// single built Condition is added. Further conditions can be appended with AddCondition.
        /// </summary>
        public SpecialIndents(Condition.ConditionType conditionType, List<string> conditionParams,
                              Logic.Paragraph.IParagraph_Indent leftIndent,
                              Logic.Paragraph.IParagraph_Indent firstLineIndent)
            : this()
        {
            ICondition cond = new Condition(conditionType, conditionParams);
            Conditions.Add(cond);

            Paragraph_FirstLineIndent = firstLineIndent;
            Paragraph_LeftIndent = leftIndent;
        }

        public void AddCondition(ICondition c)
        {
            Conditions.Add(c);
        }
    }

    /// <summary>
    /// Describes an end character for a structure element, alternatives treated as the same end
    /// character, the rules for the element that follows, and the conditions under which this entry
    /// applies.
    /// </summary>
    [Serializable()]
    public class SpecialEndChar : ISpecialEndChar
    {
        public string ExceptRegExText { get; set; }
        public bool SyntacticError { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement StructureElement { get; set; }
        public string EndChar { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<string> OtherAsEndChars { get; set; }

        /// <summary>
        /// NextElems has no setter, so the list created here lives as long as the object and grows
        /// only through AddNextElement.
        /// </summary>
        private List<INextElement> nextElems = new List<INextElement>();
        [System.Xml.Serialization.XmlIgnore]
        public List<INextElement> NextElems
        {
            get { return nextElems; }
        }

        /// <summary>
        /// Unlike NextElems, Conditions can be replaced through its setter; both non-default
        /// constructors do that, swapping out this initial empty list.
        /// </summary>
        private List<ICondition> conditions = new List<ICondition>();
        [System.Xml.Serialization.XmlIgnore]
        public List<ICondition> Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<string> ErrorEndChars { get; set; }

        /// <summary>
        /// Only ErrorEndChars is created here. EndChar and OtherAsEndChars stay null unless one of
        /// the other constructors is used, and ExceptRegExText stays null unless set.
        /// </summary>
        public SpecialEndChar()
        {
            ErrorEndChars = new List<string>();
        }

        /// <summary>
        /// Builds a one-item condition list from a single parameter; the overload below does the
        /// same from a parameter list. The caller's otherAsEndChars list is stored by reference,
        /// not copied.
        /// </summary>
        public SpecialEndChar(Condition.ConditionType conditionType, string conditionParam, string endChar, List<string> otherAsEndChars)
            : this()
        {
            Conditions = new List<ICondition>(new Condition[] { new Condition(conditionType, conditionParam) });
            EndChar = endChar;
            OtherAsEndChars = otherAsEndChars;
        }

        public SpecialEndChar(Condition.ConditionType conditionType, List<string> conditionParams, string endChar, List<string> otherAsEndChars)
            : this()
        {
            Conditions = new List<ICondition>(new Condition[] { new Condition(conditionType, conditionParams) });
            EndChar = endChar;
            OtherAsEndChars = otherAsEndChars;

        }

        public static void AddErrorEndChars()
        {

        }

        public void AddNextElement(INextElement nextElem)
        {
            nextElems.Add(nextElem);
        }

        public void AddCondition(ICondition condition)
        {
            conditions.Add(condition);
        }
    }

    /// <summary>
    /// A transition rule saying what element should come next, where in the tree it goes and how it
    /// is counted. Every constructor chains to the parameterless one, so the list properties it
    /// creates are never null on a new instance, LevelOnTree starts at zero and ErrorType starts as
    /// punctuation.
    /// </summary>
    [Serializable()]
    public class NextElement : INextElement
    {

        /// <summary>
        /// The string properties here and below are left null by every constructor that does not
        /// take them.
        /// </summary>
        public string ChangeParentElemTostructElemSymbol { get; set; }
        public bool IsNotPossibleErrorElement { get; set; }
        public string ErrorDescription { get; set; }

        public Errors.ErrorType ErrorType { get; set; }

        public Errors.ErrorKind ErrorKind { get; set; }

        public bool ClearParentSyntacticError { get; set; }
        public string CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType { get; set; }
        public string EndChar1 { get; set; }
        public bool NotCreateAttributes { get; set; }
        /// <summary>
        /// Serialized symbol list; its XmlIgnore element counterpart below starts as an empty list.
        /// </summary>
        public List<string> ParentsSymbolsOfNewElem { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> ParentsStructureElemsOfNewElem { get; set; }


        public bool SyntacticError { get; set; }
        public bool OnEnterOnlyIfEndOfDocument { get; set; }
        /// <summary>
        /// Same pattern: symbols are serialized and the element list is XmlIgnore. Only the
        /// list-only constructor fills the symbols.
        /// </summary>
        public List<string> SymbolsOfNewElemsAtTheSameLevel { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> StructureElemsOfNewElemsAtTheSameLevel { get; set; }

        public List<ICondition> Conditions { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement StructureElement { get; set; }
        public string SymbolOfNewElem { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement StructureElemOfNewElem { get; set; }
        public StructureElement.Levels LevelOnTree { get; set; }
        public StructureElement.CountingTypes CountingType { get; set; }
        public NextElementType ElemType { get; set; }
        public bool OnEnter { get; set; }
        public int LevelsUpCount { get; set; }


        /// <summary>
        /// Neither list is created by the parameterless constructor. ParentOfType_Symbols is set
        /// only by the three constructors that take it, and StartParentType_Symbols only by the
        /// seven-argument one; otherwise both stay null.
        /// </summary>
        public List<string> ParentOfType_Symbols { get; set; }
        public List<string> StartParentType_Symbols { get; set; }

        public bool ChildElem { get; set; }
        public string SpecialStartChar { get; set; }
        public string SpecialEndChar { get; set; }
        public List<string> OtherAsSpecialStartChars { get; set; }

        /// <summary>
        /// Numbering starts at 1, so an ElemType never assigned stays 0 and matches no member. For
        /// example, new NextElement(list) sets only the same-level symbols and OnEnter, so its
        /// ElemType is 0.
        /// </summary>
        [Serializable]
        public enum NextElementType
        {
            sameElement = 1,
            elementFromUpLevel = 2,
            elementFromUpLevel_startFromParentOfType = 3,
            nextEnterElementOfElemFromUpLevel_startFromParentOfType = 4,
            newElement = 5,
            nextEnterElementOfElemAndBaseElemsOfElem = 6,
            newElement_childOfRenumberingGroupStructureElem = 7,
            newElement_childOfParentsSymbols = 8,
            nextEnterElementOfElem = 9,
            firstParentOfSymbol_startFromFirstWithoutStartChar = 10,
            firstParentOfSymbol_startFromParentOfType = 11,
            nextEnterOfNodeBefore = 12
        }

        /// <summary>
        /// Sets the defaults that every other constructor builds on, including LevelsUpCount 0,
        /// LevelOnTree zero and ErrorType punctuation.
        /// </summary>
        public NextElement()
        {
            LevelsUpCount = 0;
            OtherAsSpecialStartChars = new List<string>();
            Conditions = new List<ICondition>();
            SymbolsOfNewElemsAtTheSameLevel = new List<string>();
            StructureElemsOfNewElemsAtTheSameLevel = new List<IStructureElement>();

            ParentsStructureElemsOfNewElem = new List<IStructureElement>();
            ParentsSymbolsOfNewElem = new List<string>();

            LevelOnTree = LegislatorWord.DocTree.Logic.StructureElement.Levels.zero;
            ErrorType = Errors.ErrorType.punctuation;
        }

        /// <summary>
        /// The base form of a rule: kind, symbol of the new element, tree level, counting type, and
        /// whether the rule fires on Enter.
        /// </summary>
        public NextElement(NextElementType type, string symbol, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            SymbolOfNewElem = symbol;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            ElemType = type;
        }

        /// <summary>
        /// Adds the possible-error flag on top of the five-argument form.
        /// </summary>
        public NextElement(NextElementType type, string symbol, StructureElement.Levels levelOnTree, bool notPosiibleErrorElement, StructureElement.CountingTypes countingType, bool onEnter)
            : this(type, symbol, levelOnTree, countingType, onEnter)
        {
            IsNotPossibleErrorElement = notPosiibleErrorElement;
        }

        /// <summary>
        /// The leading bool marks a rule that fires on Enter only at the end of the document; the
        /// other fields match the five-argument form.
        /// </summary>
        public NextElement(bool onEnterOnlyIfEndOfDocument, NextElementType type, string symbol,
            StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this(type, symbol, levelOnTree, countingType, onEnter)
        {
            OnEnterOnlyIfEndOfDocument = onEnterOnlyIfEndOfDocument;
        }

        /// <summary>
        /// Replaces the empty parents list from the parameterless constructor with the caller's
        /// list reference.
        /// </summary>
        public NextElement(NextElementType type, string symbol, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter, List<string> newElemParentsSymbols)
            : this(type, symbol, levelOnTree, countingType, onEnter)
        {
            ParentsSymbolsOfNewElem = newElemParentsSymbols;
        }

        public NextElement(NextElementType type, string symbol, StructureElement.Levels levelOnTree, bool notPossisbleErrorElement, StructureElement.CountingTypes countingType, bool onEnter, List<string> newElemParentsSymbols)
            : this(type, symbol, levelOnTree, countingType, onEnter)
        {
            ParentsSymbolsOfNewElem = newElemParentsSymbols;
            IsNotPossibleErrorElement = notPossisbleErrorElement;
        }

        public NextElement(NextElementType type, string symbol, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter, bool syntacticError)
            : this(type, symbol, levelOnTree, countingType, onEnter)
        {
            SyntacticError = syntacticError;
        }

        /// <summary>
        /// Sets only the same-level symbols and OnEnter true; SymbolOfNewElem stays null and
        /// ElemType stays 0.
        /// </summary>
        public NextElement(List<string> symbolsOfNewElems)
            : this()
        {
            SymbolsOfNewElemsAtTheSameLevel = symbolsOfNewElems;
            OnEnter = true;
        }

        /// <summary>
        /// Sets the same five fields as the base form by hand instead of chaining to it, then adds
        /// the special start character and its alternatives. Passing null for the alternatives
        /// overwrites the empty list with null.
        /// </summary>
        public NextElement(NextElementType type, string symbol, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter, string specialStartChar, List<string> otherAsSpecialStartChars)
            : this()
        {
            SymbolOfNewElem = symbol;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            ElemType = type;

            SpecialStartChar = specialStartChar;
            OtherAsSpecialStartChars = otherAsSpecialStartChars;
        }

        /// <summary>
        /// Like the base form, but with a count of levels to move up the tree.
        /// </summary>
        public NextElement(NextElementType type, string symbol, int levelsUpCount, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            SymbolOfNewElem = symbol;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            ElemType = type;
            LevelsUpCount = levelsUpCount;
        }

        /// <summary>
        /// Symbol-less forms: SymbolOfNewElem stays null, and the new element is identified only by
        /// kind, level and levels-up count.
        /// </summary>
        public NextElement(NextElementType type, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            ElemType = type;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
        }

        public NextElement(NextElementType type, int levelsUpCount, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            ElemType = type;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            LevelsUpCount = levelsUpCount;
        }

        public NextElement(NextElementType type, int levelsUpCount, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter, bool childElem)
            : this()
        {
            ElemType = type;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            LevelsUpCount = levelsUpCount;
            ChildElem = childElem;
        }


        /// <summary>
        /// Wraps the single parent-type symbol in a one-item list, so code reading
        /// ParentOfType_Symbols handles one or many symbols the same way.
        /// </summary>
        public NextElement(string parentOfType_Symbol, NextElementType type, int levelsUpCount, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            ElemType = type;
            ParentOfType_Symbols = new List<string>(new string[] { parentOfType_Symbol });
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            LevelsUpCount = levelsUpCount;
        }

        public NextElement(List<string> parentOfType_Symbols, NextElementType type, int levelsUpCount, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            ElemType = type;
            ParentOfType_Symbols = parentOfType_Symbols;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            LevelsUpCount = levelsUpCount;
        }

        public NextElement(List<string> parentOfType_Symbols, List<string> startFormParentOfTypeSymbols, NextElementType type, int levelsUpCount, StructureElement.Levels levelOnTree, StructureElement.CountingTypes countingType, bool onEnter)
            : this()
        {
            ElemType = type;
            ParentOfType_Symbols = parentOfType_Symbols;
            StartParentType_Symbols = startFormParentOfTypeSymbols;
            LevelOnTree = levelOnTree;
            CountingType = countingType;
            OnEnter = onEnter;
            LevelsUpCount = levelsUpCount;
        }
        /// <summary>
        /// Copies only the fields passed to the constructor plus ChildElem, both structure element
        /// references and SymbolOfNewElem. The parent-type list and the element references are
        /// shared with the original. Everything else returns to constructor defaults: for example,
        /// Conditions comes back empty, ErrorType returns to punctuation and SpecialStartChar to
        /// null.
        /// </summary>
        public INextElement Clone()
        {
            INextElement c = new NextElement(ParentOfType_Symbols, ElemType, LevelsUpCount, LevelOnTree, CountingType, OnEnter);
            c.ChildElem = ChildElem;
            c.StructureElement = StructureElement;
            c.StructureElemOfNewElem = StructureElemOfNewElem;
            c.SymbolOfNewElem = SymbolOfNewElem;
            return c;
        }

        public void AddCondition(ICondition c)
        {
            Conditions.Add(c);
        }
    }

    /// <summary>
    /// Holds the full grammar for a family of documents: every structure element, the roots, the
    /// shared attributes and the note text settings.
    /// </summary>
    [Serializable()]
    public class DocumentGroup
    {
        /// <summary>
        /// Created empty by the constructor; this class never fills it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> CreatingAttributeElements { get; set; }
        /// <summary>
        /// sElems holds every element and rootElems the top-level ones. Both are exposed only
        /// through read-only XmlIgnore properties and filled only through the two Add methods
        /// below.
        /// </summary>
        private List<IStructureElement> sElems;
        private List<IStructureElement> rootElems;

        /// <summary>
        /// These symbol lists, along with the parents pair, are not created by the constructor and
        /// stay null until assigned.
        /// </summary>
        public List<string> AllQuotationSigns { get; set; }

        public List<string> UndefinedElem_ErrorDescription_ParentSymbols { get; set; }
        public List<string> RenumberingGroupsStructureElemsSymbols { get; set; }
        public List<string> MainRenumberingStructureElemsSymbols { get; set; }
        public List<string> MainHierarchicalRenumberingStructureElemsSymbols { get; set; }

        public List<string> ParentsStructureElemsSymbols { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> ParentsStructureElems { get; set; }

        public List<IDocGroupAttribute> Attributes { get; set; }

        /// <summary>
        /// Each of the four note-text getters returns an empty string when no settings are
        /// attached; otherwise it passes through the settings' value.
        /// </summary>
        public Logic.Paragraph.INotesSettings NotesSetting { get; set; }
        public string FootNoteTextBeforeValue
        {
            get
            {
                if (NotesSetting == null)
                    return "";
                else
                    return NotesSetting.FootNoteTextBeforeValue;
            }
        }
        public string FootNoteTextAfterValue
        {
            get
            {
                if (NotesSetting == null)
                    return "";
                else
                    return NotesSetting.FootNoteTextAfterValue;
            }
        }

        public string EndNoteTextBeforeValue
        {
            get
            {
                if (NotesSetting == null)
                    return "";
                else
                    return NotesSetting.EndNoteTextBeforeValue;
            }
        }
        public string EndNoteTextAfterValue
        {
            get
            {
                if (NotesSetting == null)
                    return "";
                else
                    return NotesSetting.EndNoteTextAfterValue;
            }
        }
        public string Name { get; set; }
        public string Symbol { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> AllErrorElements { get; set; }

        public DocumentGroup(string name, string symbol)
        {
            Symbol = symbol;
            Name = name;
            sElems = new List<IStructureElement>();
            rootElems = new List<IStructureElement>();
            Attributes = new List<IDocGroupAttribute>();
            AllErrorElements = new List<IStructureElement>();
            CreatingAttributeElements = new List<IStructureElement>();
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> AllStructureElements
        {
            get { return sElems; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> RootElements
        {
            get { return rootElems; }
        }
        /// <summary>
        /// Null is skipped silently, so AllStructureElements never holds null from this path.
        /// </summary>
        public void AddStructureElement(IStructureElement elem)
        {
            if (elem != null)
                sElems.Add(elem);
        }

        /// <summary>
        /// Adding a root does not add it to the full list; GetStructureElement finds a root only if
        /// it was also passed to AddStructureElement.
        /// </summary>
        public void AddRootStructureElement(IStructureElement elem)
        {
            if (elem != null)
                rootElems.Add(elem);
        }
        /// <summary>
        /// A linear scan with ordinal string equality, returning the first match or null. If two
        /// elements share a symbol, the one added first wins, and a null symbol matches an element
        /// whose Symbol is null.
        /// </summary>
        public IStructureElement GetStructureElement(string symbol)
        {
            foreach (IStructureElement e in sElems)
            {
                if (e.Symbol == symbol) return e;
            }
            return null;
        }
        /// <summary>
        /// Wraps each attribute flagged for all documents in a new DocTypeAttribute marked
        /// required, keeping group order. Each call builds fresh wrappers, so changes made to the
        /// result do not reach later calls.
        /// </summary>
        public List<IDocTypeAttribute> GetAllDocumentsAttributes()
        {
            List<IDocTypeAttribute> attrs = new List<IDocTypeAttribute>();
            foreach (IDocGroupAttribute a in Attributes)
            {
                if (a.AttributeForAllDocuments)
                    attrs.Add(new DocTypeAttribute(a, true));
            }
            return attrs;
        }

        /// <summary>
        /// Returns the group's own attribute objects, not wrappers, and sets RequiredInDocumentType
        /// on each one as a side effect. For example, RequiredInEmptyDocument false and
        /// DocumentTypeAttribute true gives true. The change stays on the shared objects after the
        /// call.
        /// </summary>
        public List<IDocGroupAttribute> GetAllDocumentsAttributes2()
        {
            List<IDocGroupAttribute> attrs = new List<IDocGroupAttribute>();
            foreach (IDocGroupAttribute a in Attributes)
            {
                if (a.AttributeForAllDocuments)
                {
                    attrs.Add(a);
                    a.RequiredInDocumentType = a.RequiredInEmptyDocument || a.DocumentTypeAttribute;
                }
            }
            return attrs;
        }
    }
}
