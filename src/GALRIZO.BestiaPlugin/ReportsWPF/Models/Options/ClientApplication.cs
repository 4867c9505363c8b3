/*
 * Target application for generated output; Legislator is 0 and therefore the default.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models.Options
{
    public enum ClientApplication
    {
        Legislator,
        Magic
    }
}
