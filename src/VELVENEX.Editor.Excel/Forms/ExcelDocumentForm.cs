/*
 * Hosts a DevExpress spreadsheet control in a ribbon form that opens, saves and exports a workbook
 * to PDF or HTML. The constructor resolves the message-box controller from the
 * dependency-injection container and derives the log and config controllers from it, then wires
 * the spreadsheet and form events. Loading or modifying a document retitles the window with the
 * file name, and each change of the modified flag is forwarded as DocumentSaved when a handler is
 * attached. On closing, a new or modified document prompts Yes/No/Cancel, and the close is
 * cancelled on Cancel or when a chosen save does not succeed.
 */
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Export;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace VELVENEX.Editor.Excel.Forms
{
    public partial class ExcelDocumentForm:
        DevExpress.XtraBars.Ribbon.RibbonForm,
        IFileEditorForm,
        IRibbonFormView
    {
        public event EventHandler DocumentSaved;
        public string FileName
        {
            get
            {
                // Any exception while reading the current file name is swallowed and reported as
                // an empty string, so callers can test the result with IsNullOrEmpty instead of
                // catching.
                try
                {
                    return spreadsheetControl.Options.Save.CurrentFileName;
                }
                catch { }
                return string.Empty;
            }
        }
        protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        public ExcelDocumentForm()
        {
            InitializeComponent();

            // The order matters: the log controller is taken from the message-box controller and
            // the config controller from the log controller, so the first resolution must succeed
            // before the other two can be set.
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;

            Icon = Properties.Resources.legislator_excel;
            Text = "Arkusz kalkulacyjny";
            spreadsheetControl.ModifiedChanged += spreadsheetControl_ModifiedChanged;
            spreadsheetControl.DocumentLoaded += spreadsheetControl_DocumentLoaded;
            // Names the sheet of the blank workbook the control holds at construction, before any
            // file is loaded.
            spreadsheetControl.Document.Worksheets.ActiveWorksheet.Name = "Arkusz1";
            Load += ExcelDocumentForm_Load;
            Activated += ExcelDocumentForm_Activated;
        }

        private void ExcelDocumentForm_Activated(object sender, EventArgs e)
        {
        }

        private void ExcelDocumentForm_Load(object sender, EventArgs e)
        {
            // Hides the shared wait form once this form has loaded.
            WaitForm.Hide();
        }

        private void spreadsheetControl_DocumentLoaded(object sender, EventArgs e)
        {
            // A new, never-saved document has no file name, so the title set in the constructor is
            // kept.
            if (FileName.IsNotNullOrEmpty())
            {
                Text = Path.GetFileName(FileName);
            }
        }

        private void spreadsheetControl_ModifiedChanged(object sender, EventArgs e)
        {
            // This fires on every change of the modified flag, including when an edit sets it to
            // true, not only after a save.
            if (DocumentSaved.IsNotNull())
            {
                DocumentSaved(sender, e);
            }
            if (FileName.IsNotNullOrEmpty())
            {
                Text = Path.GetFileName(FileName);
            }
        }

        public bool Modified => spreadsheetControl.Modified;
        /// <summary>
        /// Writing this property sets the control's flag; for example, setting it to false on a
        /// named file makes FormClosing close without asking.
        /// </summary>
        public bool IsModified { get => Modified; set => spreadsheetControl.Modified = value; }
        public void OpenFile(string fileName) => spreadsheetControl.LoadDocument(fileName);
        public void SaveAsFile(string fileName) => spreadsheetControl.SaveDocument(fileName);
        /// <summary>
        /// The three parameters are not used; the result is whatever the control's own SaveDocument
        /// returns.
        /// </summary>
        public bool Save(bool fullSave = false, bool showMessage = true, bool saveToZipx = false) => spreadsheetControl.SaveDocument();
        public void SaveAs() => spreadsheetControl.SaveDocumentAs();
        public DialogResult ShowBetterDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // When called from a thread other than the form's, the call is passed to the UI thread
            // through SafeInvoke and re-enters this method there.
            if (InvokeRequired)
            {
                return this.SafeInvoke(x => x.ShowBetterDialog(message, buttons, icon));
            }
            return BetterDialog.ShowDialog(message, buttons, icon);
        }
        public void LoadDocument(string filePath) => spreadsheetControl.LoadDocument(filePath);
        private void ExcelDocumentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A document with no file name is always asked about, even when unmodified, because it
            // has never been written to disk.
            if (FileName.IsNullOrEmpty() || spreadsheetControl.Modified)//document has been modifed
            {
                string message = "Czy zapisać zmiany{0}?";
                if (FileName.IsNullOrEmpty())
                {
                    message = message.FormatString(" w niezapisanym pliku");
                }
                else
                {
                    message = message.FormatString(" w pliku '" + FileName.FileGetName() + "'");
                }

                // Yes saves, Cancel keeps the form open, and any other answer, such as No, lets
                // the form close without saving.
                DialogResult result = MessageBoxController.ShowQuestionWithCancel(message);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // If the save does not complete (cancelled or failed), the form stays open.
                    if (!spreadsheetControl.SaveDocument())
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        private void btnPdfExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            using SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Zapisz jako plik PDF";
            dialog.Filter = "Plik PDF (*.pdf)|*.pdf";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only the active worksheet is rendered through a new printing system, and the
                // result is written as PDF to the chosen path.
                PrintableComponentLink components = new PrintableComponentLink(new PrintingSystem());
                components.Component = (IPrintable)(object)spreadsheetControl.ActiveWorksheet;
                components.CreateDocument();
                components.ExportToPdf(dialog.FileName);

                // The offer to open the result appears only when the export produced a non-empty
                // file.
                if (dialog.FileName.FileExistsAndIsNotEmpty() && MessageBoxController.ShowQuestion("Zakończono zapis do PDF. Czy otworzyć plik?") == System.Windows.Forms.DialogResult.Yes)
                {
                    Process.Start(dialog.FileName);
                }
            }
        }
        private void btnExportHTML_ItemClick(object sender, ItemClickEventArgs e)
        {
            using SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Zapisz jako plik HTML";
            dialog.Filter = "Plik HTML (*.html)|*.html";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only the active sheet is exported, with CSS written as inline style attributes
                // and images embedded in the HTML.
                spreadsheetControl.Document.ExportToHtml(dialog.FileName, new HtmlDocumentExporterOptions()
                {
                    CssPropertiesExportType = DevExpress.XtraSpreadsheet.Export.Html.CssPropertiesExportType.Style,
                    EmbedImages = true,
                    SheetIndex = spreadsheetControl.ActiveWorksheet.Index
                });

                if (dialog.FileName.FileExistsAndIsNotEmpty() && MessageBoxController.ShowQuestion("Zakończono zapis do HTML. Czy otworzyć plik?") == System.Windows.Forms.DialogResult.Yes)
                {
                    Process.Start(dialog.FileName);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form runs its own
            // cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
