/*
 * Two reference relation kinds, with implicit values Change 0 and Delete 1.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public enum ReferenceRelationType
    {
        Change,
        Delete
    }
}
