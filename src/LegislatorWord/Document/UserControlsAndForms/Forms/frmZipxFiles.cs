using Ionic.Zip;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Editor.Plugins.Core.API;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// The additional files of the act's package (the plug-in API's custom files, kept in one
    /// folder): the list, opening a file (a copy in the temp folder) and adding files.
    /// </summary>
    public class frmZipxFiles : Form
    {
        private readonly ILegislatorApiController controller;
        private readonly string zipxFilePath;
        private readonly string folder;
        private ListBox lstFiles;

        public frmZipxFiles(ILegislatorApiController controller, string zipxFilePath, string folder)
        {
            this.controller = controller;
            this.zipxFilePath = zipxFilePath;
            this.folder = folder;
            InitializeComponent();
            LoadFiles();
        }

        /// <summary>Names of the files shown.</summary>
        public string[] FileNames
        {
            get
            {
                var names = new string[lstFiles.Items.Count];
                lstFiles.Items.CopyTo(names, 0);
                return names;
            }
        }

        private void LoadFiles()
        {
            lstFiles.Items.Clear();
            ArchiveItem[] items = controller.GetFilesFromArchive(zipxFilePath, folder, null) ?? new ArchiveItem[0];
            foreach (var item in items)
            {
                lstFiles.Items.Add(Path.GetFileName(item.FileName));
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lstFiles.SelectedItem == null) return;
            string name = (string)lstFiles.SelectedItem;
            string target = Path.Combine(Path.GetTempPath(), "LegislatorWord", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            byte[] data = controller.GetCustomFile(zipxFilePath, name);
            if (data != null)
            {
                File.WriteAllBytes(target, data);
                Process.Start(target);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    controller.AppendCustomFile(zipxFilePath, ofd.FileName);
                    LoadFiles();
                }
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            lstFiles = new ListBox { Location = new Point(12, 12), Size = new Size(360, 200) };
            lstFiles.DoubleClick += btnOpen_Click;
            var btnOpen = new Button { Text = "Otwórz", Location = new Point(12, 220), Size = new Size(75, 23) };
            btnOpen.Click += btnOpen_Click;
            var btnAdd = new Button { Text = "Dodaj…", Location = new Point(93, 220), Size = new Size(75, 23) };
            btnAdd.Click += btnAdd_Click;
            var btnClose = new Button { Text = "Zamknij", Location = new Point(297, 220), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstFiles, btnOpen, btnAdd, btnClose });
            CancelButton = btnClose;
            ClientSize = new Size(384, 255);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Pliki dodatkowe";
            ResumeLayout(false);
        }
    }
}
