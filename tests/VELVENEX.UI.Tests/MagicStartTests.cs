using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Legislator.DependencyInjection;
using Legislator.Magic.Setup.Controllers.AddinInstallerControllers;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using LegislatorWord.Templates;
using VELVENEX.UI.Forms;
using Word = Microsoft.Office.Interop.Word;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// Legislator Magic's start (081) from the editor: its templates listed and a document made from one. Without a
    /// valid key the editor is the free viewer, whose backstage offers no new Magic act; the test starts behind it.
    /// </summary>
    [Collection("Editor")]
    public class MagicStartTests : EditorTest
    {
        private static void Invoke(object target, Type type, string method, params object[] args)
        {
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void TheStartListsTheTemplatesAndMakesADocumentFromTheOneChosen()
        {
            // A template as the start's "Utwórz szablon" makes it: a Word document described as a template.
            string template = Path.Combine(ConfigFileController.DefaultDirectory, "Templates", "uchwala.docx");
            Directory.CreateDirectory(Path.GetDirectoryName(template));
            var word = new Word.Application();
            var doc = word.Documents.Add();
            doc.Content.Text = "Uchwała Rady Miasta";
            doc.SaveAs(template);
            doc.Close();
            using (var export = new VELVENEX.Export.ControllerLegislator())
            {
                var info = new LegislatorInfo { IsTemplate = true, DocxFilePath = template, ZipxFilePath = string.Empty, TemplateInfo = new LegislatorTemplateInfo { Id = "T1", Name = "Uchwała rady", Type = "Uchwała", Category = "Uchwały", Favourite = true } };
                export.AddLegislatorInfoToWordDocument(info.GetXml(), template);
            }
            // The Word add-in as Legislator.Magic.Setup.exe leaves it: its package unpacked and registered.
            string package = Path.Combine(Path.GetTempPath(), "AddIn.zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.AddEntry("LegislatorWord.AddIn.vsto", "<manifest />");
                zip.Save(package);
            }
            var installer = new MagicAddInInstaller();
            installer.FirstInstallAddIn();
            File.Delete(package);

            Func<string[]> documents = () => Directory.GetFiles(ConfigFileController.TempDirectory, "*.docx", SearchOption.AllDirectories);
            var before = documents();
            using (var form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                // What the editor's start finds without a valid standard key.
                ConfigFileController.ConfigFile.Register.IsFreeVersion = true;
                form.StartMagic();
                var magic = Application.OpenForms.OfType<VELVENEX.Editor.Word.Forms.MagicMainForm>().Single();
                Application.DoEvents();

                var tile = magic.Controls.Find("panelThumb", true).Select(x => x.Parent).Single(x => x.Visible);
                Assert.Equal("Uchwała rady", ((LegislatorTemplateInfo)tile.GetType().GetProperty("Template").GetValue(tile)).Name);

                // The template's window is modal: its "Utwórz dokument" is pressed once it shows, by its own loop when idle
                // (Mono raises Application.Idle on every thread, the wait form's too).
                Exception opening = null;
                EventHandler shown = null;
                shown = (s, e) =>
                {
                    var window = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MagicTemplateForm" && !x.InvokeRequired && x.Visible);
                    if (window == null) return;
                    Application.Idle -= shown;
                    window.BeginInvoke((Action)(() =>
                    {
                        var gallery = (DevExpress.XtraBars.Ribbon.GalleryControl)window.Controls.Find("galleryControl", true).Single();
                        try { Invoke(gallery.Gallery, typeof(DevExpress.XtraBars.Ribbon.BaseGallery), "Click", gallery.Gallery.GetItemByValue("0")); }
                        catch (TargetInvocationException ex) { opening = ex.InnerException; }
                        window.Close();
                    }));
                };
                Application.Idle += shown;
                Invoke(tile, typeof(Control), "OnClick", EventArgs.Empty);
                Application.Idle -= shown;
                magic.Close();
                installer.Dispose();
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(installer.RegistryKeyPath, false);

                // The document is made in the temp folder from the template and opened by its type, which Mono
                // refuses; Word reads the template it came from in it.
                string created = documents().Except(before).Single();
                Assert.True(opening == null || opening is System.ComponentModel.Win32Exception, opening?.ToString());
                var document = word.Documents.Open(created);
                Assert.Equal("Uchwała Rady Miasta", document.Content.Text.Trim());
                var createdInfo = new LegislatorInfoControllerImp(null).GetLegislatorInfo(document);
                Assert.Equal("T1", createdInfo.TemplateId);
                Assert.False(createdInfo.IsTemplate);
                word.Quit();
            }
        }

        [Fact]
        public void WithoutAMagicKeyTheFreePeriodHasEndedAndTheStartIsRefused()
        {
            // A licensed standard edition (which no key here makes) without a Magic key.
            ConfigFileController.ConfigFile.Register.IsFreeVersion = false;
            var questions = new List<string>();
            // Each question is answered by its own loop once it is shown and idle (Mono raises Application.Idle on every
            // thread; a timer started on a thread without a window ticks on the thread of the next window activated).
            var answered = new HashSet<Form>();
            EventHandler answer = (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => !x.InvokeRequired && x.Modal && x.Visible && answered.Add(x)).ToList())
                    dialog.BeginInvoke((Action)(() =>
                    {
                        questions.Add(dialog.Text);
                        dialog.DialogResult = DialogResult.No;
                    }));
            };
            Application.Idle += answer;
            bool started = DependencyInjectionController.Instance.GetInstance<VELVENEX.Editor.Word.IWordControllerSingleton>().CanMagicStart().Success;
            Application.Idle -= answer;

            Assert.False(started);
            Assert.Single(questions);
            Assert.True(File.Exists(Path.Combine(ConfigFileController.DefaultDirectory, "Legislator.logn")));
        }
    }
}
