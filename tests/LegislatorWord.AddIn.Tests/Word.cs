using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LegislatorWord.AddIn;
using LegislatorWord.Configuration;
using LegislatorWord.Templates;
using WordHost;
using Xunit;
using Document = Microsoft.Office.Interop.Word.Document;

namespace WordAddInTests
{
    [CollectionDefinition("Word", DisableParallelization = true)]
    public class WordCollection : ICollectionFixture<Word> { }

    /// <summary>
    /// Word as the add-in meets it on a machine without the editor (VELVENEX.UI): the Word host (WordHost) in the
    /// test's process with the add-in loaded once, as Word loads it, and a LocalApplicationData and TEMP of its own.
    /// Each test opens its acts in it; the host answers the dialogs (Yes/OK, file dialogs with FileNames).
    /// </summary>
    public sealed class Word : IDisposable
    {
        internal readonly HostForm Host;
        public readonly string Folder;

        public Word()
        {
            // The test host's temp and home folders are the tests' own (the run settings of tests/Directory.Build.targets), so
            // the file dialogs' last folder (~/.mono/mwf_config) is not another program's.
            Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "data"));
            Host = new HostForm();
            Host.AnswerDialogs(DialogResult.Yes);
            Host.LoadAddIn(typeof(ThisAddIn).Assembly.Location);
            Host.Show();
        }

        internal ThisAddIn AddIn => (ThisAddIn)Host.AddIn;

        public Document Active => Host.App.ActiveDocument;

        /// <summary>Writes an act (its paragraphs, marked as the Word document of an editor's package) and opens it.</summary>
        public Document OpenAct(params string[] paragraphs)
        {
            foreach (var open in Host.App.Documents.Cast<Document>().ToList()) open.Close(false);
            string docx = Act.Write(Folder, paragraphs);
            Host.Dialogs.Clear();
            Host.OpenDocument(docx);
            return Active;
        }

        /// <summary>Opens a plain Word document of the paragraphs (not an act).</summary>
        public Document OpenDocument(params string[] paragraphs)
        {
            foreach (var open in Host.App.Documents.Cast<Document>().ToList()) open.Close(false);
            string docx = Path.Combine(Folder, Path.GetRandomFileName() + ".docx");
            var app = new Microsoft.Office.Interop.Word.Application();
            Document doc = app.Documents.Add();
            doc.Content.Text = string.Join("\r", paragraphs);
            doc.SaveAs2(docx);
            doc.Close();
            Host.Dialogs.Clear();
            Host.OpenDocument(docx);
            return Active;
        }

        /// <summary>The task pane of the active document's window with the title, as the host shows it.</summary>
        public Control Pane(string title) =>
            Host.Panes.LastOrDefault(p => p.Title == title && p.Window == Active.ActiveWindow)?.Control;

        /// <summary>The structure tree as the pane shows it: each node's text, indented by its depth.</summary>
        public string[] Tree()
        {
            var view = HostForm.Descendants(Pane("Struktura dokumentu")).OfType<TreeView>().First();
            return Flatten(view.Nodes).ToArray();
        }

        private static IEnumerable<string> Flatten(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { new string(' ', 2 * n.Level) + n.Text.Replace("\r", "") }.Concat(Flatten(n.Nodes)));

        /// <summary>The error pane's rows: paragraph number, unit and description.</summary>
        public string[] Errors()
        {
            var grid = HostForm.Descendants(Pane("Kontrola błędów")).OfType<DataGridView>().First();
            return ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["LineNr"] + " " + r["Element"] + ": " + r["Description"]).ToArray();
        }

        /// <summary>
        /// Answers the next dialog with the caption as a user does: types each value into the box beside its label (on
        /// the page shown) and confirms the dialog, with the button of that text or else its accept or OK button.
        /// </summary>
        public void Fill(string caption, string button, params (string Label, string Value)[] values)
        {
            Host.OnDialog = form =>
            {
                if (form.Text != caption) return false;
                Host.OnDialog = null;
                var controls = HostForm.Descendants(form).Where(c => c.Visible).ToList();
                Point At(Control c) => form.PointToClient(c.PointToScreen(Point.Empty));
                foreach (var (label, value) in values)
                {
                    var at = At(controls.OfType<Label>().First(c => c.Text == label));
                    var box = controls.Where(c => c is NumericUpDown || c is ComboBox || c is TextBoxBase && !(c.Parent is UpDownBase))
                        .Where(c => Math.Abs(At(c).Y - at.Y) < 12 && At(c).X > at.X).OrderBy(c => At(c).X).First();
                    if (box is NumericUpDown number) number.Value = decimal.Parse(value);
                    else box.Text = value;
                }
                var accept = button != null ? controls.OfType<Button>().First(b => b.Text == button)
                    : form.AcceptButton as Button ?? controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK);
                accept.PerformClick();
                return true;
            };
        }

        /// <summary>The paragraphs of the active document.</summary>
        public string[] Paragraphs() => Active.Content.Text.TrimEnd('\r').Split('\r');

        public void Dispose()
        {
            Host.ShutdownAddIn();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    internal static class Act
    {
        /// <summary>
        /// A Word document of the paragraphs marked as an act of the editor (the add-in's LegislatorInfo in its custom
        /// XML: the package beside it, of the same name); returns its path.
        /// </summary>
        public static string Write(string folder, params string[] paragraphs)
        {
            string docx = Path.Combine(folder, Path.GetRandomFileName() + ".docx");
            var app = new Microsoft.Office.Interop.Word.Application();
            Document doc = app.Documents.Add();
            doc.Content.Text = string.Join("\r", paragraphs);
            new LegislatorInfoControllerImp(null).SetLegislatorInfo(doc, new LegislatorInfo
            {
                ZipxFilePath = Path.ChangeExtension(docx, ".zipx"), DocxFilePath = docx, DocxTempDirectory = folder, TemplateId = "", CommandLineFilePath = ""
            });
            doc.SaveAs2(docx);
            doc.Close();
            return docx;
        }

        public static readonly string[] Resolution =
        {
            "UCHWAŁA NR XII/12/2024", "RADY MIASTA PRZYKŁADOWO", "z dnia 5 marca 2024 r.", "w sprawie ochrony zieleni",
            "Na podstawie art. 18 ust. 2 pkt 15 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2024 r. poz. 609) uchwala się, co następuje:",
            "§ 1. Uchwała określa zasady ochrony zieleni w mieście.",
            "§ 2. Wykonanie uchwały powierza się Prezydentowi Miasta.",
            "§ 3. Uchwała wchodzi w życie z dniem podjęcia.",
        };
    }
}
