/*
 * Pairs a value with the text shown for it.
 */
namespace Solmeren.Common.Enumerations
{
    public interface IEnumInfo<T>
    {
        T Value { get; }
        string DisplayValue { get; }
    }
}
