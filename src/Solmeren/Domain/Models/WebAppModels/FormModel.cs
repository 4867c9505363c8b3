/*
 * Bundles a form's view model with its select lists; the constructor creates an empty list so
 * callers can add to it without a null check.
 */
using Solmeren.Domain.Models.WebAppModels;
using System.Collections.Generic;

namespace Solmeren.Domain.Models.WebAppModels {
    public class FormModel {
        public object ViewModel { get; set; }
        public List<ModalSelectListItem> SelectLists { get; set; }

        public FormModel() {
            SelectLists = new List<ModalSelectListItem>();
        }
    }
}
