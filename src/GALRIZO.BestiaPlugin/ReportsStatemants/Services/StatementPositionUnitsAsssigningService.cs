/*
 * Attaches classification units to statement positions by looking up their chapter, division and
 * paragraph codes in the plugin's dictionary service.
 */
using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    public class StatementPositionUnitsAsssigningService
    {
        /// <summary>
        /// Changes each position in place. A code that is null or empty is skipped, and its unit
        /// keeps whatever it held. Every lookup uses the same statementDate, so one date applies to
        /// the whole list.
        /// </summary>
        public void LoadPostionsWithUnits(List<StatementPosition> positions, DateTime statementDate)
        {
            foreach (StatementPosition position in positions)
            {
                if (!string.IsNullOrEmpty(position.Chapter))
                {
                    position.ChapterUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(position.Chapter, statementDate, Enums.BudgedUnitName.Chapter);
                }

                if (!string.IsNullOrEmpty(position.Division))
                {
                    position.DivisionUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(position.Division, statementDate, Enums.BudgedUnitName.Div);
                }

                if (!string.IsNullOrEmpty(position.Paragraph))
                {
                    position.ParagraphUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(position.Paragraph, statementDate, Enums.BudgedUnitName.Paragraph);
                }
            }
        }
    }
}
