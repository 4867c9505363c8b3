/*
 * Defines two result enums with explicit values; because an enum defaults to zero, their default
 * values are SaveAndClose and Refresh.
 */
namespace Solmeren.Core.UI
{
    public enum DirtyObjectCloseResult
    {
        SaveAndClose= 0,
        Close = 1,
        Cancel= 2
    }

    public enum EditFormResult
    {
        Refresh= 0,
        Ignore= 1,
        NewEntity=2
    }
}
