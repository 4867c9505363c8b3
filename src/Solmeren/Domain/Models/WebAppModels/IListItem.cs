/*
 * Read-only contract pairing display text with a string value.
 */
namespace Solmeren.Domain.Models.WebAppModels {
    public interface IListItem {
        string DisplayText { get; }
        string Value { get; }
    }
}
