using GALRIZO.BestiaPlugin.ReportsStatemants.Services;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    /// <summary>
    /// Opcje podstawowych raportów sprawozdania (sumowanie rozdziałów): konfiguracja sprawozdania
    /// pod nazwą, pod którą trzymają ją panele opcji.
    /// </summary>
    public class ChapterAndDivisionSumaryOptions : StatementConfiguration
    {
    }
}
