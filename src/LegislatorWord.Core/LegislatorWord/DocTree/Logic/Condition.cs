/*
 * Holds one rule test: a ConditionType picked from a numbered enum, plus a list of string
 * parameters whose meaning depends on that type; the three constructors differ only in how Params
 * is filled.
 */
using System;
using System.Collections.Generic;

namespace LegislatorWord.DocTree.Logic
{
    /// <summary>
    /// A rule test chosen by Type with its string parameters.
    /// </summary>
    [Serializable]
    public class Condition : ICondition
    {
        public List<string> Params { get; set; }

        [Serializable]
        public enum ConditionType
        {
            /// <summary>
            /// Each member has an explicit number starting at 1, so default(ConditionType), which
            /// is 0, matches no named test.
            /// </summary>
            hasParentOfType = 1,
            hasEmptySpecialEndCharAndHasParentOfType = 2,
            hasParentOfType_Or_NodeBeforeIsOfType = 3,
            hasFirstParentOfType = 4,
            nodeAfterIsNotTheSameMainTypeOrNodeAfterIsLevelUpAndNodeAfterSemanticErrorElemIsNotOfElem = 5,
            hasSecondParentOfType = 6,
            hasStartChar_Or_HasParentWithStartChar = 7,
            isDocumentType = 8,
            hasAttribute = 9,
            hasNoAttribute = 10,
            isNextParagraphNrOnTree = 11,
            isDocumentAttribute = 12,
            isNoDocumentAttribute = 13,
            hasParentOfType_Or_NodeBeforeIsOfType_SearchToFirstParentWithStartChar = 14,
            hasNoParentOfType = 15,
            hasFirstParentOfMainBaseType = 16,
            hasNoPreviousElemOfType = 17,
            textIsNotEmpty = 18,
            nodeAfterHasNewValue = 19,
            nodeAfterNodeIsOfMainBaseElemSymbol = 20,
            nodeAfterNodeIsNOTOfMainBaseElemSymbol = 21,
            nodeAfterHasNOTNewValue = 22,
            disableNextEnter = 23,
            /// <summary>
            /// Declared out of numeric order; only the assigned numbers count, so isFirstChild is
            /// 25 and isNoDocumentType is 24.
            /// </summary>
            isFirstChild = 25,
            isNoDocumentType = 24,
        }

        public ConditionType Type { get; set; }

        /// <summary>
        /// Params starts as an empty list rather than null, so callers can Add to it at once.
        /// </summary>
        public Condition(ConditionType conditionType)
        {
            this.Type = conditionType;
            Params = new List<string>();
        }

        public Condition(ConditionType conditionType, List<string> conditionParams) : this(conditionType)
        {
            // Keeps the caller's list itself; a null list leaves Params null.
            this.Params = conditionParams;
        }

        /// <summary>
        /// The empty list from the chained constructor is replaced; a null argument yields a
        /// one-item list holding null.
        /// </summary>
        public Condition(ConditionType conditionType, string conditionParam) : this(conditionType)
        {
            this.Params = new List<string>() { conditionParam };
        }

    }
}
