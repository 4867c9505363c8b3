/*
 * Picks the metric clearer for an act-type string. The spaced Polish name and the underscore
 * symbol both give the supervisory-decision clearer. Any other value, including null, throws.
 */
using System;

namespace LegislatorWord.AddIn.Services.RedactionMetric
{
    public class MetricClearFactory
    {
        public static ClearMetricBase GetMetricClearer(string actType)
        {
            switch (actType)
            {
                case "ROZSTRZYGNIĘCIE NADZORCZE":
                case "ROZSTRZYG_NADZ":
                    return new ClearMetric_ROZSTRZYG_NADZ();
                case "WYROK":
                    return new ClearMetric_Wyrok();
                default:
                    throw new Exception("Ten typ aktu nie przeznaczony do generowania ponownej metryki");
            }
        }
    }
}
