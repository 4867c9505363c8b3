/*
 * Contract linking an element to its parent by id; ParentId is nullable, so an element may have no
 * parent.
 */
namespace Solmeren.Domain.Models.Interfaces.TreeModels {
    public interface IParentElement {
        int Id { get; set; }
        int? ParentId { get; set; }
    }
}
