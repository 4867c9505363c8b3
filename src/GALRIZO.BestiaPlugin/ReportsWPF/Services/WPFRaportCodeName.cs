/*
 * Report code names whose Description gives the attachment label: "Załącznik1" for WpfForecast and
 * "Załącznik2" for WpfProject.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public enum WPFRaportCodeName
    {
        [Description("Załącznik1")]
        WpfForecast,

        [Description("Załącznik2")]
        WpfProject
    }
}
