/*
 * Declares one candidate next element for a structure element. It records which symbol the new
 * element gets, its parents and same-level siblings, level and counting settings, and conditions.
 * It also holds the error type, kind and text to report. Implementations can be cloned and can
 * gain conditions one at a time.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using LegislatorWord.DocTree.Errors;

namespace LegislatorWord.DocTree.Logic
{
    public interface INextElement
    {
        string ChangeParentElemTostructElemSymbol { get; set; }

        bool IsNotPossibleErrorElement { get; set; }

        string ErrorDescription { get; set; }

        /// <summary>
        /// ErrorType and ErrorKind use the enums from the Errors namespace, the same ones an
        /// IErrorObject carries.
        /// </summary>
        ErrorType ErrorType { get; set; }

        ErrorKind ErrorKind { get; set; }

        bool ClearParentSyntacticError { get; set; }

        string CorrectStructElemSymbolOfElemAndNextElemsOfTheSameType { get; set; }

        string EndChar1 { get; set; }

        List<string> ParentsSymbolsOfNewElem { get; set; }
        List<string> StartParentType_Symbols { get; set; }




        /// <summary>
        /// XmlIgnore keeps the resolved structure elements out of XML, and only the symbol lists
        /// are serialized. XmlSerializer therefore never restores these objects from a saved file.
        /// </summary>
        [XmlIgnore]
        List<IStructureElement> ParentsStructureElemsOfNewElem { get; set; }

        bool SyntacticError { get; set; }

        bool OnEnterOnlyIfEndOfDocument { get; set; }

        List<string> SymbolsOfNewElemsAtTheSameLevel { get; set; }

        [XmlIgnore]
        List<IStructureElement> StructureElemsOfNewElemsAtTheSameLevel { get; set; }
        List<ICondition> Conditions { get; set; }

        [XmlIgnore]
        IStructureElement StructureElement { get; set; }

        string SymbolOfNewElem { get; set; }

        /// <summary>
        /// The same split applies here: SymbolOfNewElem is serialized, and StructureElemOfNewElem
        /// is not.
        /// </summary>
        [XmlIgnore]
        IStructureElement StructureElemOfNewElem { get; set; }

        StructureElement.Levels LevelOnTree { get; set; }
        StructureElement.CountingTypes CountingType { get; set; }

        NextElement.NextElementType ElemType { get; set; }
        bool OnEnter { get; set; }

        int LevelsUpCount { get; set; }

        List<string> ParentOfType_Symbols { get; set; }

        /// <summary>
        /// Wartość true jeżeli nowy element bedzie podrzędny od elementu w nastepnej linii
        /// </summary>
        bool ChildElem { get; set; }

        string SpecialStartChar { get; set; }

        /// <summary>
        /// poprawne znaki początkowe oprocz te ktore są już zdefiniowane w regularExpressions
        /// </summary>
        List<string> OtherAsSpecialStartChars { get; set; }

        bool NotCreateAttributes { get; set; }

        INextElement Clone();


        void AddCondition(ICondition c);


    }


}
