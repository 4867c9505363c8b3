/*
 * Builds a tree of income report rows from budget positions: divisions, then optionally chapters,
 * then paragraphs. Each row carries the sum of all its positions' values and the sum of only those
 * positions that pass P4NotIn_0_3_4. BuildModelStructure groups by division, ordered by Symbol.
 * When the chapter flag is on, it groups each division by chapter and then by paragraph key;
 * otherwise it goes straight to paragraphs. CreateDataItem fills division and chapter rows from
 * their classification unit keys, and CreateParagraphIncomeItem fills paragraph rows from the
 * string paragraph key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Model;
using BudgetClassificationDictionariesPackage = GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class IncomePositionDataModelBuilder
    {
        private IncomeBudgedPositionFilter incomeFilter;

        public IncomePositionDataModelBuilder()
        {
            this.incomeFilter = new IncomeBudgedPositionFilter();
        }
        /// <summary>
        /// Each returned division fills either Chapters or Paragraphs, depending on the flag, never
        /// both.
        /// </summary>
        public List<DivisionIncomeDataItem> BuildModelStructure(IEnumerable<BudgedPosition> positions,
            bool isShowChapterColumnVisible)
        {
            var lstd = new List<DivisionIncomeDataItem>();

            //  Заполняем объект структури данных по дивизионам
            var groupsByDivision = positions.GroupBy(z => z.DivisionUnit).OrderBy(a => a.Key.Symbol);
            foreach (var divGroup in groupsByDivision)
            {
                var div = this.CreateDataItem<DivisionIncomeDataItem>(divGroup);
                lstd.Add(div);

                if (isShowChapterColumnVisible)
                {
                    var groupsByChapter = divGroup.GroupBy(a => a.ChapterUnit).OrderBy(a => a.Key.Symbol);
                    foreach (var chapGroup in groupsByChapter)
                    {
                        var chap = this.CreateDataItem<ChapterIncomeDataItem>(chapGroup);
                        div.Chapters.Add(chap);

                        // Paragraph keys sort as strings, so "10" comes before "9".
                        var groupsByParagraph = chapGroup.GroupBy(a => a.ParagraphP4).OrderBy(a => a.Key);
                        foreach (var parGroup in groupsByParagraph)
                        {
                            var par = this.CreateParagraphIncomeItem(parGroup);
                            chap.Paragraphs.Add(par);
                        }
                    }
                }
                else
                {
                    //  Якщо відділки НЕ формуються, то і групиування по главам проводити не слід
                    var groupsByParagraph = divGroup.GroupBy(a => a.ParagraphP4).OrderBy(a => a.Key);
                    foreach (var parGroup in groupsByParagraph)
                    {
                        var par = this.CreateParagraphIncomeItem(parGroup);
                        div.Paragraphs.Add(par);
                    }
                }
            }
            return lstd;
        }

        private ParagraphIncomeDataItem CreateParagraphIncomeItem(IGrouping<string, BudgedPosition> parGroup)
        {
            //  Стоворюємо початковий об'єкт параграфа
            var paragraphItem = new ParagraphIncomeDataItem();

            // ValueGeneral totals every position, while ValueInGroup totals only positions passing
            // the P4 check; positions of 100 (passing) and 40 (not passing) give 140 and 100.
            paragraphItem.ValueGeneral = parGroup.Sum(s => s.Value);

            paragraphItem.ValueInGroup = parGroup.Where(a => a.P4NotIn_0_3_4()).Sum(s => s.Value);

            paragraphItem.Number = parGroup.Key;
            // The display text is taken from the first position's ParagraphUnit only; other
            // positions in the group are not consulted.
            var ppp = parGroup.FirstOrDefault();

            if (ppp.IsNotNull() && ppp.ParagraphUnit.IsNotNull())
            {
                paragraphItem.DisplayText = ppp.ParagraphUnit.Text;
            }
            else
            {
                // With no paragraph unit available, the raw paragraph key doubles as the display
                // text.
                paragraphItem.DisplayText = parGroup.Key;
            }

            return paragraphItem;
        }

        private T CreateDataItem<T>(IGrouping<BudgetClassificationDictionariesPackage.ClassificationUnitItem, BudgedPosition> categoryGroup) where T : IncomeDataItem
        {
            // Activator needs a public parameterless constructor, which both
            // DivisionIncomeDataItem and ChapterIncomeDataItem provide.
            var item = (T)Activator.CreateInstance(typeof(T));
            item.ValueGeneral = categoryGroup.Sum(s => s.Value);
            item.ValueInGroup = categoryGroup.Where(a => a.P4NotIn_0_3_4()).Sum(s => s.Value);

            // The key's Symbol becomes the row number, the same value used to order the groups.
            item.Number = categoryGroup.Key.Symbol;
            item.DisplayText = categoryGroup.Key.Text;

            return item;
        }

    }

    /// <summary>
    /// Common row shape shared by division, chapter and paragraph rows; the builder sets every
    /// property except ShowRow.
    /// </summary>
    public abstract class IncomeDataItem
    {
        public string Number { get; set; }

        public string DisplayText { get; set; }

        public decimal ValueGeneral { get; set; }

        public decimal ValueInGroup { get; set; }

        public bool ShowRow { get; set; }
    }

    public class DivisionIncomeDataItem : IncomeDataItem
    {
        public List<ChapterIncomeDataItem> Chapters { get; set; }
        public List<ParagraphIncomeDataItem> Paragraphs { get; set; }

        /// <summary>
        /// Both lists start empty so the builder can Add to them without null checks.
        /// </summary>
        public DivisionIncomeDataItem()
        {
            this.Chapters = new List<ChapterIncomeDataItem>();
            this.Paragraphs = new List<ParagraphIncomeDataItem>();
        }
    }

    public class ChapterIncomeDataItem : IncomeDataItem
    {
        public List<ParagraphIncomeDataItem> Paragraphs { get; set; }

        public ChapterIncomeDataItem()
        {
            this.Paragraphs = new List<ParagraphIncomeDataItem>();
        }
    }

    public class ParagraphIncomeDataItem : IncomeDataItem
    {
    }
}
