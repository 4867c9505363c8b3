using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LegislatorWord.AddIn;
using LegislatorWord.Configuration;
using LegislatorWord.DocTree;
using LegislatorWord.Templates;
using WordHost;
using Xunit;
using Document = Microsoft.Office.Interop.Word.Document;

namespace WordAddInTests
{
    [CollectionDefinition("Word", DisableParallelization = true)]
    public class WordCollection : ICollectionFixture<Word> { }

    /// <summary>
    /// Word as the add-in meets it: the Word host (WordHost) with the add-in loaded once, as Word loads it, and a
    /// LocalApplicationData and TEMP of its own. Each test opens its acts in it; the host answers the dialogs.
    /// </summary>
    public sealed class Word : IDisposable
    {
        internal readonly HostForm Host;
        public readonly string Folder;

        public Word()
        {
            Folder = Path.Combine(Path.GetTempPath(), "LegislatorWordAddInTests", Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            Directory.CreateDirectory(Path.Combine(Folder, "tmp"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "data"));
            Environment.SetEnvironmentVariable("TMPDIR", Path.Combine(Folder, "tmp"));
            Host = new HostForm();
            Host.AnswerDialogs(DialogResult.Yes);
            Host.LoadAddIn(typeof(ThisAddIn).Assembly.Location);
        }

        internal ThisAddIn AddIn => (ThisAddIn)Host.AddIn;

        public Document Active => Host.App.ActiveDocument;

        /// <summary>Writes an act (its paragraphs, marked as an act of the editor) and opens it as the user would.</summary>
        public Document OpenAct(params string[] paragraphs)
        {
            string docx = Path.Combine(Folder, Path.GetRandomFileName() + ".docx");
            var app = new Microsoft.Office.Interop.Word.Application();
            Document doc = app.Documents.Add();
            doc.Content.Text = string.Join("\r", paragraphs);
            new LegislatorInfoControllerImp(null).SetLegislatorInfo(doc, new LegislatorInfo
            {
                ZipxFilePath = Path.ChangeExtension(docx, ".zipx"), DocxFilePath = docx, DocxTempDirectory = Folder, TemplateId = "", CommandLineFilePath = ""
            });
            doc.SaveAs2(docx);
            doc.Close();
            Host.OpenDocument(docx);
            return Active;
        }

        /// <summary>The structure tree's nodes in document order: symbol of the unit and its paragraph's text.</summary>
        public string[] Tree()
        {
            var tree = AddIn.GetTree().WordMain;
            return Enumerable.Range(1, 500).Select(tree.GetNode).TakeWhile(n => n != null)
                .Select(n => n.Key.StructureElem.Symbol + ": " + (n.Key.ParagraphTextInWord?.Text ?? "").TrimEnd('\r')).ToArray();
        }

        public void Dispose()
        {
            Host.ShutdownAddIn();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
