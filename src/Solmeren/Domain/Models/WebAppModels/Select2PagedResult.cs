/*
 * Holds one page of Select2ListItem results with a separate Total; Results starts empty rather
 * than null.
 */
using System.Collections.Generic;

namespace Solmeren.Domain.Models.WebAppModels {
    public class Select2PagedResult {
        public int Total { get; set; }
        public List<Select2ListItem> Results { get; set; }

        public Select2PagedResult() {
            Results = new List<Select2ListItem>();
        }
    }
}
