/*
 * Attaches a classification unit to each position that has a paragraph code. AddClasUnitToParType
 * looks the code up in the plugin-wide dictionaries service as a Paragraph unit for the given
 * report type. Any unit it finds is written to the position's ParagraphUnit, so the list's items
 * change in place and nothing is returned.
 */
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Enums;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
    public class ClasificationUnitForStatementPositionParagraphFilter
    {
        /// <summary>
        ///  Dodanie odpowiniego dla typu sprawozdania opisu podziałki klasyfikacji budzetwoej do opisu paragrapfu
        /// podczas wczytania .. pakietu klasyfikacji budzetowej.
        /// </summary>
        /// <param name="filteredPositions"></param>
        /// <param name="reportTypId"></param>
        public void AddClasUnitToParType(List<StatementPosition> filteredPositions, ElementType reportTypId)
        {
            foreach (var item in filteredPositions)
            {
                // Positions with a null or empty paragraph keep whatever ParagraphUnit they
                // already had, as do positions whose lookup finds nothing.
                if (System.String.IsNullOrEmpty(item.Paragraph) == false)
                {
                    ClassificationUnitItem paragraphUnit = Plugin.ThisPlugin.ClassificationDictionariesPackageService.GetClassificationUnitItem(item.Paragraph, BudgedUnitName.Paragraph,reportTypId);
                    if (paragraphUnit.IsNotNull()) {
                        item.ParagraphUnit = paragraphUnit;
                    }                    
                }

            }
        }
    }
}
