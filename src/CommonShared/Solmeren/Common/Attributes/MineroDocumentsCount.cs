/*
 * Three counts, with Unlimited as zero and so the default value.
 */
namespace Solmeren.Common.Attributes
{
    public enum MineroDocumentsCount
    {
        Unlimited,
        One,
        OneWithoutAttachments
    }
}
