/*
 * Contract for the recently-used files controller: it reads, appends, saves and clears a list of
 * IRecentlyUsedFileInfo entries, and relays item clicks, pin toggles and the browse action through
 * three events, each with a Raise method of the same name. GetList and Append take an optional
 * flag for importing an old MRU file.
 */
using Solmeren.Zipx;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IRecentlyUsedFilesController : ILegislatorContentControlControllerBase
    {
        event EventHandler<FileNameEventArgs> RecentlyUsedClick;
        event EventHandler<PinedEventArgs> RecentlyUsedPinButtonCheckedChanged;
        event EventHandler BrowseItemClick;

        void RaiseRecentlyUsedClick(object sender, FileNameEventArgs e);
        void RaiseBrowseItemClick(object sender, EventArgs e);
        void RaiseRecentlyUsedPinButtonCheckedChanged(object sender, PinedEventArgs e);

        ILogFileControllerSingleton LogFileController { get; }
        IMessageBoxControllerSingleton MessageBoxController { get; }

        IList<IRecentlyUsedFileInfo> GetList(bool importOldMruFile = false);
        void Append(IRecentlyUsedFileInfo e, bool importOldMruFile = false);
        void Save(IList<IRecentlyUsedFileInfo> list);
        /// <summary>
        /// Clear reports its outcome as a bool instead of throwing through its signature.
        /// </summary>
        bool Clear();
    }
}
