/*
 * Decides how the project table is split into several tables by year range. When splitting is off,
 * or the divider yields one table, a single option set covers StartYear to MaxYear; otherwise
 * consecutive ranges of equal length are created, the last one ending at MaxYear. After the ranges
 * are built, the total expenditures column is kept only in the first table and the obligation
 * limit column is placed in either the first or the last, so each appears once.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF
{
    public class SplitTableOptionGeneratorWprProject
    {

        public List<SplitTableOptions> CalculateSplitOptions(ProjectWpfOptions projWpfOptions)
        {
            List<SplitTableOptions> optionsResult = new List<SplitTableOptions>();
            int numberOfYears = projWpfOptions.NumberOfYearsLimitInOneTable;

            if (projWpfOptions.DivideTableToOptimizeTextWrap)
            {
                CeilingDivider divider = new CeilingDivider();

                int tablesCount = divider.CalucateHowManyTablesShouldBeGenerated(numberOfYears, projWpfOptions.YearsToShow);
                if (tablesCount == 1)
                {
                    SplitTableOptions options = DefaultNotSplitOptionsForTable(projWpfOptions);
                    optionsResult.Add(options);
                }
                else
                {
                    // Example: start 2024, three years per table, three tables and MaxYear 2031
                    // give 2024–2026, 2027–2029 and 2030–2031.
                    int yearsLimitPerTable = divider.CeilingDivide(tablesCount, projWpfOptions.YearsToShow);
                    int startYear = projWpfOptions.StartYear;

                    // A tables count below 1 reaches this branch and adds nothing, leaving the
                    // list empty.
                    for (int i = 1; i < tablesCount + 1; i++)
                    {
                        // New options start with ShowTotalExpenditaries true; it is cleared
                        // afterwards for all but the first.
                        SplitTableOptions options = new SplitTableOptions();
                        options.PaperSize = projWpfOptions.PageSize;
                        options.StartYear = startYear;
                        startYear += yearsLimitPerTable;

                        options.EndYear = startYear - 1;

                        if (i == tablesCount)
                        {
                            options.EndYear = projWpfOptions.MaxYear;
                        }

                        optionsResult.Add(options);
                    }

                    // Must run after the loop, since it edits the options already in the list.
                    SetShowColumnTotalExpenditarOnlyInFirstTable(optionsResult);

                    SetObligationLimitColumnToCorrectTable(projWpfOptions.ObligationLimitColumnIsLast, optionsResult);
                }

            }
            else
            {
                // dodaj jeden element tylko
                SplitTableOptions options = DefaultNotSplitOptionsForTable(projWpfOptions);
                optionsResult.Add(options);
            }

            return optionsResult;
        }

        private void SetShowColumnTotalExpenditarOnlyInFirstTable(List<SplitTableOptions> optionsList)
        {
            foreach (var item in optionsList.Skip(1))
            {
                item.ShowTotalExpenditaries = false;
            }
        }

        public void SetObligationLimitColumnToCorrectTable(bool obligationLimitColumnIsLast, List<SplitTableOptions> optionsList)
        {
            if (obligationLimitColumnIsLast)
            {
                var element = optionsList.LastOrDefault();

                // The null check covers an empty list.
                if (element != null)
                    element.ShowObligationLimitAtEnd = true;
            }
            else
            {
                var element = optionsList.FirstOrDefault();

                if (element != null)
                    element.ShowObligationLimitAtBegining = true;
            }
           


        }

        public SplitTableOptions DefaultNotSplitOptionsForTable(ProjectWpfOptions wpfOptions)
        {
            // Only one of the two obligation flags is set; the total column stays on through the
            // constructor default.
            return new SplitTableOptions()
            {
                ShowObligationLimitAtBegining = !wpfOptions.ObligationLimitColumnIsLast,
                ShowObligationLimitAtEnd = wpfOptions.ObligationLimitColumnIsLast,
                StartYear = wpfOptions.StartYear,
                EndYear = wpfOptions.MaxYear,
                PaperSize = wpfOptions.PageSize
            };
        }
    }
}
