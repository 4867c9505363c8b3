using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Service
{
    // Klasa, która ma za zadanie uzyskać szczegołowe informacje na temat tego
    // jakie informacje znajdują się w danych na podstawie których robiony jest raport.
    // Utrwanie ma też możliwość porównania ustawień drukowania z iformacjami ustalonymi
    // ze znalezionyh w przekazanych parametrach informacji.
    // Klasa ma za zadanie zarówno służyć do określenia kiedy wyświeltać informacje
    // jak i zwracać uwagę na ograniczenia, które wynikają z klasy.
    public class ServiceReportDataHelper
        {
        /// <summary>
        /// Lazily created shared instance; creation is not locked, so concurrent first calls may
        /// each build one.
        /// </summary>
        private static ServiceReportDataHelper instance;
        public static ServiceReportDataHelper This
            {
            get
                {
                if (instance.IsNull())
                    {
                    instance = new ServiceReportDataHelper();
                    }
                return instance;
                }
            }

        /// <summary>
        /// The user's choice can only hide the column; it is never shown when the data does not
        /// support it.
        /// </summary>
        public bool IsChapterColumnShouldBeVisible(List<BudgedPosition> positionsData, bool userWantTOShowColumn)
            {
            bool resp = ContainChapterColumnInPositions(positionsData);

            if (resp && !userWantTOShowColumn)
                {
                resp = false;
                }

            return resp;
            }

        public bool IsParagraphColumnShouldBeVisible(List<BudgedPosition> positionsData, bool userWantTOShowColumn)
        {
            bool resp = this.ContainParagraphColumnInPositions(positionsData);

            if(resp && !userWantTOShowColumn)
            {
                resp = false;
            }

            return resp;
        }

        /// <summary>
        /// Empty or null input gives false. A single position without a chapter unit hides the
        /// column for the whole report.
        /// </summary>
        private bool ContainChapterColumnInPositions(IEnumerable<BudgedPosition> bpositions)
            {
            
            if(bpositions.IsNull() || bpositions.Count() == 0)
                {
                return false;
                }

            var count = bpositions.Where(a => a.ChapterUnit.IsNull()).Count();


            if (count > 0)
                {
                return false;
                }

            return true;
            }

        /// <summary>
        /// The paragraph rule is delegated, so it may differ from the chapter rule above.
        /// </summary>
        private bool ContainParagraphColumnInPositions(IEnumerable<BudgedPosition> positions)
        {
            var paragraphServie = new ReportsBudged.GeneratorServices.ParagraphVisibleService();
            return paragraphServie.CanShowParagraphColumn(positions);
        }
        }
}
