/*
 * Base options shared by the income and expense option interfaces: the list of chosen TaskKind
 * members.
 */
using GALRIZO.BestiaPlugin.Enums;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Forms
{
    public interface IGenerateReportTaskKindFormOptions
    {
        List<TaskKind> ChoosenTaskKind { get; set; }
    }
}
