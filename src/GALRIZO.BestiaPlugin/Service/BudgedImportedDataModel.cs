/*
 * Holds everything imported for one budget: header, positions, attachment text, source XML path
 * and validation outcome. The constructor creates an empty validation result, so callers can add
 * to it right after construction without a null check.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.Service
{
    public class BudgedImportedDataModel
    {
        public BudgedHeader Header { get; set; }
        
        public List<BudgedPosition> Positions { get; set; }

        public string TextAttachment { get; set; }

        public string XmlInputFileNamePath { get; set; }

        public ValidationModelResult ValidatinResult { get; set; }

        public BudgedImportedDataModel()
        {

            this.ValidatinResult = new ValidationModelResult();
        }
    }
}
