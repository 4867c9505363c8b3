/*
 * Carries a validation outcome: a pass flag, a message and its kind.
 */
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public class ValidationModelResult
    {
        public bool IsValid { get; set; }
        public string Message { get; set; }
        public ValidationModelResultType Type { get; set; }
    }
}
