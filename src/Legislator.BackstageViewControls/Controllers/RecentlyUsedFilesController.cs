using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Solmeren.Zipx;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// The list of recently used files, kept as JSON in RecentlyUsed.json in the program's folder
    /// of the user (beside Legislator.Data.conf).
    /// </summary>
    public class RecentlyUsedFilesController : LegislatorContentControlControllerBase, IRecentlyUsedFilesController
    {
        public const string FILE_NAME = "RecentlyUsed.json";

        public RecentlyUsedFilesController(IMessageBoxControllerSingleton messageBoxController)
        {
            MessageBoxController = messageBoxController;
            LogFileController = messageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
        }

        public ILogFileControllerSingleton LogFileController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public string FilePath => Path.Combine(ConfigFileController.DefaultDirectory, FILE_NAME);

        public event EventHandler<FileNameEventArgs> RecentlyUsedClick;
        public event EventHandler<PinedEventArgs> RecentlyUsedPinButtonCheckedChanged;
        public event EventHandler BrowseItemClick;

        public void RaiseRecentlyUsedClick(object sender, FileNameEventArgs e) => RecentlyUsedClick?.Invoke(sender, e);
        public void RaiseBrowseItemClick(object sender, EventArgs e) => BrowseItemClick?.Invoke(sender, e);
        public void RaiseRecentlyUsedPinButtonCheckedChanged(object sender, PinedEventArgs e) => RecentlyUsedPinButtonCheckedChanged?.Invoke(sender, e);

        /// <summary>
        /// The stored list, pinned files first; an unreadable file gives an empty list. There is
        /// no older list in this build to import.
        /// </summary>
        public IList<IRecentlyUsedFileInfo> GetList(bool importOldMruFile = false)
        {
            var list = new List<IRecentlyUsedFileInfo>();
            try
            {
                if (FilePath.FileExists())
                {
                    var stored = JsonConvert.DeserializeObject<List<RecentlyUsedFileInfo>>(File.ReadAllText(FilePath));
                    if (stored.IsNotNull())
                    {
                        list.AddRange(stored.Where(x => x.FilePath.IsNotNullOrEmpty()));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex);
            }
            return list.OrderByDescending(x => x.Pinned).ToList();
        }

        /// <summary>
        /// A file already on the list keeps its place and takes the new values; a new one goes
        /// first.
        /// </summary>
        public void Append(IRecentlyUsedFileInfo e, bool importOldMruFile = false)
        {
            var list = GetList(importOldMruFile);
            int index = list.ToList().FindIndex(x => string.Equals(x.FilePath, e.FilePath, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                list[index] = e;
            }
            else
            {
                list.Insert(0, e);
            }
            Save(list);
        }

        public void Save(IList<IRecentlyUsedFileInfo> list)
        {
            ConfigFileController.DefaultDirectory.DirectoryCreate();
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(list, Formatting.Indented));
        }

        /// <summary>
        /// After the user agrees, removes every file that is not pinned.
        /// </summary>
        public bool Clear()
        {
            var list = GetList();
            if (list.All(x => x.Pinned))
            {
                return false;
            }
            if (MessageBoxController.ShowQuestion("Czy usunąć z listy wszystkie nieprzypięte pliki?") != DialogResult.Yes)
            {
                return false;
            }
            Save(list.Where(x => x.Pinned).ToList());
            return true;
        }
    }
}
