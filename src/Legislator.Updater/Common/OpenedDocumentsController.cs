using System;
using System.Diagnostics;
using System.Linq;
using Legislator.Updater.Forms;

namespace Legislator.Updater.Common
{
    internal class OpenedDocumentsController : IDisposable
    {
        /// <summary>
        /// Shows the list of blocking processes in a dialog and reports whether there were any, so
        /// the caller can hold off the update.
        /// </summary>
        public bool HasOpenedDocuments()
        {
            var procs = GetProcesses();
            if (procs.Count() > 0)
            {
                using (var frm = new ProcessesForm(procs))
                {
                    frm.ShowDialog();
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Matches by substring of the upper-cased process name, so any process whose name contains
        /// VELVENEX.UI, WINWORD or OUTLOOK counts. A process that has ended since the list was taken has
        /// no name to read (Mono throws) and counts as closed.
        /// </summary>
        public bool IsLegislatorStarted()
        {
            return Process.GetProcesses().Where((x) => { try { return x.ProcessName != null && (x.ProcessName.ToUpper().Contains("VELVENEX.UI") || x.ProcessName.ToUpper().Contains("WINWORD") || x.ProcessName.ToUpper().Contains("OUTLOOK")); } catch (InvalidOperationException) { return false; } }).Count() > 0;
        }

        private System.Collections.Generic.IEnumerable<Process> GetProcesses()
        {
            return Process.GetProcesses().Where((x) => { try { return x.ProcessName != null && (x.ProcessName.ToUpper().Contains("VELVENEX.UI") || x.ProcessName.ToUpper().Contains("WINWORD") || x.ProcessName.ToUpper().Contains("OUTLOOK")); } catch (InvalidOperationException) { return false; } });
        }

        #region IDisposable Support
        public void Dispose()
        {
        }
        #endregion
    }
}
