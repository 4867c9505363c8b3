/*
 * Sets up tracked changes in a rich-text editor hosted in a minimal IEditForm window, and drives
 * the accept and reject bar items over it. EditorWithChanges registers one author in a fresh
 * configuration and writes a sentence. It then marks an insertion and a deletion in that author's
 * color. The bar item finds the change at the caret, edits the document, and records the outcome
 * in the configuration's UnitTrackingChanges, which the tests read back. Every test restarts the
 * editor first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor.Services.Commands.UI;
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Process.TrackingChanges.Commands.UI;
using Xunit;

namespace VELVENEX.Tests
{
    /// <summary>
    /// Tracked changes of another author accepted and rejected (008) in an editor of the act, in the edit window the editor
    /// program hands to the processes (IEditForm: the unit of a paragraph and its RTF).
    /// </summary>
    public class TrackingChangesTests
    {
        /// <summary>
        /// Apart from the file name, the editor's configuration, fixed version flags and the
        /// paragraph-to-unit mapping, every member of this window does nothing or returns false or
        /// null.
        /// </summary>
        private sealed class EditWindow : Form, IEditForm
        {
            private readonly EditorControl editor;

            public EditWindow(EditorControl editor)
            {
                this.editor = editor;
                // The editor is placed in this form, so showing the form shows the editor.
                Controls.Add(editor);
            }

            /// <summary>
            /// Handlers given to these events are dropped, so no handler is ever called.
            /// </summary>
            public event EventHandler<EventArgs<XElement, bool>> XmlChanged { add { } remove { } }
            public event EventHandler<EventArgs<IZipxFileController>> ZipxLoaded { add { } remove { } }
            public string FileName => "uchwala.zipx";
            public IZipxConfiguration ZipxConf => editor.ZipxConf;
            public Solmeren.Common.LegalActXml.Enumerations.BooleanValues IsProcessVersion => Solmeren.Common.LegalActXml.Enumerations.BooleanValues.True;
            public Solmeren.Common.LegalActXml.Enumerations.BooleanValues IsPremiumVersion => Solmeren.Common.LegalActXml.Enumerations.BooleanValues.False;
            public Solmeren.Common.LegalActXml.Enumerations.BooleanValues IsFreeVersion => Solmeren.Common.LegalActXml.Enumerations.BooleanValues.False;
            /// <summary>
            /// Its XML helper likewise returns null XML and zero footnotes.
            /// </summary>
            public IXmlTabHelper XmlTabHelper { get; } = new XmlTab();
            public IExportFileHelper ExportFileHelper => null;

            /// <summary>Each paragraph is a paragraph unit (§) of the act.</summary>
            public UnitRtfInfo GetArticleOrParagraphUnitRtfInfo(int paragraphIndex, string attachmentId = null, Control control = null)
            {
                // The paragraph index picks the document paragraph whose start, length and RTF
                // describe the unit; the first test finds this Paragraf unit in the recorded
                // change.
                var range = editor.Document.Paragraphs[paragraphIndex].Range;
                return new UnitRtfInfo
                {
                    Unit = new UnitTrackingChangeRedactionalUnit { Unit = RedactionalUnit.Paragraf },
                    Range = new UnitRtfInfoRange { Start = range.Start.ToInt(), Lenght = range.Length },
                    RtfText = editor.Document.GetRtfText(range)
                };
            }

            public void SaveToZipx(Control e, IZipxFileController zipx = null) { }
            public void ShareInSollalor() { }
            public void ShareInJournal() { }
            public void VerifySignatures() { }
            public bool Sign(bool counterSign, bool initialsSign = false) => false;
            public void ShowSignatures() { }
            public void AppendDateAndNumber() { }
            public bool BlockDocument() => false;
            public void RemoveSignatures() { }
            public void CreateSignatureInfoPdf() { }
            public bool RemoveInitials(bool showExceptions = true, bool signAfterReload = false, bool counterSignAfterReload = false) => false;
            public void ApplyMarkChanges() { }
        }

        private sealed class XmlTab : IXmlTabHelper
        {
            public event EventHandler<EventArgs<XElement, bool>> XmlChanged { add { } remove { } }
            public void OnXmlChanged(XElement e, bool clearXml = false) { }
            public XElement GetLegalActXml(bool saveImages = false, bool saveToZipx = false) => null;
            public int AppendMarkFootnotes(XElement xml) => 0;
            public void AppendFootnotesContent(XElement xml, int startValue) { }
            public void ShowXML(bool asHtml = true, bool removeIds = true) { }
        }

        /// <summary>An editor of "Dotacja wynosi 100 zł." in which another author added "nie " and deleted "100".</summary>
        private static (EditorControl, TrackingChangesRichEditBarItem) EditorWithChanges()
        {
            // The author must be registered through BeginUserChanges before GetAuthorColor yields
            // a color for that key.
            var zipxConf = new ZipxConfigurationBase();
            zipxConf.UnitTrackingChanges.BeginUserChanges("Inny Autor", "Inny Autor", "Radca", "Biuro Prawne");
            var color = zipxConf.UnitTrackingChanges.GetAuthorColor("Inny Autor").Value;
            // In "Dotacja nie wynosi 100 zł.", "Dotacja " takes 8 characters, so "nie " starts at
            // 8 with length 4. Adding "nie " and "wynosi " (7) gives 19 for "100", with length 3.
            var editor = new EditorControl(zipxConf, InternalRelationType.Main) { Text = "Dotacja nie wynosi 100 zł." };
            // An underline in the author's color marks an addition, and a strikeout in that color
            // marks a deletion.
            Mark(editor, 8, 4, color, underline: true);
            Mark(editor, 19, 3, color, underline: false);
            // The window is shown so the editor sits on an open form.
            new EditWindow(editor).Show();
            var controller = new LegislatorRichEditBarController { RichEditControl = editor };
            // The returned item acts on this editor through the bar controller bound to it.
            return (editor, new TrackingChangesRichEditBarItem(null, controller));
        }

        private static void Mark(EditorControl editor, int start, int length, Color color, bool underline)
        {
            // Character properties are changed between BeginUpdateCharacters and
            // EndUpdateCharacters; the end call applies them.
            var properties = editor.Document.BeginUpdateCharacters(editor.Document.CreateRange(start, length));
            properties.ForeColor = color;
            if (underline)
                properties.Underline = UnderlineType.Single;
            else
                properties.Strikeout = StrikeoutType.Single;
            editor.Document.EndUpdateCharacters(properties);
        }

        [Fact]
        public void AnAcceptedAdditionStaysAsPlainTextAndIsRecordedAccepted()
        {
            TestFiles.StartEditor();
            var (editor, item) = EditorWithChanges();
            // A caret at 9 is inside "nie ", so the click acts on the addition.
            editor.Document.CaretPosition = editor.Document.CreatePosition(9);

            // The true argument chooses accepting.
            item.OnHyperLinkClick(true, null);

            // Accepting an addition keeps the text and removes its marking, leaving no underline
            // and black text.
            Assert.Equal("Dotacja nie wynosi 100 zł.", editor.Text);
            var added = editor.Document.BeginUpdateCharacters(editor.Document.CreateRange(8, 4));
            Assert.Equal(UnderlineType.None, added.Underline);
            Assert.Equal(Color.Black.ToArgb(), added.ForeColor.Value.ToArgb());
            editor.Document.EndUpdateCharacters(added);
            // There must be exactly one unit record holding one change: "nie " added by the
            // registered author and now accepted.
            var change = Assert.Single(editor.ZipxConf.UnitTrackingChanges);
            Assert.Equal(RedactionalUnit.Paragraf, change.Unit.Unit);
            var accepted = Assert.Single(change.Changes);
            Assert.True(accepted.Added && accepted.Text == "nie " && accepted.Status == UnitTrackingChangeStatus.Accepted);
            Assert.Equal("Inny Autor", accepted.AuthorKey);
        }

        [Fact]
        public void AnAcceptedDeletionOfAnAdditionWhoseAuthorIsUnknownRemovesTheTextAndIsRecordedForTheDeleter()
        {
            TestFiles.StartEditor();
            var (editor, _) = EditorWithChanges();
            // "nie " added by an author not among the document's users, then deleted by "Inny Autor"
            var properties = editor.Document.BeginUpdateCharacters(editor.Document.CreateRange(8, 4));
            properties.UnderlineColor = Color.Orange;
            properties.Strikeout = StrikeoutType.Single;
            editor.Document.EndUpdateCharacters(properties);
            // This item takes its choice from AcceptanceType instead of a boolean argument.
            var item = new TrackingChangesBarItem(null, new LegislatorRichEditBarController { RichEditControl = editor })
            {
                AcceptanceType = new Legislator.Configuration.Models.AcceptanceTypeData { Name = "Akceptuj", Kind = UnitTrackingChangeStatus.Accepted }
            };
            editor.Document.CaretPosition = editor.Document.CreatePosition(9);

            item.OnHyperLinkClick(null);

            // Accepting a deletion removes "nie " from the text.
            Assert.Equal("Dotacja wynosi 100 zł.", editor.Text);
            // The record is marked both Added and Deleted, and is credited to the registered
            // author who made the deletion.
            var accepted = editor.ZipxConf.UnitTrackingChanges.Single().Changes.Single(c => c.Added && c.Deleted);
            Assert.Equal(UnitTrackingChangeStatus.Accepted, accepted.Status);
            Assert.Equal("Inny Autor", accepted.AuthorKey);
        }

        [Fact]
        public void ARejectedDeletionKeepsTheTextWithTheReasonGiven()
        {
            TestFiles.StartEditor();
            var (editor, item) = EditorWithChanges();
            // A caret at 20 lies inside "100", the deletion.
            editor.Document.CaretPosition = editor.Document.CreatePosition(20);
            // The reason's dialog is answered by its own loop once it is shown and idle (Mono raises Application.Idle on
            // every thread; a timer started on a thread without a window ticks on the thread of the next window activated).
            EventHandler answer = null;
            // The handler variable starts as null so the lambda can refer to itself and
            // unsubscribe on the first idle event that finds the dialog visible.
            answer = (sender, e) =>
            {
                // Only a dialog of this thread is taken; until it is visible, the handler waits
                // for the next idle event.
                var reason = Application.OpenForms.OfType<VELVENEX.Editor.Core.Forms.SimpleEditorForm>().FirstOrDefault(f => !f.InvokeRequired);
                if (reason == null || !reason.Visible)
                    return;
                Application.Idle -= answer;
                // BeginInvoke runs the answer from the dialog's own loop: the reason is typed, and
                // the OK button in its flow panel is clicked.
                reason.BeginInvoke((Action)(() =>
                {
                    reason.EditorText = "Kwota wynika z budżetu.";
                    reason.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "OK").PerformClick();
                }));
            };
            Application.Idle += answer;

            // The false argument chooses rejecting, which asks for a reason in the dialog answered
            // above.
            item.OnHyperLinkClick(false, null);
            // The handler is unsubscribed again in case the dialog never became visible and the
            // handler is still attached.
            Application.Idle -= answer;

            // Rejecting a deletion keeps "100" and clears its strikeout, and the record is
            // Rejected with the typed reason as StatusDescription.
            Assert.Equal("Dotacja nie wynosi 100 zł.", editor.Text);
            var kept = editor.Document.BeginUpdateCharacters(editor.Document.CreateRange(19, 3));
            Assert.Equal(StrikeoutType.None, kept.Strikeout);
            editor.Document.EndUpdateCharacters(kept);
            var rejected = editor.ZipxConf.UnitTrackingChanges.Single().Changes.Single(c => c.Deleted);
            Assert.Equal(UnitTrackingChangeStatus.Rejected, rejected.Status);
            Assert.Equal("Kwota wynika z budżetu.", rejected.StatusDescription);
        }
    }
}
