/*
 * Exercises the editor's main window inside the test process. A test shows a MainForm, builds an
 * act of two paragraphs from XML, and opens editors on it or on its copies. One test marks another
 * author's changes and decides on them through the ribbon, then checks the text and the decisions
 * recorded per unit. Another clicks the spell-check button and reads the selection while its
 * dialog is open. A third saves and locks reviewers' annotated copies and merges their notes.
 * Modal forms are closed by WinForms timers, which tick inside those forms' modal loops.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.DependencyInjection;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.NotesElements;
using VELVENEX.Editor.Process.CommentsMerge.Controls;
using VELVENEX.Editor.Process.CommentsMerge.Services;
using VELVENEX.Editor.Process.TrackingChanges.Commands.UI;
using VELVENEX.UI.Forms;
using Xunit;

namespace VELVENEX.UI.Tests
{
    /// <summary>
    /// Reviewing in the editor's window: its ribbon's tracked changes (008, behind the process licence: the items are
    /// called as the licence would let them be clicked) and spell check (100), and the merge of the reviewers' copies of an
    /// act that the editor locked.
    /// </summary>
    [Collection("Editor")]
    public class EditorReviewTests : EditorTest
    {
        /// <summary>
        /// Set by ShowMainForm; null when a test never showed a form, hence the ?. in Dispose.
        /// </summary>
        private MainForm m_Form;

        private MainForm ShowMainForm()
        {
            m_Form = new MainForm();
            m_Form.Show();
            // Lets the newly shown form handle its pending messages before the test uses it.
            Application.DoEvents();
            return m_Form;
        }

        /// <summary>
        /// The form is disposed before the base class ends processes, restores the environment and
        /// deletes Root.
        /// </summary>
        public override void Dispose()
        {
            m_Form?.Dispose();
            base.Dispose();
        }

        /// <summary>An act of two paragraphs (§), the first with two points, in a package of the test's folder.</summary>
        private string CreateActOfTwoParagraphs()
        {
            // The act is written as XML in the schema's namespace and then turned into a package.
            // In the editor, paragraph 1 is § 1's text, 2 and 3 are its points and 4 is § 2.
            string xml = Path.Combine(Root, "uchwala.xml"), zipx = Path.Combine(Root, "uchwala.zipx");
            XNamespace ns = "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02";
            new XElement(ns + "akt",
                new XElement(ns + "metryka", new XAttribute("nazwa", "uchwala"), new XElement(ns + "tytul", "w sprawie dotacji")),
                new XElement(ns + "paragraf", new XAttribute("nr", "1"), "Dotacja nie wynosi:",
                    new XElement(ns + "punkt", new XAttribute("nr", "1"), "100 zł rocznie;"), new XElement(ns + "punkt", new XAttribute("nr", "2"), "50 zł miesięcznie.")),
                new XElement(ns + "paragraf", new XAttribute("nr", "2"), "Uchwała wchodzi w życie z dniem podjęcia.")).Save(xml);
            LegislatorApiController.Singleton.CreateDocumentBasedOnXmlFile(xml, zipx);
            return zipx;
        }

        /// <summary>
        /// Formats the first occurrence of text in the given paragraph as a tracked change in the
        /// author's colour: underlined for an addition, struck out for a deletion. The start is the
        /// paragraph's start plus IndexOf; "nie " in "Dotacja nie wynosi:" starts 8 characters in.
        /// </summary>
        private static void Mark(Document document, int paragraph, string text, Color color, bool added)
        {
            var range = document.Paragraphs[paragraph].Range;
            var properties = document.BeginUpdateCharacters(document.CreateRange(range.Start.ToInt() + document.GetText(range).IndexOf(text), text.Length));
            properties.ForeColor = color;
            if (added) properties.Underline = UnderlineType.Single; else properties.Strikeout = StrikeoutType.Single;
            document.EndUpdateCharacters(properties);
        }

        /// <summary>
        /// Finds the one accepting or rejecting sub-item, then its first item with the given
        /// acceptance type name. Single throws unless exactly one sub-item has that kind.
        /// </summary>
        private static TrackingChangesBarItem RibbonItem(EditorForm editor, UnitTrackingChangeStatus kind, string type) =>
            editor.Ribbon.Items.OfType<TrackingChangesBarSubItem>().Single(x => x.Kind == kind).ItemLinks.Select(x => x.Item).OfType<TrackingChangesBarItem>().First(x => x.AcceptanceTypeName == type);

        [Fact]
        public void AnotherAuthorsChangesAreAcceptedAndRejectedFromTheRibbonAndRecordedWithTheirUnits()
        {
            // The configuration as the editor reads it from its file, with the acceptance types it adds there.
            ConfigFileController.LoadConfigFile(ConfigFilePath);
            // The user's function and unit are set on the configuration that was just loaded,
            // before the form opens.
            ConfigFileController.ConfigFile.EditorSettings.UserFunction = "Radca prawny";
            ConfigFileController.ConfigFile.EditorSettings.UserOrganizationalUnit = "Biuro Prawne";
            string zipx = CreateActOfTwoParagraphs();
            var form = ShowMainForm();
            // Another author's copy in tracking mode: "nie " added in § 1, " rocznie" in its point 1, "z dniem podjęcia" deleted in § 2.
            var copy = form.OpenFile(zipx);
            var changes = copy.ZipxConf.UnitTrackingChanges;
            changes.TrackingChangesMode = true;
            changes.Strategy = UnitTrackingChangesStrategy.EverybodyAcceptAndRejectChanges;
            // Changes from here on are attributed to the other author, whose colour then marks
            // them.
            changes.BeginUserChanges("Inny Autor", "Inny Autor", "Skarbnik", "Wydział Finansów");
            var color = changes.GetAuthorColor("Inny Autor").Value;
            Mark(copy.Editor.Document, 1, "nie ", color, true);
            Mark(copy.Editor.Document, 2, " rocznie", color, true);
            Mark(copy.Editor.Document, 4, "z dniem podjęcia", color, false);
            // Saved and closed so that the next OpenFile reads the marked changes back from the
            // file.
            copy.Save(true, false);
            copy.Close();

            var editor = form.OpenFile(zipx);
            Assert.True(editor.Editor.TrackingChanges);
            var document = editor.Editor.Document;
            // Accepting with the caret on text nobody changed decides nothing.
            document.CaretPosition = document.CreatePosition(document.Paragraphs[1].Range.Start.ToInt() + 2);
            RibbonItem(editor, UnitTrackingChangeStatus.Accepted, "Akceptacja merytoryczna").OnHyperLinkClick(null);
            Assert.Empty(editor.ZipxConf.UnitTrackingChanges);
            // Offset 9 falls inside "nie ", which spans characters 8 to 11, so this accepts the
            // insertion.
            document.CaretPosition = document.CreatePosition(document.Paragraphs[1].Range.Start.ToInt() + 9);
            RibbonItem(editor, UnitTrackingChangeStatus.Accepted, "Akceptacja merytoryczna").OnHyperLinkClick(null);
            // "100 zł" is 6 characters, so " rocznie" spans 6 to 13 and offset 9 lies inside it.
            // Rejecting an insertion removes it.
            document.CaretPosition = document.CreatePosition(document.Paragraphs[2].Range.Start.ToInt() + 9);
            RibbonItem(editor, UnitTrackingChangeStatus.Rejected, "Autopoprawka").OnHyperLinkClick(null);
            // "z dniem podjęcia" starts 24 characters into § 2, so offset 27 lies inside it.
            // Rejecting a deletion keeps the text.
            document.CaretPosition = document.CreatePosition(document.Paragraphs[4].Range.Start.ToInt() + 27);
            RibbonItem(editor, UnitTrackingChangeStatus.Rejected, "Autopoprawka").OnHyperLinkClick(null);

            // Only the rejected insertion is gone; the accepted insertion and the rejected
            // deletion stay in the text.
            Assert.Equal(new[] { "Dotacja nie wynosi:", "100 zł;", "50 zł miesięcznie.", "Uchwała wchodzi w życie z dniem podjęcia." },
                document.Paragraphs.Skip(1).Select(x => document.GetText(x.Range).TrimEnd()));
            // The kept text must also lose its strike-out.
            var kept = document.BeginUpdateCharacters(document.Paragraphs[4].Range);
            Assert.Equal(StrikeoutType.None, kept.Strikeout);
            document.EndUpdateCharacters(kept);
            var decisions = editor.ZipxConf.UnitTrackingChanges.ToList();
            // There is one entry per click that hit a change, keyed to § 1, § 1 and § 2. The first
            // click, on unchanged text, left none.
            Assert.Equal(new[] { "1", "1", "2" }, decisions.Select(x => x.Unit.UnitNumber));
            Assert.All(decisions, x => Assert.Equal(Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Paragraf, x.Unit.Unit));
            // The § entry lists its point's pending change undecided.
            Assert.Equal(new[] { "nie ", " rocznie" }, decisions[0].Changes.Select(x => x.Text));
            var accepted = decisions[0].Changes[0];
            Assert.True(accepted.Added && accepted.Status == UnitTrackingChangeStatus.Accepted && accepted.AuthorKey == "Inny Autor");
            Assert.Equal(UnitTrackingChangeStatus.None, decisions[0].Changes[1].Status);
            // The point's entry is a § unit whose child unit is the point.
            Assert.Equal(Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Punkt, decisions[1].Unit.Child.Unit);
            var rejected = Assert.Single(decisions[1].Changes);
            Assert.True(rejected.Added && rejected.Text == " rocznie" && rejected.Status == UnitTrackingChangeStatus.Rejected);
            rejected = Assert.Single(decisions[2].Changes);
            Assert.True(rejected.Deleted && rejected.Status == UnitTrackingChangeStatus.Rejected);
        }

        [Fact]
        public void TheSpellCheckOnTheEditorsRibbonMarksAMisspeltWord()
        {
            var form = ShowMainForm();
            var editor = form.OpenFile(CreateActOfTwoParagraphs());
            var document = editor.Editor.Document;
            document.AppendText(" Rada gminy uchwalla statut.");
            var last = document.Paragraphs[document.Paragraphs.Count - 1].Range;
            // The caret is placed on the misspelt word before the check starts.
            document.CaretPosition = document.CreatePosition(last.Start.ToInt() + document.GetText(last).IndexOf("uchwalla"));
            string marked = null;
            // The check's dialog is modal, so the timer ticks inside its loop. Each tick records
            // the current selection and closes every visible modal form.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    marked = document.GetText(document.Selection);
                    dialog.Close();
                }
            };
            timer.Start();

            // PerformClick returns only after the timer has closed the dialog.
            Buttons(editor.Ribbon).Single(x => x.Text == "Pisownia").PerformClick();
            timer.Dispose();

            Assert.Equal("uchwalla", marked);
        }

        [Fact]
        public void FourReviewersCopiesOfOneActLockedInTheEditorMergeWithEachReviewersNotes()
        {
            string act = CreateActOfTwoParagraphs();
            string[] reviewers = { "Jan Skarbnik", "Ewa Radca", "Piotr Sekretarz", "Anna Burmistrz" };
            var form = ShowMainForm();
            var copies = reviewers.Select(reviewer =>
            {
                string copy = Path.Combine(Root, "uchwala - " + reviewer + ".zipx");
                File.Copy(act, copy);
                var editor = form.OpenFile(copy);
                // Each copy gets one note on § 2 holding one comment by its reviewer; the comment
                // body is Base64 of a short RTF text.
                var note = new UnitAnnotation { UnitId = "p2", UnitNumber = "2", UnitFullNumber = "§ 2", ParagraphIndex = 2, LastParagraphIndex = 2, Author = reviewer };
                note.Comments.Add(new UnitComment { Type = CommentType.Default, Author = reviewer, Date = DateTime.Now, Description = "Uwaga: " + reviewer, RtfText = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(@"{\rtf1\ansi Uwaga}")) });
                editor.ZipxConf.UnitAnnotations.Add(note);
                editor.Save(true, false);
                // Locking must succeed, because the list below is set to take only locked files.
                Assert.True(editor.BlockDocument());
                editor.Close();
                return copy;
            }).ToArray();
            var files = new FilesListControl { FilesMustBeLocked = true };
            var timer = new Timer { Interval = 100 };
            // Adding the files may raise modal forms; while Add runs, the timer closes each one.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
            timer.Start();
            files.Add(copies);
            timer.Dispose();

            string merged;
            // The service comes from the container, is disposed after the merge, and returns the
            // new package's path.
            using (var service = DependencyInjectionController.Instance.GetInstance<IMergeCommentsInNewZipxFileService>())
                merged = service.MergeCommentsInNewZipxFile(files.Files);

            // The copies still hold only their own note each, in reviewer order.
            Assert.Equal(reviewers, files.Files.Select(x => x.ZipxConf.UnitAnnotations.Single().Author));
            using (var zipx = ZipxFileController.Open(merged, forceExtractAll: true))
            {
                // The merged package holds a single note for § 2, with all four comments in
                // reviewer order.
                var note = Assert.Single(zipx.GetConfigFile<UnitAnnotations>());
                Assert.Equal(reviewers, note.Comments.Select(x => x.Author));
            }
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each Button before searching inside it.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Button button) yield return button;
                foreach (var inner in Buttons(child)) yield return inner;
            }
        }
    }
}
