using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace VELVENEX.Tests
{
    /// <summary>
    /// Mono's Windows Forms context posts to the thread that made the process's first one. A background worker's end (the
    /// wait window's among them) would go to an earlier test's thread, which stopped pumping when that test ended: the
    /// window would count as shown for ever, and the next one would wait for it. The first context is made, before any
    /// test, on a thread that pumps while the test host runs.
    /// </summary>
    internal static class WindowsFormsContext
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            var made = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                new WindowsFormsSynchronizationContext();
                made.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            made.Wait();
        }
    }
}
