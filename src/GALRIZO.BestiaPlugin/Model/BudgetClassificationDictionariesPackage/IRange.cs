/*
 * Generic range with start and end bounds, and containment tests for single values and whole
 * ranges.
 */
namespace GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage
{
    public interface IRange<T>
    {
        T Start { get; }
        T End { get; }
        bool Includes(T value);
        bool Includes(IRange<T> range);
    }
}
