/*
 * Describes one kind of document structure element and works out its effective settings through a
 * chain of base elements. Most Get… methods and the FontName, FontSize and NumberingType getters
 * return this element's own value when it counts as set, and otherwise ask BaseStructureElem,
 * which applies the same rule in turn. The nearest element in the chain that defines a value
 * therefore supplies it. Next elements and disable-on-enter conditions are merged with the base's
 * lists instead of replacing them. Properties marked XmlIgnore are skipped by XmlSerializer, and
 * several of them have a companion symbol string that is serialized instead.
 */
using LegislatorWord.DocTree.Logic.Paragraph;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LegislatorWord.DocTree.Logic
{
    [Serializable]
    public class StructureElement : IStructureElement
    {
        public List<String> ExistOnlyInDocumentTypes { get; set; }
        public List<String> FormatOnlyInDocumentTypes { get; set; }
        /// <summary>
        /// GetNewValue compares this with GetMainBaseElementSymbol to tell a chain root from an
        /// inheriting element.
        /// </summary>
        public string Symbol { get; set; }

        public bool IsUnit { get; set; }

        public string DisplaySymbol { get; set; }
        public string DisplaySymbol2 { get; set; }
        public string EndTextOnTree { get; set; }

        public string EndChar { get; set; }

        // Klasa StruktElem z której dziedziczy ten element
        public string BaseElementSymbol { get; set; }

        /// <summary>
        /// Excluded from XML serialization. Every inheriting getter in this class reads this
        /// reference, so while it is null the element uses only its own values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement BaseStructureElem { get; set; }

        public string BaseNextEnterElementSymbol { get; set; }

        /// <summary>
        /// When set, NextElems and NextElemsWithSyntacticError append this element's lists after
        /// the local ones.
        /// </summary>
        public IStructureElement BaseNextEnterStructureElem { get; set; }

        public LegislatorWord.DocTree.Logic.Paragraph.WordParagraph.BreakType BreakBefore { get; set; }

        /// <summary>
        /// DocDisplayValue, DocDisplayValue2 and DocDisplayTextAfterText start as empty lists. An
        /// empty list, not null, is what makes the matching Get method fall back to the base
        /// element.
        /// </summary>
        public List<IParagraphRange> DocDisplayValue { get; set; }

        public List<IParagraphRange> DocDisplayValue2 { get; set; }

        public List<IParagraphRange> DocDisplayTextAfterText { get; set; }

        // wyświetlane w drzewie po symbolu jej elementu
        public IParagraphRange TreeDisplayValue { get; set; }

        /// <summary>
        /// Read through GetParagraph_LeftIndent, where null means the value is taken from the base
        /// chain.
        /// </summary>
        public IParagraph_Indent Paragraph_LeftIndent { get; set; }

        public IParagraph_Indent Paragraph_FirstLineIndent { get; set; }
        public IParagraph_Alignment Paragraph_Alignment { get; set; }


        public IParagraph_Alignment AlignmentIfHasNewValueAndEmptyTextChild { get; set; }
        public bool NotFormatIfHasNewValueAndEmptyChild { get; set; }

        public String Name { get; set; }

        public String LevelLowStructureElemSymbol { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement LevelLowStructureElem { get; set; }


        public String LevelUpStructureElemSymbol { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement LevelUpStructureElem { get; set; }

        public bool LevelUp { get; set; }

        public bool AlwaysFormatParagraph { get; set; }


        public bool FormattingOnlyIfIsFirstChild { get; set; }

        public List<String> TextNotStartWith { get; set; }

        public bool AttachmentDocumentNr { get; set; }
        public bool AttachmentDocumentDate { get; set; }

        public bool AttachmentDocumentNr_OnlyDocType { get; set; }
        public bool AttachmentLegislativeBody { get; set; }

        /// <summary>
        /// The constructor fills this with five default symbols. Assigning a new list replaces
        /// those defaults instead of adding to them.
        /// </summary>
        public List<String> NotCreateXMLElementIfHasAttributesOfSymbols { get; set; }
        public bool AddNewLineIfCreatedAsNextEnter { get; set; }

        public bool NotCreateErrorIfHasImage { get; set; }



        #region ErrorDescription

        public List<String> ErrorDescription_ParentSymbols { get; set; }
        #endregion

        public Int32 LP { get; set; }

        public bool NotFormatIfCreatedAsLastNextEnter { get; set; }

        private String fontName;
        /// <summary>
        /// Null means unset. The getter then returns the base element's FontName, which may itself
        /// be inherited, and null when there is no base.
        /// </summary>
        public String FontName
        {
            get
            {
                if (fontName != null)
                    return fontName;

                if (BaseStructureElem != null)
                    return BaseStructureElem.FontName;

                return fontName;
            }
            set
            {
                fontName = value;
            }
        }


        private float fontSize;
        /// <summary>
        /// Values of zero or below count as unset and fall back to the base's FontSize, so an
        /// explicit 0 cannot override a positive base size. With no base, the stored value is
        /// returned as it is.
        /// </summary>
        public float FontSize
        {
            get
            {
                if (fontSize > 0)
                    return fontSize;

                if (BaseStructureElem != null)
                    return BaseStructureElem.FontSize;

                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }


        public bool AlignmentAsPrevoiusNodeOfTheSameMainBaseType { get; set; }

        public bool ParseIfNodeAfterIsParsed { get; set; }

        public bool NotCreateErrorIfHasPreviousElem { get; set; }

        public bool HasNoStartCharDuringSearchingParentWithoutStartChar { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public IParentObject ParentObject { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public INextElement _NextElement { get; set; }

        /// <summary>
        /// These lists are exposed only through getters and filled through the Add… methods.
        /// NextElems, NextElemsWithSyntacticError and DisableOnEnterConditions may return merged
        /// copies rather than these lists.
        /// </summary>
        private List<RegularExpression> regEx = new List<RegularExpression>();
        private List<INextElement> nextElems = new List<INextElement>();
        private List<INextElement> nextElemsWithSyntacticError = new List<INextElement>();
        private List<ISpecialEndChar> specialEndChars = new List<ISpecialEndChar>();
        private List<ICondition> disableOnEnterConditions = new List<ICondition>();
        private List<ISpecialIndents> specialIndents = new List<ISpecialIndents>();


        private RegularExpression semanticErrorRegularExpr;
        /// <summary>
        /// The setter also sets the expression's MainStructElem to this element, giving the
        /// expression a reference back to its owner.
        /// </summary>
        public RegularExpression SemanticErrorRegularExpr
        {
            get
            {
                return this.semanticErrorRegularExpr;
            }
            set
            {
                this.semanticErrorRegularExpr = value;
                value.MainStructElem = this;
            }
        }


        private RegularExpression globalRegularExpr;
        /// <summary>
        /// Like SemanticErrorRegularExpr, the setter links the assigned expression back to this
        /// element.
        /// </summary>
        public RegularExpression GlobalRegularExpr
        {
            get
            {
                return this.globalRegularExpr;
            }
            set
            {
                this.globalRegularExpr = value;
                value.MainStructElem = this;
            }
        }

        /// <summary>
        /// The constructor sets this to true.
        /// </summary>
        public bool SameErrorElementSymbolsNotExists { get; set; }

        public bool MainRootElement { get; set; }
        public bool ExistsOnlyWithEndChar { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<IChangeElement> ChangeParentSymbols { get; set; }

        public bool FormattingOnlyIfCreatedAsNextEnter { get; set; }
        public bool? ChangingLevelOnEnter_ClearParagraph { get; set; }
        public bool ConvertListToText { get; set; }
        public bool WithoutFormatting { get; set; }

        public bool NotFormatIfSyntacticError { get; set; }
        public bool NotFormatIfSyntacticErrorOfParent { get; set; }

        public bool NotCreateAttributeIfHasParent { get; set; }
        public string CreatingAttributeSymbol { get; set; }

        public bool NotGetBaseElemIndents { get; set; }

        public bool ChangeLevelOnEnter { get; set; }

        public bool SaveInUserSettingsFileAsDocumentTypeAttribute { get; set; }

        public List<String> BaseElemsSymbolsInChangingLevel { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> BaseElemsInChangingLevel { get; set; }

        public String NumberingParentSymbol { get; set; }

        public List<String> NumberingChildsSymbols { get; set; }

        public string ChildElemOfElemSymbol { get; set; }

        public bool RootElement { get; set; }

        public bool NotRenumberChildNodes { get; set; }

        [Serializable]
        public enum Levels { low = 1, zero = 2, up = 3 }
        public Levels _NextElemLevel { get; set; }
        public int _NextElemLevelCount { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ITreeElem<IDocumentElement> _NextElem { get; set; }



        public int SeparatorCharsCount { get; set; }
        public bool SemanticError { get; set; }
        public string SeparatorParentChildValue { get; set; }

        public bool CanBePrim { get; set; }

        public float SpaceBefore { get; set; }

        public float SpaceAfter { get; set; }


        public LegislatorWord.DocTree.Logic.Paragraph.IParagraph_LineSpacingRule LineSpacingRule { get; set; }
        public IRangeFormat FormatOfText { get; set; }
        public IRangeFormat FormatOfParagraph { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> AllStructureElemsOfBaseElement { get; set; }

        [Serializable]
        public enum StructureElementType { value_simple = 1, value_parentChild = 2, attr = 3, binaryFile = 4, unitText = 5 }
        /// <summary>
        /// The constructor sets value_simple.
        /// </summary>
        public StructureElementType ElemType { get; set; }

        public DocumentGroup DocumentGroup { get; set; }

        [Serializable]
        public enum CountingTypes { newValue = 1, minus = 2, plus = 3 }//xml counting

        [Serializable]
        public enum NumberingTypes
        {
            Undefined,
            BrakNumerowania,
            CyfraArabskaLitera,
            CyfraRzymska,
            Litera,
            Kolejnosc,
            CyfraArabska,
            CyfraRzymskaLitera,
            WielkaLitera
        }
        /// <summary>
        /// Undefined, the enum's first member, marks the numbering type as taken from the base
        /// element.
        /// </summary>
        private NumberingTypes numberingType;
        public NumberingTypes NumberingType
        {
            get
            {

                // When the own type is Undefined and a base exists, the getter returns the base's
                // type. As a side effect it copies the base's NewValueOfFirstElement into this
                // element, overwriting any own value. The constructor sets BrakNumerowania, so
                // this only happens after Undefined is assigned later.
                if (this.numberingType == NumberingTypes.Undefined)
                {
                    if (this.BaseStructureElem != null)
                    {
                        NewValueOfFirstElement = this.BaseStructureElem.NewValueOfFirstElement;
                        return this.BaseStructureElem.NumberingType;
                    }
                }
                return this.numberingType;

            }
            set
            {
                this.numberingType = value;
            }
        }

        public List<RegularExpression> RegEx
        {
            get
            {
                return this.regEx;
            }
        }

        public List<INextElement> NextElems
        {
            get
            {
                // With a base next-enter element, this returns a new list: own items first, then
                // the base's NextElems, which may be merged further up. Changes to that list do
                // not reach this element. Without a base next-enter element, the internal list
                // itself is returned.
                if (this.BaseNextEnterStructureElem != null)
                    return this.nextElems.Concat(this.BaseNextEnterStructureElem.NextElems).ToList();
                else return this.nextElems;
            }
        }


        public List<INextElement> NextElemsWithSyntacticError
        {
            get
            {
                // Merged in the same way as NextElems.
                if (this.BaseNextEnterStructureElem != null)
                    return this.nextElemsWithSyntacticError.Concat(this.BaseNextEnterStructureElem.NextElemsWithSyntacticError).ToList();
                else return this.nextElemsWithSyntacticError;
            }
        }

        public List<ISpecialEndChar> SpecialEndChars
        {
            get
            {
                return this.specialEndChars;
            }
        }

        /// <summary>
        /// Returns the internal list. GetSpecialIndents decides whether the base's indents are used
        /// instead.
        /// </summary>
        public List<ISpecialIndents> SpecialIndents
        {
            get
            {
                return this.specialIndents;
            }
        }

        /// <summary>
        /// Start value used by GetNewValue. Reading NumberingType can overwrite it with the base
        /// element's value.
        /// </summary>
        public string NewValueOfFirstElement { get; set; }
        public string RenumberingNewValueOfFirstElement { get; set; }

        public string NewValueOfFirstElement_inParentChildStructureElem { get; set; }

        public string ParentChildElementType_ParentSymbol { get; set; }
        public string ParentChildElementType_ChildSymbol { get; set; }

        public List<String> SameElementsSymbols { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> SameElements { get; set; }

        public List<String> ErrorSameElementsSymbols { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IStructureElement> ErrorSameElements { get; set; }

        public List<IStructureElement> AllBaseElements { get; set; }

        /// <summary>
        /// When there is a base element, this element's own conditions come first, followed by
        /// those of the base element.
        /// </summary>
        public List<ICondition> DisableOnEnterConditions
        {
            get
            {
                // When this element has no conditions of its own, the base's list is returned as
                // it is rather than copied.
                if (this.BaseStructureElem != null)
                    return this.disableOnEnterConditions.Count > 0
                        ? this.disableOnEnterConditions.Concat(this.BaseStructureElem.DisableOnEnterConditions).ToList()
                        : this.BaseStructureElem.DisableOnEnterConditions;
                else
                    return this.disableOnEnterConditions;
            }
        }

        /// <summary>
        /// Symbol given to the placeholder built by CreateUndefined.
        /// </summary>
        public static String UndefinedElementSymbol = "?";
        public static String ParagraphElementSymbol = "tresc_akapitowa";
        /// <summary>
        /// Initialises the list properties to empty lists, so after construction the Count checks
        /// in the Get… methods and the merges in NextElems do not meet null.
        /// </summary>
        public StructureElement(String symbol, String name, DocumentGroup docGroup)
        {
            this.BreakBefore = WordParagraph.BreakType.none;
            this.SemanticError = false;

            this.DocumentGroup = docGroup;
            this.Symbol = symbol;
            this.Name = name;

            this.regEx = new List<RegularExpression>();
            this.nextElems = new List<INextElement>();

            this.ElemType = StructureElementType.value_simple;

            this.SameElementsSymbols = new List<string>();
            this.SameElements = new List<IStructureElement>();

            this.ErrorSameElementsSymbols = new List<string>();
            this.ErrorSameElements = new List<IStructureElement>();
            this.SameErrorElementSymbolsNotExists = true;

            this.AllBaseElements = new List<IStructureElement>();
            this.AllStructureElemsOfBaseElement = new List<IStructureElement>();

            this.DocDisplayValue = new List<IParagraphRange>();
            this.DocDisplayValue2 = new List<IParagraphRange>();
            this.DocDisplayTextAfterText = new List<IParagraphRange>();

            this.SpaceAfter = 0;

            // Assigned through the property, so numbering is not inherited from the base unless
            // Undefined is assigned later.
            this.NumberingType = NumberingTypes.BrakNumerowania;
            // Because this is non-null from the start, GetLineSpacing falls back to the base only
            // if it is later set to null.
            this.LineSpacingRule = new Paragraph_LineSpacingRule(Paragraph_LineSpacingRule.SpacingType.None);
            this.NumberingChildsSymbols = new List<String>();

            this.BaseElemsInChangingLevel = new List<IStructureElement>();
            this.BaseElemsSymbolsInChangingLevel = new List<String>();

            // Paragraph alignment defaults to justified. No getter in this class takes it from the
            // base chain.
            this.Paragraph_Alignment = new Paragraph_Alignment(LegislatorWord.DocTree.Logic.Paragraph.Paragraph_Alignment.AlignmentType.justified);
            this.ChangeParentSymbols = new List<IChangeElement>();

            this.ErrorDescription_ParentSymbols = new List<String>();
            this.XmlConfigs = new List<IXmlConfig>();
            this.NotCreateErrorIfStartsWithTextOrStartsWithUpperCase = new List<String>();
            this.RegularExpressionsStartChars = new List<string>();

            this.NotCreateXMLElementIfHasAttributesOfSymbols = new List<String>
  {
     "podstawa_prawna",
     "podpis",
     "podpis_imie",
     "podpis_nazwisko",
     "podpis_funkcja"

  };
            this.FormatOnlyInDocumentTypes = new List<string>();
            this.ExistOnlyInDocumentTypes = new List<string>();
        }

        /// <summary>
        /// Returns the own EndChar when it is neither null nor empty. Otherwise it reads the base
        /// element's EndChar property directly, not its GetEndChar, so only one level of
        /// inheritance applies. With no base, the access throws NullReferenceException, which the
        /// empty catch turns into a null result.
        /// </summary>
        public string GetEndChar()
        {
            if (!string.IsNullOrEmpty(this.EndChar))
                return EndChar;

            try
            {
                return this.BaseStructureElem.EndChar;
            }
            catch
            {
            }

            return null;
        }

        public void AddRegEx(RegularExpression regEx)
        {
            this.regEx.Add(regEx);

        }

        /// <summary>
        /// Sets the item's StructureElement to this element before storing it, so the item refers
        /// back to its owner.
        /// </summary>
        public void AddNextElement(INextElement nextElem)
        {
            nextElem.StructureElement = this;
            this.nextElems.Add(nextElem);
        }

        public void AddNextElementWithSyntacticError(INextElement nextElem)
        {
            nextElem.StructureElement = this;
            this.nextElemsWithSyntacticError.Add(nextElem);
        }

        public void AddSpecialEndChar(ISpecialEndChar specialEndChar)
        {
            specialEndChar.StructureElement = this;
            this.specialEndChars.Add(specialEndChar);
        }

        /// <summary>
        /// Unlike AddNextElement and AddSpecialEndChar, this sets no back-reference on the added
        /// item.
        /// </summary>
        public void AddSpecialIndent(ISpecialIndents specialInd)
        {
            this.specialIndents.Add(specialInd);
        }

        public void AddDisableOnEnterCondition(ICondition condition)
        {
            this.disableOnEnterConditions.Add(condition);
        }

        /// <summary>
        /// Builds a placeholder element with symbol "?" and name "undefined". Its tree text is a
        /// single first30characters paragraph element, and it has no base element.
        /// </summary>
        public static IStructureElement CreateUndefined(DocumentGroup docGroup)
        {
            IStructureElement elem = new StructureElement(UndefinedElementSymbol, "undefined", docGroup);
            elem.DocDisplayValue = new List<IParagraphRange>();
            elem.DocDisplayTextAfterText = new List<IParagraphRange>();
            elem.TreeDisplayValue = new ParagraphRange();
            elem.TreeDisplayValue.AddParElem(new ParagraphElement(ParagraphElementType.ParElemType.first30characters));

            return elem;
        }
        /// <summary>
        /// Builds the first value for a new element from a numbering type and a start value.
        /// NumberingType must be read before NewValueOfFirstElement, because that read can copy the
        /// base's start value into this element. If the start value is still empty and this element
        /// is not its chain's root, both are taken from MainBaseStructureElem, which must then be
        /// set.
        /// </summary>
        public IDocElemValue GetNewValue()
        {
            IDocElemValue newVal;
            var numberingType = this.NumberingType;
            string numberingValue = this.NewValueOfFirstElement;
            if (string.IsNullOrEmpty(this.NewValueOfFirstElement) && GetMainBaseElementSymbol() != this.Symbol)
            {
                var mainBaseElem = this.MainBaseStructureElem;
                numberingType = mainBaseElem.NumberingType;
                numberingValue = mainBaseElem.NewValueOfFirstElement;
            }

            switch (numberingType)
            {
                case StructureElement.NumberingTypes.Undefined:
                    newVal = new DocElemValue(null);
                    break;
                // The start value is passed on even when it is null or empty.
                case StructureElement.NumberingTypes.BrakNumerowania:
                    newVal = new DocElemValue(numberingValue, true);
                    break;
                // For the numbering kinds below, an empty start value gives that kind's first
                // symbol (1, I, a or A), built with the one-argument constructor; a non-empty one
                // is passed on with the flag true. Example: CyfraRzymska with an empty start value
                // gives DocElemValue("I"), and with "IV" it gives DocElemValue("IV", true).
                case StructureElement.NumberingTypes.CyfraArabskaLitera:
                    if (string.IsNullOrEmpty(numberingValue))
                        newVal = new DocElemValue("1");
                    else
                        newVal = new DocElemValue(numberingValue, true);
                    break;
                case StructureElement.NumberingTypes.CyfraArabska:
                    if (string.IsNullOrEmpty(numberingValue))
                        newVal = new DocElemValue("1");
                    else
                        newVal = new DocElemValue(numberingValue, true);
                    break;
                case StructureElement.NumberingTypes.CyfraRzymska:
                    if (string.IsNullOrEmpty(numberingValue))
                        newVal = new DocElemValue("I");
                    else
                        newVal = new DocElemValue(numberingValue, true);
                    break;
                case StructureElement.NumberingTypes.CyfraRzymskaLitera:
                    if (string.IsNullOrEmpty(numberingValue))
                        newVal = new DocElemValue("I");
                    else
                        newVal = new DocElemValue(numberingValue, true);
                    break;
                case StructureElement.NumberingTypes.Litera:
                    if (string.IsNullOrEmpty(numberingValue))
                        newVal = new DocElemValue("a");
                    else
                        newVal = new DocElemValue(numberingValue, true);
                    break;
                case StructureElement.NumberingTypes.WielkaLitera:
                    if (string.IsNullOrEmpty(numberingValue))
                        newVal = new DocElemValue("A");
                    else
                        newVal = new DocElemValue(numberingValue, true);
                    break;
                // Kolejnosc has no case of its own, so it ends up here and, like Undefined, gives
                // a value of null.
                default:
                    newVal = new DocElemValue(null);
                    break;
            }
            return newVal;
        }


        /// <summary>
        /// Returns the first OnEnter item in NextElems order, so own items come before those of
        /// BaseNextEnterStructureElem. Returns null when no item matches.
        /// </summary>
        public INextElement GetNextEnterElement()
        {
            foreach (INextElement elem in this.NextElems)
            {
                if (elem.OnEnter)
                {
                    return elem;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same filter as GetNextEnterElement but keeps every match in order. Returns an
        /// empty list when none match.
        /// </summary>
        public List<INextElement> GetNextEnterElements()
        {
            var elems = new List<INextElement>();
            foreach (INextElement elem in this.NextElems)
            {
                if (elem.OnEnter)
                {
                    elems.Add(elem);
                }
            }
            return elems;
        }

        /// <summary>
        /// Returns the base symbols ordered from the top of the chain down to the direct base,
        /// without this element's own symbol. Example: with C based on B and B based on A, A gives
        /// an empty list, B gives ["A"] and C gives ["A","B"]. Duplicates are dropped only among
        /// inherited symbols; the direct base symbol is appended without a check.
        /// </summary>
        public List<String> GetAllBaseElementsSymbols()
        {
            List<String> symbols = new List<String>();
            // If BaseElementSymbol is set but BaseStructureElem is null, only that one symbol is
            // returned.
            if (!String.IsNullOrEmpty(this.BaseElementSymbol))
            {
                if (this.BaseStructureElem != null)
                {
                    List<String> _symbols = this.BaseStructureElem.GetAllBaseElementsSymbols();
                    foreach (String symbol in _symbols)
                    {
                        if (!symbols.Contains(symbol))
                            symbols.Add(symbol);
                    }
                }
                symbols.Add(this.BaseElementSymbol);
            }
            return symbols;
        }

        /// <summary>
        /// A settable reference, not computed from the chain. GetNewValue reads it when an
        /// inheriting element has no start value of its own.
        /// </summary>
        public IStructureElement MainBaseStructureElem { get; set; }
        public String MainBaseStructureElemSymbol { get; set; }

        /// <summary>
        /// Follows BaseStructureElem to the end of the chain and returns that element's symbol. An
        /// element with no base returns its own symbol.
        /// </summary>
        public String GetMainBaseElementSymbol()
        {
            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetMainBaseElementSymbol();

            return this.Symbol;
        }

        /// <summary>
        /// True if this element or any element above it in the base chain has IsUnit set. A false
        /// IsUnit never stops the search.
        /// </summary>
        public bool GetIsUnit()
        {
            if (this.IsUnit)
                return this.IsUnit;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetIsUnit();

            return this.IsUnit;
        }


        /// <summary>
        /// Own indents are used when the list is non-empty. NotGetBaseElemIndents stops the
        /// fallback to the base, and otherwise a fresh empty list is returned rather than null.
        /// </summary>
        public List<ISpecialIndents> GetSpecialIndents()
        {
            if (this.SpecialIndents.Count > 0)
                return this.SpecialIndents;

            if (!this.NotGetBaseElemIndents && this.BaseStructureElem != null)
                return this.BaseStructureElem.GetSpecialIndents();

            return new List<ISpecialIndents>();
        }

        /// <summary>
        /// Returns the nearest non-null left indent in the base chain, or null.
        /// </summary>
        public IParagraph_Indent GetParagraph_LeftIndent()
        {
            if (this.Paragraph_LeftIndent != null)
                return this.Paragraph_LeftIndent;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetParagraph_LeftIndent();

            return null;
        }

        public IParagraph_Indent GetParagraph_FirstLineIndent()
        {
            if (this.Paragraph_LeftIndent != null)
                return this.Paragraph_FirstLineIndent;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetParagraph_FirstLineIndent();

            return null;
        }

        /// <summary>
        /// DisplaySymbol is inherited only when it is null; an empty string set here stops the
        /// search.
        /// </summary>
        public string GetDisplaySymbol()
        {
            if (this.DisplaySymbol != null)
                return this.DisplaySymbol;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetDisplaySymbol();

            return null;

        }

        /// <summary>
        /// An empty own list counts as unset. When no element in the chain has entries, the result
        /// is null, not an empty list, so callers must check for null. GetDocDisplayValue2 and
        /// GetDocDisplayTextAfterText follow the same rule.
        /// </summary>
        public List<IParagraphRange> GetDocDisplayValue()
        {
            if (this.DocDisplayValue.Count > 0)
                return this.DocDisplayValue;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetDocDisplayValue();

            return null;

        }

        /// <summary>
        /// Returns the nearest non-null TreeDisplayValue in the chain, or null.
        /// </summary>
        public IParagraphRange GetTreeDisplayValue()
        {
            IParagraphRange displayValue = null;
            if (this.TreeDisplayValue != null)
                displayValue = this.TreeDisplayValue;
            else if (this.BaseStructureElem != null)
                displayValue = this.BaseStructureElem.GetTreeDisplayValue();

            return displayValue;
        }

        public List<IParagraphRange> GetDocDisplayValue2()
        {
            if (this.DocDisplayValue2.Count > 0)
                return this.DocDisplayValue2;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetDocDisplayValue2();

            return null;

        }

        public List<IParagraphRange> GetDocDisplayTextAfterText()
        {
            if (this.DocDisplayTextAfterText.Count > 0)
                return this.DocDisplayTextAfterText;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetDocDisplayTextAfterText();

            return null;

        }

        /// <summary>
        /// Zero counts as unset, so an explicit 0 cannot override a non-zero base value. For
        /// example, an own value of 0 with a base value of 6 gives 6.
        /// </summary>
        public float GetSpaceBefore()
        {
            if (this.SpaceBefore != 0)
                return this.SpaceBefore;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetSpaceBefore();

            return 0;

        }

        /// <summary>
        /// Follows the same rule as GetSpaceBefore.
        /// </summary>
        public float GetSpaceAfter()
        {
            if (this.SpaceAfter != 0)
                return this.SpaceAfter;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetSpaceAfter();

            return 0;

        }

        public IParagraph_LineSpacingRule GetLineSpacing()
        {
            if (this.LineSpacingRule != null)
                return this.LineSpacingRule;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetLineSpacing();

            return null;

        }

        /// <summary>
        /// Returns an empty list rather than null when nothing in the chain defines child symbols.
        /// </summary>
        public List<String> GetNumberingChildsSymbols()
        {
            if (this.NumberingChildsSymbols.Count > 0)
                return this.NumberingChildsSymbols;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetNumberingChildsSymbols();

            return new List<String>();
        }

        /// <summary>
        /// Null means unset. An empty string is returned as it is and stops the search.
        /// </summary>
        public String GetRenumberingNewValueOfFirstElement()
        {
            if (this.RenumberingNewValueOfFirstElement != null)
                return this.RenumberingNewValueOfFirstElement;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetRenumberingNewValueOfFirstElement();

            return null;
        }

        /// <summary>
        /// Returns the nearest non-null text format in the base chain, or null.
        /// </summary>
        public IRangeFormat GetFormatOfText()
        {
            if (this.FormatOfText != null)
                return this.FormatOfText;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetFormatOfText();

            return null;
        }

        /// <summary>
        /// Returns the nearest non-null paragraph format in the base chain, or null.
        /// </summary>
        public IRangeFormat GetFormatOfParagraph()
        {
            if (this.FormatOfParagraph != null)
                return this.FormatOfParagraph;

            if (this.BaseStructureElem != null)
                return this.BaseStructureElem.GetFormatOfParagraph();

            return null;
        }

        /// <summary>
        /// Searches in this order: own XmlConfigs, then the base chain's result, then
        /// XmlConfig_BaseElement's result. Because the base applies the same rule, the base's own
        /// XmlConfig_BaseElement is tried before this element's. Returns an empty list when nothing
        /// is found.
        /// </summary>
        public List<IXmlConfig> GetXmlConfig()
        {
            if (this.XmlConfigs.Count > 0)
                return this.XmlConfigs;

            if (this.BaseStructureElem != null)
            {
                List<IXmlConfig> baseXmlConfigs = this.BaseStructureElem.GetXmlConfig();
                if (baseXmlConfigs.Count > 0)
                    return baseXmlConfigs;

                if (XmlConfig_BaseElement != null)
                    return this.XmlConfig_BaseElement.GetXmlConfig();
            }
            else if (XmlConfig_BaseElement != null)
                return this.XmlConfig_BaseElement.GetXmlConfig();


            return new List<IXmlConfig>();
        }


        public string XmlConfig_BaseElementSymbol { get; set; }
        /// <summary>
        /// Excluded from XML serialization, while its symbol string is kept. GetXmlConfig consults
        /// it only after the base chain yields no configuration.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IStructureElement XmlConfig_BaseElement { get; set; }

        /// <summary>
        /// The constructor starts this as an empty list, which is what lets GetXmlConfig fall
        /// through to the base chain.
        /// </summary>
        public List<IXmlConfig> XmlConfigs { get; set; }

        public List<String> NotCreateErrorIfStartsWithTextOrStartsWithUpperCase { get; set; }
        public List<String> RegularExpressionsStartChars { get; set; }
    }
}
