/*
 * Describes one select list: an HtmlObject name, whether several items may be chosen, and its
 * Select2ListItem options, which start as an empty list.
 */
using Solmeren.Domain.Models.WebAppModels;
using System.Collections.Generic;

namespace Solmeren.Domain.Models.WebAppModels {
    public class ModalSelectListItem {
        public HtmlObject HtmlObject { get; set; }
        public bool IsMultiSelect { get; set; }
        public List<Select2ListItem> ListItems { get; set; }

        public ModalSelectListItem() {
            ListItems = new List<Select2ListItem>();
        }
    }
}
