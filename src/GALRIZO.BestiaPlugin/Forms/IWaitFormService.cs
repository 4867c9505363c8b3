/*
 * Shows a wait window with a header, message and WaitFormPosition, and hides it again. The hide
 * call takes no argument.
 */
using GALRIZO.BestiaPlugin.Enums;
using Solmeren.WindowsForms.Splash.Common;

namespace GALRIZO.BestiaPlugin.Forms
{
    public interface IWaitFormService
    {
        void ShowWaitFormWindow(string headerText, string messageText,WaitFormPosition position);
        void HideWaitFormWindow();
    }
}
