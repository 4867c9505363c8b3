using System.IO;
using System.Text;
using System.Windows.Forms;
using EllaNix.Actions;
using Newtonsoft.Json.Linq;
using VELVENEX.UI.Forms;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// The EllaNix plug-in's "Zapisz" on the document open in the editor, against the ZSI stand-in.
    /// </summary>
    [Collection("Editor")]
    public class EllaNixTests : EditorTest
    {
        private readonly MainForm m_Form;

        public EllaNixTests()
        {
            new EllaNix.Plugin();
            m_Form = new MainForm();
            m_Form.Show();
            Application.DoEvents();
        }

        public override void Dispose()
        {
            m_Form.Dispose();
            base.Dispose();
        }

        private string OpenZsiDocument(string id)
        {
            string zipx = CreateAct();
            LegislatorApiController.Singleton.AppendCustomFile(zipx, "SaveFileInfo.json",
                Encoding.UTF8.GetBytes(new JObject { ["Url"] = Zsi.Url, ["Token"] = "zsi-token", ["Id"] = id }.ToString()));
            m_Form.OpenFile(zipx);
            return zipx;
        }

        private static string StoredId(string zipx)
        {
            return (string)JObject.Parse(Encoding.UTF8.GetString(LegislatorApiController.Singleton.GetCustomFile(zipx, "SaveFileInfo.json")))["Id"];
        }

        [Fact]
        public void ANewZsiDocumentIsCreatedInTheServiceAndItsIdIsStoredInThePackage()
        {
            string zipx = OpenZsiDocument("");

            new SendZipxToZSIAction().Execute();

            string id = StoredId(zipx);
            Assert.NotEmpty(id);
            string stored = Zsi.GetFilePath(id);
            Assert.Equal("uchwala.zipx", Path.GetFileName(stored));
            Assert.True(LegislatorApiController.Singleton.FileExistsInArchive(stored, @"Content\LegalAct.dat"));
        }

        [Fact]
        public void ADocumentWithAnIdIsSavedOverItsRecord()
        {
            string zipx = OpenZsiDocument("");
            new SendZipxToZSIAction().Execute();
            string id = StoredId(zipx);
            m_Form.ActiveEditor.Editor.Document.AppendText(" Druga wersja.");

            new SendZipxToZSIAction().Execute();

            Assert.Equal(id, StoredId(zipx));
            Assert.Single(Directory.GetDirectories(Zsi.Folder));
            Assert.Contains("Druga wersja.", ReadText(Zsi.GetFilePath(id)));
        }

        private static string ReadText(string zipx)
        {
            using (var control = new DevExpress.XtraRichEdit.RichEditControl())
            {
                control.LoadDocument(LegislatorApiController.Singleton.GetFile(zipx, @"Content\LegalAct.dat"));
                return control.Text;
            }
        }

        [Fact]
        public void WithItsFunctionsOffNothingIsSentWhenAnEventRunsTheAction()
        {
            string zipx = OpenZsiDocument("");
            EllaNix.Plugin.ThisPlugin.UsePlugin = false;
            EllaNix.Plugin.ThisPlugin.FromEvent = true;

            new SendZipxToZSIAction().Execute();

            Assert.Empty(StoredId(zipx));
            Assert.False(Directory.Exists(Zsi.Folder) && Directory.GetDirectories(Zsi.Folder).Length > 0);
            Assert.False(EllaNix.Plugin.ThisPlugin.FromEvent);
        }

        [Fact]
        public void ADocumentThatIsNotFromZsiIsNotSent()
        {
            m_Form.OpenFile(CreateAct());

            new SendZipxToZSIAction().Execute();

            Assert.Empty(Directory.GetDirectories(Zsi.Folder));
        }
    }
}
