using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Legislator.DependencyInjection;
using VELVENEX.UI.CommandLine;
using VELVENEX.UI.CommandLine.Model;
using VELVENEX.UI.Forms;

namespace VELVENEX.UI
{
    /// <summary>
    /// The editor (VELVENEX.UI.exe). Arguments: .zipx files to open; -sign before a file signs it once it is open;
    /// -updater says the updater or the browser host started it (the files after it are opened as any other); an .xml
    /// file is a command-line instruction file (112), whose instructions are carried out.
    /// </summary>
    public static class Program
    {
        private static bool m_Registered;

        /// <summary>
        /// Registers the classes of the assemblies the editor loads in the container (each assembly's own registrar); a
        /// second call does nothing.
        /// </summary>
        public static void RegisterControllers()
        {
            if (m_Registered || LicenseManager.UsageMode != LicenseUsageMode.Runtime)
            {
                return;
            }
            m_Registered = true;
            Legislator.Configuration.Program.Main();
            Legislator.Forms.Program.Main();
            Legislator.Security.Network.Program.Main();
            Legislator.Security.Validators.Program.Main();
            Legislator.BackstageViewControls.Program.Main();
            Legislator.ePUAP.UI.Ioc.Program.Main();
            VELVENEX.Editor.Process.Program.Main();
            VELVENEX.Editor.Word.Program.Main();
            DependencyInjectionController.Instance.Register<Legislator.BackstageViewControls.LegislatorBackstageView>();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // What a window's event throws is shown and logged; the editor goes on.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) =>
            {
                LegislatorApiController.Singleton.LogException(e.Exception);
                LegislatorApiController.Singleton.ShowException(e.Exception);
            };
            RegisterControllers();
            var configFileController = LegislatorApiController.Singleton.ConfigFileController;
            configFileController.LoadConfigFile();
            if (configFileController.ConfigFile.FilePath.IsNullOrEmpty())
            {
                // The first start writes the default configuration, which the options pages list and save into.
                configFileController.SaveAs(configFileController.GetDefaultFilePath());
                configFileController.LoadConfigFile();
            }

            using (var form = new MainForm())
            {
                form.Shown += (sender, e) => OpenArguments(form, args ?? new string[0]);
                Application.Run(form);
            }
            return 0;
        }

