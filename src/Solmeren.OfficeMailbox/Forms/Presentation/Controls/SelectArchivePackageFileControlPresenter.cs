/*
 * Lets the user pick an archive package through the master's ArchivePackagesProvider and copies it
 * over the file at the master's ArchivePackageFileInfo path. The page is valid once that target
 * file exists.
 */
using System;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers;
using EventArgs = System.EventArgs;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class SelectArchivePackageFileControlPresenter : BaseControlPresenter<ISelectArchivePackageFileControlView, IMasterPresenter>
    {

        public SelectArchivePackageFileControlPresenter(ISelectArchivePackageFileControlView view, IMasterPresenter master)
            : base(view, master)
        {
            ValidateInput();
        }

        protected override void Initialize()
        {
            base.Initialize();
            View.SelectFile += View_SelectFile;
        }

        private void SetView(string path)
        {
            View.FilePath = path;
        }

        protected override bool IsValid()
        {
            if(Master.IsNotNull())
            {
                // FileInfo caches its state, so Refresh is needed for Exists to reflect the copy
                // made in View_SelectFile.
                Master.ArchivePackageFileInfo.Refresh();
                return Master.ArchivePackageFileInfo.Exists;
            }
            return false;
        }

        private void View_SelectFile(object sender, System.EventArgs e)
        {
            IArchivePackagesProvider archivePackageProvider = Master.ArchivePackagesProvider;
            var item = archivePackageProvider.SelectArchivePackage();
            // A cancelled dialog or an empty path leaves both the target file and the view
            // unchanged.
            if (item == null || string.IsNullOrEmpty(item.FilePath))
            {
                return;
            }
            // Overwrites any existing target; the view then shows the source path, not the path of
            // the copy.
            System.IO.File.Copy(item.FilePath,Master.ArchivePackageFileInfo.FullName,true);
            SetView(item.FilePath);
        }
    }
}
