/*
 * Counts the extra forecast table columns the options switch on: one for the N-1 execution
 * forecast and three for the N-3..N-2 execution. With both on the result is 4, with neither it is
 * 0.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public static class WpfForecastOptionsExtension
    {


        public static int GetAdditionalColumnCountForOptions(this WpfForecastOptions optionsWpf)
        {
            int result = 0;
            if (optionsWpf.ShowForecastExecutionN1)
            {
                result++;
            }
            if (optionsWpf.ShowWPFExecutionN3_N2)
            {
                result = result + 3;
            }
            return result;
        }




    }
}
