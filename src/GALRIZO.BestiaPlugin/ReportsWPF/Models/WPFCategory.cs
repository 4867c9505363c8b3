/*
 * Kinds of WPF document; unknown is 0, so an unset value reads as unknown.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public enum WPFCategory
    {
        unknown,
        WPF,
        ZmianaWPF,
        ProjektWPF,
        AutopoprawkaWPF
    }
}
