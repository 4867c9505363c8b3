/*
 * Mutable implementation of IIdListItem that adds setters to Id and DisplayText.
 */
using Solmeren.Domain.Models.Interfaces.TreeModels;

namespace Solmeren.Domain.Models {
    public class IdListItem : IIdListItem {
        public int Id { get; set; }
        public string DisplayText { get; set; }
    }
}
