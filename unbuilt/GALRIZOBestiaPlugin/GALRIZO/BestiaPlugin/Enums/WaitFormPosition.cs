/*
 * Placement choices passed to IWaitFormService.ShowWaitFormWindow. Center is 0 and the default.
 */
namespace GALRIZO.BestiaPlugin.Enums
{
    public enum WaitFormPosition
    {
        Center,
        RightBottom
    }
}
