/*
 * Adds an integer Id and a business owner to the title fields.
 */
namespace CommonShared.Models.FullTextSearch;

public interface IDocumentSearchModel : IDocumentTitleModel
{
    public int Id { get; }
    public string BusinessOwner { get; }
}
