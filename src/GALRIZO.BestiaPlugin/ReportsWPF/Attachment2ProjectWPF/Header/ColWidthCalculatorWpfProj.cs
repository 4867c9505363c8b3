/*
 * Computes column widths for the project table from the SplitTableOptions it holds, reading them
 * on every call so later option changes show up. Lp, unit and both year columns have constant
 * widths, and the name column widens when fewer than ten dynamic columns are shown. Dynamic
 * columns (total, obligation limit, one per year) share what remains of the A3 width equally, and
 * header and row generators call the same members so their cells get matching widths.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF.Header
{
    public class ColWidthCalculatorWpfProj
    {
        public SplitTableOptions Options { get; set; }

        private const int PageWidthA4 = 764;
        private const int PageWidthA3 = 1122;
        private const int MINIMAL_WIDTH_FOR_AMOUNT_COLUMN = 90;

        public int PageWidth = PageWidthA3;

        public ColWidthCalculatorWpfProj(SplitTableOptions options)
        {
            this.Options = options;
        }

        private double GetWidthForAllDynamicColumn()
        {
            // Uses the A3 constant, not the PageWidth field, as the total width.
            double allDynamicWidt = PageWidthA3 - this.GetCalculateStaticColumnsWidth();
            return allDynamicWidt;
        }

        public double GetWidthForSingleDynamicColumn()
        {
            double width = this.GetWidthForAllDynamicColumn();

            if(width == 0)
            {
                return 0;
            }

            // Example: 2024–2026 with the total and an obligation column gives 5 dynamic columns;
            // the name width is 1122 − 334 − 450 + 140 = 478, the static width 40 + 140 + 478 + 64
            // = 722, leaving 400, so each gets 80.
            return width / this.DynamicColumnCount;
        }


        public double GetColumnLpWidth
        {
            get
            {
                return ColLpMinWidt;
            }
        }

        public const int ColLpMinWidt = 40;

        public double GetColumnBodyWidth
        {
            get
            {
                return COLUMN_BODY_MIN_WIDTH;
            }

        }

        public const int COLUMN_NAME_MIN_WIDTH = 140;

        public const int COLUMN_BODY_MIN_WIDTH = 90;
        

        public double GetColumnToYearWidth
        {
            get { return ColTo;  }
        }

        public double GetColumnFromYearWidth
        {
            get { return colFrom;  }
        }

        /// <summary>
        /// Width of one cell covering the name, unit, from and to columns, as the main position
        /// rows use.
        /// </summary>
        public double MargedNameWidth
        {
            get
            {
                return this.GetNameColumnWidth()
                    + this.GetColumnBodyWidth
                    + this.MargedYearsWidt;
            }
        }

        public double GetNameColumnWidth()
        {
            // Below ten dynamic columns, each missing column frees 90 units for the name column;
            // from ten up it stays at its 140 minimum.
            if(this.DynamicColumnCount < 10)
            {
                int singleColumnMinWidtDynamicColumn = this.DynamicColumnCount * MINIMAL_WIDTH_FOR_AMOUNT_COLUMN;
                return PageWidthA3 - GetMinimalWidthOfStaticColumns() - singleColumnMinWidtDynamicColumn + COLUMN_NAME_MIN_WIDTH;
            }

            return COLUMN_NAME_MIN_WIDTH;
        }
        // 334
        public int GetMinimalWidthOfStaticColumns()
        {
            return 40 + 90 + 32 + 32 + 140;
        }

        public const int colFrom = 32;
        public const int ColTo = 32;

        public double GetCalculateStaticColumnsWidth()
        {
            double result = ColLpMinWidt + COLUMN_NAME_MIN_WIDTH +
                this.GetNameColumnWidth() +
                colFrom +
                ColTo;

            
            return result;
        }

        public int DynamicColumnCount
        {
            get
            {
                int result = 0;
                // Either obligation flag counts as a single column, since the limit appears only
                // at the beginning or the end.
                if(Options.ShowObligationLimitAtBegining || Options.ShowObligationLimitAtEnd)
                {
                    result++;
                }

                if(Options.ShowTotalExpenditaries)
                {
                    result++;
                }

                // Adds one per year from StartYear to EndYear inclusive, none if EndYear is before
                // StartYear.
                for (int i = Options.StartYear; i < Options.EndYear + 1; i++)
                {
                    result++;
                }

                return result;
            }
        }


        public double MargedYearsWidt
        {
            get
            {
                return this.GetColumnFromYearWidth + this.GetColumnToYearWidth;
            }

        }
    }
}
