/*
 * Defines settings shared by report-part creators: generation flags, optional title, element
 * number and an untyped options getter.
 */
namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public interface ICreatorReportPartBaseBudged
    {
        bool GenerateAsParagraph { get; set; }
        bool Generate { get; set; }
        object GetControlOptions();
        string OptionalTitle { get; set; }

        string ElementNumber { get; set; }
    }
}
