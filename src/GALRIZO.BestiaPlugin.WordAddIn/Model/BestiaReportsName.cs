namespace GALRIZO.BestiaPlugin.WordAddIn.Model
{
    /// <summary>
    /// The report a document was made for, as the document variable "bestiaReportName" names it (GALRIZO_RAPORT_Budżet,
    /// GALRIZO_RAPORT_Sprawozdanie, GALRIZO_RAPORT_WPF).
    /// </summary>
    public enum BestiaReportsName
    {
        None,
        Budged,
        BudgedStatement,
        WPF
    }
}
