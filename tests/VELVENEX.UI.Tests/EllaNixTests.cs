/*
 * Runs the EllaNix plug-in's send action on the document open in the window against the service at
 * Zsi.Url. Each test builds an act and gives it a SaveFileInfo.json holding the service's Url, a
 * token and an Id. It then opens the act in the window the constructor showed, runs the action
 * through Send, and reads the Id back from the package and the records in Zsi.Folder. The plug-in
 * object is created before the window, and Dispose releases the window before the base class's own
 * cleanup.
 */
using System.IO;
using System.Text;
using System.Threading;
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
            // The plug-in object is created and not kept; the tests reach it afterwards through
            // EllaNix.Plugin.ThisPlugin.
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

        /// <summary>
        /// The plug-in's "Zapisz", on the window's thread as a click runs it, but without the window's synchronization
        /// context: Mono's web stack hands the reading of the service's answer to it, and the thread that waits for the
        /// answer never runs it when the answer comes late (a busy machine), so the call timed out.
        /// </summary>
        private static void Send()
        {
            // The previous context is restored in finally, so this thread keeps the window's
            // context even if the action throws.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { new SendZipxToZSIAction().Execute(); }
            finally { SynchronizationContext.SetSynchronizationContext(context); }
        }

        private static string StoredId(string zipx)
        {
            // Reads the Id that the action wrote back into the package's SaveFileInfo.json.
            return (string)JObject.Parse(Encoding.UTF8.GetString(LegislatorApiController.Singleton.GetCustomFile(zipx, "SaveFileInfo.json")))["Id"];
        }

        [Fact]
        public void ANewZsiDocumentIsCreatedInTheServiceAndItsIdIsStoredInThePackage()
        {
            string zipx = OpenZsiDocument("");

            Send();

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
            Send();
            string id = StoredId(zipx);
            m_Form.ActiveEditor.Editor.Document.AppendText(" Druga wersja.");

            // Sending again with the stored Id must update the same record: the Id is unchanged,
            // and the service holds a single folder.
            Send();

            Assert.Equal(id, StoredId(zipx));
            Assert.Single(Directory.GetDirectories(Zsi.Folder));
            Assert.Contains("Druga wersja.", ReadText(Zsi.GetFilePath(id)));
        }

        private static string ReadText(string zipx)
        {
            using (var control = new DevExpress.XtraRichEdit.RichEditControl())
            {
                // Loads the stored package's editor document into a throwaway rich edit control to
                // get its plain text.
                control.LoadDocument(LegislatorApiController.Singleton.GetFile(zipx, @"Content\LegalAct.dat"));
                return control.Text;
            }
        }

        [Fact]
        public void WithItsFunctionsOffNothingIsSentWhenAnEventRunsTheAction()
        {
            string zipx = OpenZsiDocument("");
            // With the plug-in off and the run marked as coming from an event, nothing must be
            // sent, and the FromEvent flag must be reset afterwards.
            EllaNix.Plugin.ThisPlugin.UsePlugin = false;
            EllaNix.Plugin.ThisPlugin.FromEvent = true;

            Send();

            Assert.Empty(StoredId(zipx));
            // The service folder may not exist at all when nothing was sent.
            Assert.False(Directory.Exists(Zsi.Folder) && Directory.GetDirectories(Zsi.Folder).Length > 0);
            Assert.False(EllaNix.Plugin.ThisPlugin.FromEvent);
        }

        [Fact]
        public void ADocumentThatIsNotFromZsiIsNotSent()
        {
            // This act has no SaveFileInfo.json, so the action has no record to send it to.
            m_Form.OpenFile(CreateAct());

            Send();

            Assert.Empty(Directory.GetDirectories(Zsi.Folder));
        }
    }
}
