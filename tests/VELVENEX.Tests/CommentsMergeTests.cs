/*
 * Builds frozen, commented copies of one resolution and drives the comment-merge services taken
 * from the dependency container. A helper writes each copy as a zipx with a two-paragraph edit
 * document, a frozen mark and one unit note that holds a single comment. The files list control
 * decides which copies are taken. Its entries and their configurations then go to the merge
 * service, which writes a new package, and to the Excel and Word table services. The constructor
 * restarts the editor for every test, because xUnit makes a new instance of the class for each
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DevExpress.XtraRichEdit;
using Legislator.DependencyInjection;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.NotesElements;
using VELVENEX.Editor.Process.CommentsMerge.Controls;
using VELVENEX.Editor.Process.CommentsMerge.Services;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// Star-shaped review (008): the comments of several copies of an act, each commented by another person, are merged into
    /// a new package and listed in the Excel and Word tables of changes; the services come from the container as the
    /// editor's registrars put them there.
    /// </summary>
    public class CommentsMergeTests
    {
        /// <summary>
        /// These are the edit document's two paragraphs; the note in CommentedCopy refers to the
        /// second one, at index 1.
        /// </summary>
        private static readonly string[] Paragraphs =
        {
            "§ 1. Określa się zasady udzielania dotacji celowych.",
            "§ 2. Uchwała wchodzi w życie po upływie 14 dni od dnia ogłoszenia."
        };

        public CommentsMergeTests()
        {
            TestFiles.StartEditor();
        }

        /// <summary>A copy of the act, frozen, whose unit note on § 2 holds one comment by the author.</summary>
        private static string CommentedCopy(string folder, string name, string author, CommentType type, string text)
        {
            // The package is created from the resolution XML and then reopened with
            // forceExtractAll, so that its edit document and configuration can be replaced.
            string path = Zipx.Create(Path.Combine(folder, name), XElement.Load(TestFiles.Data("uchwala.xml")));
            string content = Path.Combine(folder, name + ".dat");
            using (var editor = new RichEditControl())
            {
                // Joining with NewLine gives two paragraphs, so ParagraphIndex 1 in the note below
                // is § 2.
                editor.Text = string.Join(Environment.NewLine, Paragraphs);
                editor.SaveDocument(content, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            }
            using (var zipx = ZipxFileController.Open(path, forceExtractAll: true))
            {
                zipx.Save(ZipxFiles.MAIN_EDIT, content, true);
                var mark = zipx.GetMark();
                // The mark is frozen so the copy counts as locked; a list built with
                // FilesMustBeLocked takes only such copies, as the last test shows.
                mark.IsFrozen = true;
                zipx.SaveConfig(mark, true);
                var note = new UnitAnnotation { UnitId = "p2", UnitNumber = "2", UnitFullNumber = "§ 2", ParagraphIndex = 1, LastParagraphIndex = 1, Author = author };
                // Substring(5) drops the five characters "§ 2. ", so the paragraf element holds
                // "Uchwała wchodzi w życie ..." without the unit number.
                note.UnitXml = new Solmeren.Zipx.Package.Properties.UnitXml { Xml = XElement.Parse("<paragraf nr=\"2\">" + Paragraphs[1].Substring(5) + "</paragraf>") };
                note.Comments.Add(new UnitComment
                {
                    Type = type,
                    Author = author,
                    Date = new DateTime(2024, 3, 1),
                    Description = text,
                    RtfText = Convert.ToBase64String(Encoding.ASCII.GetBytes(@"{\rtf1\ansi " + string.Concat(text.Select(c => c < 128 ? c.ToString() : @"\u" + (int)c + "?")) + "}"))
                });
                // The note is stored as a one-element UnitAnnotations collection through
                // SaveConfig, in the same way as the mark.
                var notes = new UnitAnnotations { note };
                zipx.SaveConfig(notes, true);
            }
            return path;
        }

        [Fact]
        public void CommentsOfTwoCopiesAreMergedIntoANewPackageAndTabulated()
        {
            string folder = TestFiles.NewFolder();
            // Both copies are frozen by CommentedCopy, so the locked-only list takes both.
            var files = new FilesListControl { FilesMustBeLocked = true };
            files.Add(new[]
            {
                CommentedCopy(folder, "kopia-skarbnika.zipx", "Jan Skarbnik", CommentType.NewContentProposion, "Proponuję 30 dni."),
                CommentedCopy(folder, "kopia-radcy.zipx", "Ewa Radca", CommentType.Default, "Termin zgodny z ustawą.")
            });

            string merged;
            using (var service = DependencyInjectionController.Instance.GetInstance<IMergeCommentsInNewZipxFileService>())
                merged = service.MergeCommentsInNewZipxFile(files.Files);

            // The merged package is a new file whose name begins with "Scalony - ".
            Assert.StartsWith("Scalony - ", Path.GetFileName(merged));
            using (var zipx = ZipxFileController.Open(merged, forceExtractAll: true))
            {
                // The two copies' notes on the same unit become a single note, and its comments
                // keep the order of the files list.
                var note = Assert.Single(zipx.GetConfigFile<UnitAnnotations>());
                Assert.Equal(new[] { "Jan Skarbnik", "Ewa Radca" }, note.Comments.Select(c => c.Author));
                using (var editor = new RichEditControl())
                {
                    editor.LoadDocument(zipx.GetFileData(ZipxFiles.MAIN_EDIT));
                    // Each copy's comment also becomes a comment in the merged edit document,
                    // giving two in all.
                    Assert.Equal(2, editor.Document.Comments.Count);
                }
            }

            using (var zipx = ZipxFileController.Open(files.Files[0].FilePath))
            using (var spreadsheet = DependencyInjectionController.Instance.GetInstance<ICreateSpreadsheetCommentsTableService>())
            using (var word = DependencyInjectionController.Instance.GetInstance<ICreateWordCommentsTableService>())
            {
                // Row 1 of the sheet must carry the unit text in column 0, the first copy's
                // comment with its "Autor:" line in column 1, and the second copy's comment in
                // column 4.
                var cells = new Aspose.Cells.Workbook(spreadsheet.CreateSpreadsheetCommentsTable(files.Files, zipx, files.Files[0].ZipxConf)).Worksheets[0].Cells;
                Assert.Contains("Uchwała wchodzi w życie", cells[1, 0].StringValue);
                Assert.Contains("Proponuję 30 dni.", cells[1, 1].StringValue);
                Assert.Contains("Autor: Jan Skarbnik", cells[1, 1].StringValue);
                Assert.Contains("Termin zgodny z ustawą.", cells[1, 4].StringValue);

                // The Word table gets the files list and the first copy's configuration, but no
                // open package.
                string table = new Aspose.Words.Document(word.CreateWordCommentsTable(files.Files, files.Files[0].ZipxConf)).GetText();
                Assert.Contains("Proponuję 30 dni.", table);
                Assert.Contains("Ewa Radca", table);
            }
        }

        [Fact]
        public void ACopySavedUnderThePackageNameIsMergedToo()
        {
            string folder = TestFiles.NewFolder();
            string copy = CommentedCopy(folder, "kopia.zipx", "Jan Skarbnik", CommentType.Default, "Uwaga.");
            string name;
            using (var zipx = ZipxFileController.Open(copy))
                name = zipx.GetMark().GetPredefinedZipxFileName(true);
            File.Move(copy, Path.Combine(folder, name));
            var files = new FilesListControl { FilesMustBeLocked = true };
            files.Add(new[] { Path.Combine(folder, name), CommentedCopy(folder, "kopia-radcy.zipx", "Ewa Radca", CommentType.Default, "Zgoda.") });

            string merged;
            using (var service = DependencyInjectionController.Instance.GetInstance<IMergeCommentsInNewZipxFileService>())
                merged = service.MergeCommentsInNewZipxFile(files.Files);

            // The merged file sits in the same folder and is named "Scalony - " followed by the
            // copy's own name.
            Assert.Equal(Path.Combine(folder, "Scalony - " + name), merged);
            using (var zipx = ZipxFileController.Open(merged, forceExtractAll: true))
                Assert.Equal(new[] { "Jan Skarbnik", "Ewa Radca" }, Assert.Single(zipx.GetConfigFile<UnitAnnotations>()).Comments.Select(c => c.Author));
        }

        [Fact]
        public void OnlyLockedCopiesAreTakenForTheMergeOfLockedDocuments()
        {
            string folder = TestFiles.NewFolder();
            string locked = CommentedCopy(folder, "zablokowana.zipx", "Jan Skarbnik", CommentType.Default, "Uwaga.");
            // This copy is created but never frozen, so it is not locked.
            string open = Zipx.Create(Path.Combine(folder, "otwarta.zipx"), XElement.Load(TestFiles.Data("uchwala.xml")));
            var files = new FilesListControl { FilesMustBeLocked = true };
            var dialogs = new System.Collections.Generic.List<string>();
            // Each dialog is closed by its own loop once it is shown and idle (Mono raises Application.Idle on every thread).
            var closed = new System.Collections.Generic.HashSet<System.Windows.Forms.Form>();
            EventHandler answer = (sender, e) =>
            {
                // Only modal, visible forms of this thread are taken; the InvokeRequired check
                // filters out forms owned by other threads.
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => !f.InvokeRequired && f.Modal && f.Visible && closed.Add(f)).ToList())
                {
                    dialogs.Add(form.Text);
                    // BeginInvoke makes the close run from the dialog's own message loop after
                    // this handler returns.
                    form.BeginInvoke((Action)form.Close);
                }
            };
            System.Windows.Forms.Application.Idle += answer;
            // The list is given the locked copy, the open copy and the locked copy again. Only the
            // first entry is kept, and exactly one dialog, titled "Scalanie dokumentów", is
            // recorded for the two files turned away.
            files.Add(new[] { locked, open, locked });
            // The handler is unsubscribed as soon as Add returns, so later idle events are not
            // answered.
            System.Windows.Forms.Application.Idle -= answer;

            Assert.Equal(new[] { "zablokowana.zipx" }, files.Files.Select(f => f.FileName));
            Assert.Equal(new[] { "Scalanie dokumentów" }, dialogs);
            // Removing by file name empties the list.
            files.Remove("zablokowana.zipx");
            Assert.Empty(files.Files);
        }
    }
}
