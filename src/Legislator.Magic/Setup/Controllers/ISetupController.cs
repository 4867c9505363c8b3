/*
 * Contract for a setup step that runs through Execute, reports progress and must be disposed.
 */
using System;

namespace Legislator.Magic.Setup.Controllers
{
    public interface ISetupController : IDisposable
    {
        bool Execute();

        event ProgressEventHandler Progress;
    }

    public delegate void ProgressEventHandler(object sender, string progressMessage, int progressPercentagle);
}
