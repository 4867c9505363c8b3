using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Zipx;
using VELVENEX.Editor.Process.CommentsMerge.Model;

namespace VELVENEX.Editor.Process.CommentsMerge.Controls
{
    /// <summary>
    /// The list of packages whose comments are merged: file name, act title, author and date of the last change. With
    /// FilesMustBeLocked only locked (frozen or signed in the mark, or locked or signed in the act) packages may be added.
    /// </summary>
    public class FilesListControl : UserControl
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public FilesListControl()
        {
            list.Columns.Add("Plik", 200);
            list.Columns.Add("Tytuł", 280);
            list.Columns.Add("Autor zmian", 120);
            list.Columns.Add("Data zmian", 120);
            Controls.Add(list);
        }

        public List<IZipxCommentsMergeFileInfo> Files { get; } = new List<IZipxCommentsMergeFileInfo>();

        public bool FilesMustBeLocked { get; set; }

        /// <summary>Asks for the packages to add.</summary>
        public void Add()
        {
            using (var dialog = new OpenFileDialog { Filter = "Dokumenty Legislator (*.zipx)|*.zipx", Multiselect = true, Title = "Dodaj dokumenty" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Add(dialog.FileNames);
            }
        }

        /// <summary>
        /// Adds the packages that are not on the list yet; with FilesMustBeLocked a package that is not locked is refused
        /// with a message.
        /// </summary>
        public void Add(IEnumerable<string> fileNames)
        {
            var refused = new List<string>();
            foreach (var fileName in fileNames.Where(f => Files.All(x => !string.Equals(x.FilePath, f, StringComparison.OrdinalIgnoreCase))))
            {
                var file = new ZipxCommentsMergeFileInfo(fileName);
                if (FilesMustBeLocked && !file.ZipxConf.Mark.IsLocked && !IsBlocked(fileName))
                {
                    refused.Add(file.FileName);
                    continue;
                }
                Files.Add(file);
                list.Items.Add(new ListViewItem(new[] { file.FileName, file.Title, file.Author, file.ModifyDate?.ToString("yyyy-MM-dd HH:mm") }) { Tag = file });
            }
            if (refused.Count > 0)
                MessageBox.Show(this, "Można dodać tylko dokumenty zablokowane lub podpisane: " + string.Join(", ", refused), "Scalanie dokumentów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Whether the package's act is locked in the editor ("Zablokuj": akt.xml's zablokowany) or signed.</summary>
        private static bool IsBlocked(string fileName)
        {
            using (var zipx = ZipxFileController.Open(fileName, dir: Path.Combine(Path.GetTempPath(), "Legislator", string.Empty.GenerateId())))
                return zipx != null && zipx.IsBlocked;
        }

        public void Remove(string fileName)
        {
            foreach (var item in list.Items.Cast<ListViewItem>().Where(x => ((IZipxCommentsMergeFileInfo)x.Tag).FileName == fileName).ToList())
            {
                Files.Remove((IZipxCommentsMergeFileInfo)item.Tag);
                list.Items.Remove(item);
            }
        }

        /// <summary>The file name of the selected package, or null.</summary>
        public string GetSelectedFileName() => list.SelectedItems.Count > 0 ? ((IZipxCommentsMergeFileInfo)list.SelectedItems[0].Tag).FileName : null;
    }
}
