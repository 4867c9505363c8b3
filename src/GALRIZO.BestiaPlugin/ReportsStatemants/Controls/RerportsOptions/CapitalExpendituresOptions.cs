namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    /// <summary>
    /// Opcje raportu wydatków majątkowych sprawozdania: obok § 605 i 658 raport bierze na życzenie
    /// § 606 oraz paragrafy dotacji na inwestycje.
    /// </summary>
    public class CapitalExpendituresOptions : ChapterAndDivisionSumaryOptions
    {
        public bool ShowParaghapExpenseExpenditures { get; set; }

        public bool ShowParaghapExpenseGrandsExpense { get; set; }
    }
}
