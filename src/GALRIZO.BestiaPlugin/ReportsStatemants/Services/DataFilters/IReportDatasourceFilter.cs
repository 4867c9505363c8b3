using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters
{
   /// <summary>
   /// Manager od filterig StatementPosition collection
   /// </summary>
   public interface IReportDatasourceFilter
   {

      /// <summary>
      /// Get positons filterd by options
      /// </summary>
      /// <param name="source"></param>
      /// <returns></returns>
      List<StatementPosition> GetPositons(List<StatementPosition> source,
          StOptionsCollection options = null);
   }
}
