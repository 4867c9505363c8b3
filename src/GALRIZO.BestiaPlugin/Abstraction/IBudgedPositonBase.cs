/*
 * Common view of one budget position: its value, group, kind, paragraph symbol and group type,
 * plus read-only year, paragraph value and attachment type that implementations derive.
 */
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Abstraction
{
    public interface IBudgedPositonBase
    {
        ParagraphGroupType ParagraphGroupType
        {
            get;
            set;
        }

        decimal Value
        {
            get;
            set;
        }

        string Group
        {
            get;
            set;
        }

        /// <summary>
        /// Only a getter is declared, so each implementation decides how this value is produced.
        /// </summary>
        int GetP4
        {
            get;
        }

        TaskKind BudgedKind
        {
            get;
            set;
        }

        string SymbolParagraph
        {
            get;
            set;
        }

        int BudgetYear
        {
            get;
        }

        string ParagraphValue
        {
            get;
        }

        AttachmentType AttachmentType
        {
            get;
        }
    }
}
