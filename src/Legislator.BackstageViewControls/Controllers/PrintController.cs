using System;
using System.IO;
using Solmeren.Core.UI.Views;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Makes the PDF that the print page previews: the active editor's document, exported by its
    /// own export helper into a fresh folder under the program's temporary folder.
    /// </summary>
    public class PrintController : LegislatorContentControlControllerBase, IPrintController
    {
        public PrintController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public string ZipxFileName { get; private set; }

        /// <summary>
        /// Returns null when the form is not an editor that can export.
        /// </summary>
        public string CreatePdfDocument(IFileEditorForm editorForm)
        {
            var editForm = editorForm as IEditForm;
            if (editForm == null)
            {
                return null;
            }

            ZipxFileName = editorForm.FileName;
            string directory = Path.Combine(ConfigFileController.TempDirectory, string.Empty.GenerateId());
            directory.DirectoryCreate();
            return editForm.ExportFileHelper.ExportToPdfFile(directory);
        }
    }
}