        private static void OpenArguments(MainForm form, string[] args)
        {
            bool sign = false;
            bool share = false;
            bool opened = false;
            foreach (string arg in args)
            {
                if (arg.Equals("-sign", StringComparison.OrdinalIgnoreCase))
                {
                    sign = true;
                }
                else if (arg.Equals("-updater", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (arg.Equals("-share", StringComparison.OrdinalIgnoreCase))
                {
                    share = true;
                }
                else if (File.Exists(arg) && Path.GetExtension(arg).ToLower() == ".xml")
                {
                    try
                    {
                        opened |= RunCommandLineFile(form, Path.GetFullPath(arg));
                    }
                    catch (Exception ex)
                    {
                        LegislatorApiController.Singleton.ShowException(ex);
                    }
                }
                else if (File.Exists(arg))
                {
                    try
                    {
                        var editor = form.OpenFile(Path.GetFullPath(arg));
                        opened = true;
                        if (sign)
                        {
                            editor.Sign(false);
                            sign = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LegislatorApiController.Singleton.ShowException(ex);
                    }
                }
            }
            if (!opened)
            {
                form.ShowBackstageView();
            }
            else if (share)
            {
                form.ShowShareTab();
            }
        }

        /// <summary>
        /// Carries out an instruction file: a new document at its preferred path, or the documents to open; then signing,
        /// blocking, the PDF or HTML, the request to the official mailbox and its wizard. Returns whether a document was
        /// opened.
        /// </summary>
        public static bool RunCommandLineFile(MainForm form, string commandLineFilePath)
        {
            var api = LegislatorApiController.Singleton;
            ICommandLineFile file;
            using (var controller = new CommandLineFileController(Path.GetDirectoryName(typeof(Program).Assembly.Location)))
            {
                file = controller.GetCommandLineFile(commandLineFilePath);
            }
            EditorForm created = RunNewDocumentInstructions(form, file);
            var editors = new System.Collections.Generic.List<EditorForm>();
            if (created != null)
            {
                editors.Add(created);
            }
            if (file.CreateNewFile && file.PrefferedFilePath.IsNotNullOrEmpty())
            {
                var author = api.GetAuthors().FirstOrDefault(x => x.IsDefault) ?? api.GetAuthors().FirstOrDefault();
                api.CreateDocument(file.PrefferedFilePath, CommonShared.Enumerations.LegalActType.uchwala.ToString(), author, file.DocumentNumber,
                    file.DocumentDate, file.DocumentTitle ?? Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActController.DEFAULT_TITLE);
                editors.Add(form.OpenFile(file.PrefferedFilePath));
            }
            foreach (string path in new[] { created == null ? file.ExistingFilePath : null }.Concat(file.FilesToOpen).Where(File.Exists))
            {
                editors.Add(form.OpenFile(path));
            }
            // Each document gets the instructions.
            foreach (var editor in editors)
            {
                if (file.SignDocument)
                {
                    editor.Sign(false);
                }
                if (file.BlockDocument)
                {
                    editor.BlockDocument();
                }
                if (file.CreatePdf)
                {
                    Export(file, editor, editors.Count, Solmeren.Common.Enumerations.ExportSaveFormat.PDF, ".pdf");
                }
                if (file.CreateHtml)
                {
                    Export(file, editor, editors.Count, Solmeren.Common.Enumerations.ExportSaveFormat.HTML, ".html");
                }
            }
            if (file.CreateRequest && file.FilesToPublish.Count > 0)
            {
                api.CreateRequest(file.FilesToPublish.ToArray());
            }
            else if (file.OpenMineroWizard)
            {
                api.CreateRequest(new string[0]);
            }
            return editors.Count > 0;
        }

        /// <summary>
        /// Exports the document where the instruction file's preferred path says: into the folder it names, else under
        /// its file name (with the format's extension), or in its folder under the package's name when several documents
        /// are exported; beside the package when it names none.
        /// </summary>
        private static void Export(ICommandLineFile file, EditorForm editor, int documents, Solmeren.Common.Enumerations.ExportSaveFormat format, string extension)
        {
            string preferred = file.PrefferedFilePath;
            if (preferred.IsNullOrEmpty())
            {
                editor.ExportFileHelper.Export(format);
                return;
            }
            string name = Path.GetFileNameWithoutExtension(editor.FileName) + extension;
            string target = Directory.Exists(preferred) ? Path.Combine(preferred, name)
                : documents == 1 ? Path.ChangeExtension(Path.GetFullPath(preferred), extension) : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(preferred)), name);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // Made in a folder of its own, then put in its place.
            string folder = Directory.CreateDirectory(Path.Combine(LegislatorApiController.Singleton.GetDefaultTempDirectory(), Guid.NewGuid().ToString("N"))).FullName;
            editor.ExportFileHelper.Export(format, folder);
            File.Copy(Path.Combine(folder, name), target, true);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The instruction file's new documents of the backstage's kinds, made at its preferred path by the code of the
        /// backstage's items (on an existing one, an amendment, with tracking changes or not, a consolidation, a technical
        /// document, Legislator Magic's start), and its document to open with tracking changes. Returns the document
        /// opened, or null.
        /// </summary>
        private static EditorForm RunNewDocumentInstructions(MainForm form, ICommandLineFile file)
        {
            string path = file.PrefferedFilePath.IsNullOrEmpty() ? null : file.PrefferedFilePath;
            if (file.CreateNewFileBasedOnExisting)
            {
                return form.NewBasedOn(file.ExistingFilePath, path);
            }
            if (file.CreateNewAmendmentFile || file.CreateNewAmendmentFileWithTrackingChangesMode)
            {
                return form.NewAmendment(path, file.CreateNewAmendmentFileWithTrackingChangesMode);
            }
            if (file.CreateNewConsolidationFile)
            {
                return form.NewConsolidation(path);
            }
            if (file.CreateNewTechnicalAmandmentFile)
            {
                return form.NewTechnicalAmendment(path);
            }
            if (file.OpenFileInTrackingChangesMode && File.Exists(file.ExistingFilePath))
            {
                return form.OpenFileInTrackingChangesMode(file.ExistingFilePath);
            }
            if (file.CreateNewMagicFile)
            {
                form.StartMagic();
            }
            return null;
        }
    }
}
