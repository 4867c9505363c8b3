/*
 * Named group that decides whether a budget position belongs to it.
 */
namespace GALRIZO.BestiaPlugin.Abstraction
{
    public interface IRuleGroup
    {
        string GroupName { get; }

        bool IsPositionInGroup(IBudgedPositonBase budgedPosition);
    }
}
