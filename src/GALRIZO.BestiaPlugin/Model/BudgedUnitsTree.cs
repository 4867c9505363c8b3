/*
 * Groups positions into a division, chapter and position hierarchy ordered by classification
 * symbol, with each level a List of the next. Grouping depends on ClassificationUnitItem equality,
 * and each position needs non-null DivisionUnit and ChapterUnit because the ordering and Equals
 * calls dereference them.
 */
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.Model
{
    public class BudgedUnitsTree : List<BudgedDivision>
    {
        public BudgedUnitsTree(IEnumerable<BudgedPosition> all)
        {
            if (all.IsNotNull())
            {
                foreach (ClassificationUnitItem divItem in all.Select(x => x.DivisionUnit).Distinct().OrderBy(x => x.Symbol).ToList())
                {
                    this.Add(new BudgedDivision(divItem, all));
                }
            }
        }
    }

    public class BudgedDivision : List<BudgedChapter>
    {
        public IEnumerable<BudgedPosition> Positions { get; }

        public ClassificationUnitItem Unit { get; }

        public BudgedDivision(ClassificationUnitItem item, IEnumerable<BudgedPosition> all)
        {
            this.Unit = item;
            // Deferred query over the full input, re-run each time Positions is enumerated.
            this.Positions = all.Where(x => x.DivisionUnit.Equals(item));
            foreach (ClassificationUnitItem chapItem in this.Positions.Select(x => x.ChapterUnit).Distinct().OrderBy(x => x.Symbol).ToList())
            {
                this.Add(new BudgedChapter(chapItem, all));
            }
        }
    }

    public class BudgedChapter : List<BudgedPosition>
    {
        public ClassificationUnitItem Unit { get; set; }

        public BudgedChapter(ClassificationUnitItem item, IEnumerable<BudgedPosition> all)
        {
            this.Unit = item;
            // Ordered by ParagraphOrGroup as text, so "4210" sorts before "430".
            var subItems = all.Where(x => x.ChapterUnit.Equals(item)).OrderBy(x => x.ParagraphOrGroup).ToList();
            this.AddRange(subItems);
        }
    }
}
