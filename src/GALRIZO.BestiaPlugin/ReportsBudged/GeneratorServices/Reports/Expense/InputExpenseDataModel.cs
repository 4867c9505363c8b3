/*
 * Top-level model handed to the Excel row generators, holding an ordered list of sections plus the
 * title and layout flags.
 */
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    public class InputExpenseDataModel
    {
        public List<ExpenseTaskKindSection> Sections;

        public bool ShowParagraph { get; set; }

        public bool IsVerticalReportType { get; set; }

        public string ReportMainTitle { get; internal set; }

        public InputExpenseDataModel()
        {
            Sections = new List<ExpenseTaskKindSection>();
        }

        /// <summary>
        /// Follows the first section, then its first division, chapter and paragraph. If any of
        /// these levels is empty, or a step throws (for example on a null Divisions list), the
        /// current calendar year is returned. For example, a report whose first chapter has tasks
        /// but no paragraphs falls back to DateTime.Now.Year.
        /// </summary>
        public int GetBudgetYear()
        {
            try
            {
                if (Sections.Count > 0)
                {
                    if (Sections.First().Divisions.Count > 0)
                    {
                        if (Sections.First().Divisions.First().Chapters.Count > 0)
                        {
                            if (Sections.First().Divisions.First().Chapters.First().Paragraphs.Count > 0)
                            {
                                return Sections.First().Divisions.First().Chapters.First().Paragraphs.First().BudgetYear;
                            }
                        }
                    }
                }
            }
            catch
            { }
            return DateTime.Now.Year;
        }
    }
}
