/*
 * Any is set to zero, so an unset value equals Any.
 */
namespace Solmeren.Common.Attributes
{
    public enum MineroDocumentsTypes
    {
        Any = 0,
        ZipxOrZip,
        ZipxOnly,
    }
}
