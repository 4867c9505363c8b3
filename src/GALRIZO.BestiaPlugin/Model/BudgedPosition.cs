/*
 * Holds one budget line item: its classification symbols, parsed amount, resolved dictionary units
 * and derived display keys. GetP4, ParagraphP4 and ParagraphOrGroup are recomputed on every read.
 * ExecuteSummaryAnnalize computes the expense column summary on first use and caches it.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.Utils;
using System;

namespace GALRIZO.BestiaPlugin.Model
{
    public class BudgedPosition : IBudgedPositonBase
    {
        public int BudgetYear { get; set; }
        public ExpensePositionColumnSum ExpenseRecordSummary { get; set; } 
        public ParagraphGroupType ParagraphGroupType { get; set; }
        public AttachmentType AttachmentType { get; set; }
        public decimal Value { get; set; }
        public string ParagraphValue { get; set; }
        public string P4 { get; set; }
        /// <summary>
        /// Returns -1 when P4 is empty; text that is not an integer yields 0, the same as a literal
        /// "0".
        /// </summary>
        public int GetP4
        {
            get
            {

                if (P4.IsNullOrEmpty())
                {
                    return -1;
                }
                int.TryParse(P4, out int i);
                return i;
            }
        }
        /// <summary>
        /// Joins paragraph symbol and P4, e.g. "426" and "0" give "4260". It is empty when there is
        /// no paragraph symbol, even if P4 is set.
        /// </summary>
        public string ParagraphP4 {
            get {
                if (this.SymbolParagraph.IsNotNullOrEmpty())
                {
                    return String.Format($"{SymbolParagraph}{P4}");
                }
                else {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Sort key for positions within a chapter: paragraph plus P4 when present, otherwise the
        /// group symbol, otherwise empty.
        /// </summary>
        public string ParagraphOrGroup
        {
            get
            {
                if (this.ParagraphP4.IsNotNullOrEmpty())
                {
                    return this.ParagraphP4;
                }
                else if (this.Group.IsNotNullOrEmpty())
                {
                    return this.Group;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public string Group { get; set; }
        public TaskKind BudgedKind { get; set; }
        public string SymbolParagraph { get; set; }
        public string SymbolDzial { get; set; }
        public string SymbolRodzal { get; set; }

        string taskName = string.Empty;
        public string TaskName
        {
            get
            {
                // A null assignment is read back as an empty string.
                if (!this.taskName.IsNull())
                {
                    return this.taskName;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                this.taskName = value;
            }
        }
        public ClassificationUnitItem ChapterUnit { get; set; }
        public ClassificationUnitItem ParagraphUnit { get; set; }
        public ClassificationUnitItem DivisionUnit{ get; set; }
        public ParagraphGroup ParagraphGroupUnit { get; set; }


        public BudgedPosition()
        {

        }

        /// <summary>
        /// True for any GetP4 other than 0, 3 and 4, including -1 for an empty P4.
        /// </summary>
        public bool P4NotIn_0_3_4()
        {
            if (this.GetP4 != 0 && this.GetP4 != 3 && this.GetP4 != 4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The analyzer runs only while no summary is cached; later changes to the position do not
        /// refresh it.
        /// </summary>
        public void ExecuteSummaryAnnalize()
        {
            if (this.ExpenseRecordSummary.IsNull()) {
                var analizer = new ExpenseModel.ExpenseColumnAnalizer(this);
                this.ExpenseRecordSummary = analizer.GetPositionRecordSummary();
            }
        }
    }

}
