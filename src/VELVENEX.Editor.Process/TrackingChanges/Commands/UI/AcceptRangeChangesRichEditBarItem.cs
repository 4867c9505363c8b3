/*
 * Accepts the tracked changes inside the editor's current selection when this toolbar button is
 * clicked. A click checks that the selection is non-empty and that the tracking-changes strategy
 * allows the configured user. It then walks the selection with a document iterator and a visitor
 * that gathers runs, and hands each consolidated run to AcceptOrRejectChange. IsBusy blocks
 * re-entry while a click runs, and the finally block hides the wait form on every exit.
 * AllChangesAccepted fires only when every run was handled without an exception.
 */
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor;
using Legislator.Editor.Services.Commands;
using Legislator.Editor.Services.Commands.UI;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using System;
using System.Linq;
using Solmeren.Zipx.Package.Properties.NotesElements;
using DevExpress.XtraRichEdit.API.Native.Implementation;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    public class AcceptRangeChangesRichEditBarItem : TrackingChangesRichEditBarItem
    {
        private const string caption = "Zaakceptuj zmiany w zaznaczeniu";

        /// <summary>
        /// Raised once per successful click, after all runs in the selection are processed; it is
        /// not raised when any step throws.
        /// </summary>
        public event EventHandler AllChangesAccepted;

        public AcceptRangeChangesRichEditBarItem() { }

        public AcceptRangeChangesRichEditBarItem(BarManager barManager)
            : base(barManager, caption)
        {
        }

        public AcceptRangeChangesRichEditBarItem(BarManager barManager, LegislatorRichEditBarController controller)
            : base(barManager, controller)
        {
        }

        protected override void Initialize()
        {
            LargeGlyph = Properties.Resources.AcceptRange32;
            Glyph = Properties.Resources.AcceptRange16;
        }

        protected override void OnContentPlaceChanged(object sender, EventArgs e)
        {
        }

        protected override void OnClick(BarItemLink link)
        {
            // Ignores clicks that arrive while a previous acceptance is still running, so two
            // passes never edit the same ranges at once.
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (Editor.Document.Selection.IsNotNull() && Editor.Document.Selection.Length > 0)
                {
                    // The base click handler runs before the permission check, so its effects
                    // happen even when the user is then refused.
                    base.OnClick(link);

                    var isProperUser = false;
                    // Only the AuthorAcceptAndRejectChanges strategy compares the configured tracking user with the
                    // document author; EverybodyAcceptAndRejectChanges lets anyone accept. Any other strategy value leaves
                    // isProperUser false and the click throws.
                    switch (Editor.ZipxConf.UnitTrackingChanges.Strategy)
                    {
                        case UnitTrackingChangesStrategy.AuthorAcceptAndRejectChanges:
                            isProperUser = Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(Editor.ZipxConf.UnitTrackingChanges.Author);
                            break;

                        case UnitTrackingChangesStrategy.EverybodyAcceptAndRejectChanges:
                            isProperUser = true;
                            break;
                    }
                    if (!isProperUser)
                    {
                        throw new Exception("Tylko autor dokumentu może akceptować zmiany!");
                    }
                    AcceptAllChanges(Editor.Document.Selection, Editor);
                    if (AllChangesAccepted.IsNotNull())
                        AllChangesAccepted(this, EventArgs.Empty);
                }
                else
                {
                    // A missing or zero-length selection is reported as having no changes to
                    // accept rather than being silently ignored.
                    throw new NoChangesToAcceptException();
                }
            }
            finally
            {
                // Hiding the wait form here covers every exit, including exceptions thrown before
                // AcceptAllChanges ever showed it.
                Editor.MessageBoxController.HideWaitForm();
                IsBusy = false;
            }
        }

        private void AcceptAllChanges(DocumentRange selectedRange, LegislatorEditor editor)
        {
            TrackingChangesDocumentVisitor visitor = new TrackingChangesDocumentVisitor()
            {
                ColoredTextOnly = true
            };
            using (DocumentIterator iterator = new DocumentIterator(selectedRange, true))
            {
                while (iterator.MoveNext())
                {
                    iterator.Current.Accept(visitor);
                }
            }
            // Runs are handled from the largest End down, so editing a later run cannot shift the
            // positions of runs still waiting. For example, with runs ending at 40 and 12, the run
            // ending at 40 goes first and the one ending at 12 keeps its stored position.
            var collection = visitor.GetConsolidatedRunList().OrderByDescending(x => x.End);
            // A selection with tracked formatting but no collected runs also throws; the wait form
            // appears only when there is work to do.
            if (collection.Count() > 0)
            {
                editor.MessageBoxController.ShowWaitForm("Akceptacja zmian...");
                foreach (TrackingChangesRun run in collection)
                {
                    // The range and paragraph are rebuilt from the stored position when the run is
                    // processed, after all later runs have already changed the document.
                    DocumentRange runRange = editor.Document.CreateRange(run.Position, run.Length);
                    Paragraph paragraph = editor.Document.Paragraphs.Get(editor.Document.CreatePosition(run.Position));
                    var changeInfo = new TrackingChangeInfo
                    {
                        Added = run.Underline,
                        Deleted = run.Strikeout,
                        ChangeNumber = run.ChangeNumber,
                        ParagraphIndex = paragraph.Index,
                        TextColor = run.ForeColor,
                        UnderlineColor = run.UnderlineColor,
                        Range = runRange,
                        Text = editor.Document.GetText(runRange),
                        IsInTable = runRange.IsInTable(editor.Document)
                    };

                    // A run flagged both Added and Deleted is passed on with accept set to false;
                    // every other combination, including neither flag, is accepted.
                    bool accept = !(changeInfo.Added && changeInfo.Deleted);
                    string changeMessage = accept ? "Zaakceptowano z uzyciem funkcji 'Zaakceptuj wszystkie zmiany'." : "Odrzucono z uzyciem funkcji 'Zaakceptuj wszystkie zmiany'.";
                    AcceptOrRejectChange(changeInfo, accept, changeMessage, editor, true);
                }
            }
            else
            {
                throw new NoChangesToAcceptException();
            }
        }
    }
}
