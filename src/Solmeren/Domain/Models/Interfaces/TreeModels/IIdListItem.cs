/*
 * Read-only contract pairing an integer Id with the text shown for it.
 */
namespace Solmeren.Domain.Models.Interfaces.TreeModels {
    public interface IIdListItem {
        int Id { get; }
        string DisplayText { get; }
    }
}
