/*
 * Toolbar command that accepts every tracked change in all rich-edit editors on the editor's
 * parent form, then marks attachment changes as accepted. A click first checks the configured
 * strategy, which may limit acceptance to the document author, then asks for confirmation and
 * shows a wait form. Each editor is processed through AcceptAllChanges. After that, attachment
 * units are stamped and their relations flagged. The command throws NoChangesToAcceptException
 * when nothing was found; otherwise it raises AllChangesAccepted. IsBusy blocks re-entry, and the
 * finally block always hides the wait form and clears IsBusy, even when an exception leaves the
 * method.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Process.TrackingChanges.Commands.Visitors;
using Legislator.Editor;
using Legislator.Editor.Services;
using Legislator.Editor.Services.Commands.UI;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    public class AcceptAllChangesRichEditBarItem : TrackingChangesRichEditBarItem
    {
        private const string caption = "Zaakceptuj wszystkie zmiany";

        public event EventHandler AllChangesAccepted;
        public event EventHandler<InternalRelation> HideTrackingChangesButtons;

        public AcceptAllChangesRichEditBarItem() : base() { }

        public AcceptAllChangesRichEditBarItem(BarManager barManager) : base(barManager, AcceptAllChangesRichEditBarItem.caption) { }

        public AcceptAllChangesRichEditBarItem(BarManager barManager, LegislatorRichEditBarController controller) : base(barManager, controller) { }

        protected override void Initialize()
        {
            LargeGlyph = Properties.Resources.AcceptAll32;
            Glyph = Properties.Resources.AcceptAll16;
        }

        protected override void OnClick(BarItemLink link)
        {
            // A click that arrives while a run is in progress is dropped, not queued.
            if (IsBusy) return;
            try
            {
                IsBusy = true;

                base.OnClick(link);
                var hasChange = false;

                // With the AuthorAcceptAndRejectChanges strategy only the recorded author may accept. Any other
                // strategy, None included, leaves hasChange false, so the command throws.
                switch (Editor.ZipxConf.UnitTrackingChanges.Strategy)
                {
                    case UnitTrackingChangesStrategy.AuthorAcceptAndRejectChanges:
                        hasChange = Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(Editor.ZipxConf.UnitTrackingChanges.Author);
                        break;
                    case UnitTrackingChangesStrategy.EverybodyAcceptAndRejectChanges:
                        hasChange = true;
                        break;
                }

                if (!hasChange)
                {
                    throw new Exception("Tylko autor dokumentu może akceptować zmiany!");
                }

                // Any answer but Yes ends the click without raising AllChangesAccepted.
                if (Editor.MessageBoxController.ShowQuestion("Czy na pewno zaakceptować wszystkie zmiany ?") == DialogResult.Yes)
                {
                    var form = GetParentForm(Editor);

                    // With no parent form, nothing is processed, yet AllChangesAccepted is still
                    // raised below.
                    if (form.IsNotNull())
                    {
                        Editor.MessageBoxController.ShowWaitForm("Akceptacja zmian...");

                        (form as IEditForm).XmlTabHelper.GetLegalActXml(false, false);

                        // Collects LegislatorEditor controls at any depth under the form, not only
                        // direct children.
                        var editors = GetControls<LegislatorEditor>(form);
                        var hasAnyChange = false;
                        //Przetwarzanie zmian 
                        foreach (var xeditor in editors)
                        {
                            // A second pass runs only when the first finished without
                            // NoChangesToAcceptException; that exception is ignored on the second
                            // pass, while any other exception ends the whole click.
                            bool applyAdditionalReject = true;

                            try
                            {
                                AcceptAllChanges(xeditor);

                                if (!hasAnyChange) hasAnyChange = true;
                            }
                            catch (NoChangesToAcceptException)
                            {
                                applyAdditionalReject = false;
                            }

                            try
                            {
                                if (applyAdditionalReject)
                                {
                                    AcceptAllChanges(xeditor);
                                }
                            }
                            catch (NoChangesToAcceptException)
                            {
                                //Ignorujemy
                            }
                        }

                        // Only the attachment units (Zalacznik, ZalacznikBinarny, ZalacznikWyspa)
                        // count as attachments here.
                        var attachments = Editor.ZipxConf.UnitTrackingChanges.Where(x => x.Unit.IsNotNull() && (x.Unit.Unit == RedactionalUnit.Zalacznik || x.Unit.Unit == RedactionalUnit.ZalacznikBinarny || x.Unit.Unit == RedactionalUnit.ZalacznikWyspa));

                        if (attachments.Count() > 0) //Przetwarzanie zmian w załącznikach
                        {
                            foreach (var attachment in attachments)
                            {
                                foreach (var change in attachment.Changes)
                                {
                                    // Looks up the relation by AttachmentId for each change; only
                                    // a relation not yet AcceptedOrRejected lets the change be
                                    // stamped. Because the relation is flagged after the first
                                    // stamped change, an attachment with two changes gets only its
                                    // first change stamped.
                                    var relation = Editor.ZipxConf.InternalRelations.Where(x => x.Id.Equals(attachment.AttachmentId)).FirstOrDefault();

                                    if (relation.IsNotNull() && !relation.AcceptedOrRejected)
                                    {
                                        change.StatusDate = DateTime.Now;
                                        change.Status = UnitTrackingChangeStatus.Accepted;
                                        change.StatusAuthor = Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true);

                                        if (String.IsNullOrEmpty(change.StatusDescription))
                                        {
                                            // A description set earlier is kept; otherwise the
                                            // text depends on Added, so a change with Added false
                                            // gets the deletion wording.
                                            change.StatusDescription = change.Added ? "Zaakceptowanie dodanie załącznika" : "Zaakceptowanie usunięcie załącznika";
                                        }

                                        if (change.Deleted)
                                        {
                                            RaiseDeleteAttachment(attachment);
                                        }

                                        if (!relation.AcceptedOrRejected)
                                        {
                                            relation.AcceptedOrRejected = true;
                                        }
                                    }

                                    // Binary-attachment relations raise HideTrackingChangesButtons
                                    // for every change, whether or not that change was stamped.
                                    if (relation.IsNotNull() && relation.RelationType == InternalRelationType.AttachmentBinary && HideTrackingChangesButtons.IsNotNull())
                                    {
                                        HideTrackingChangesButtons(this, relation);
                                    }
                                }
                            }

                            // Any attachment unit counts as a change, even when all its relations
                            // were already accepted or rejected.
                            if (!hasAnyChange) hasAnyChange = true;
                        }

                        if (!hasAnyChange)
                        {
                            // This propagates out of OnClick, so AllChangesAccepted is not raised.
                            throw new NoChangesToAcceptException();
                        }
                    }

                    if (AllChangesAccepted.IsNotNull())
                    {
                        AllChangesAccepted(this, EventArgs.Empty);
                    }
                }
            }
            finally
            {
                // Called on every exit, including cancelled runs where the wait form was never
                // shown.
                Editor.MessageBoxController.HideWaitForm();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Gathers colored-text runs with TrackingChangesDocumentVisitor, consolidates them, and
        /// handles them from the highest end position down, so edits near the end cannot shift the
        /// positions of ranges still waiting.
        /// </summary>
        private void AcceptAllChanges(LegislatorEditor editor)
        {
            var visitor = new TrackingChangesDocumentVisitor { ColoredTextOnly = true };
            using (var iterator = new DocumentIterator(editor.Document.Range, true))
            {
                while (iterator.MoveNext())
                {
                    iterator.Current.Accept(visitor);
                }
            }

            var index = 0;
            var changes = visitor.GetConsolidatedRunList(editor.Document).OrderByDescending(x => x.Range.End.ToInt()).ToList();
            var count = changes.Count;
            foreach (var change in changes)
            {
                // A run is rejected only when it is both added and deleted: Added and Deleted both
                // true gives rejection with a description, while Added alone gives acceptance with
                // an empty description.
                var isAccepted = !change.Added || !change.Deleted;  //Akceptuj tylko wtedy, gdy nie są jednocześnie dodane I usunięte
                var description = isAccepted ? String.Empty : "Zmiana odrzucona za pomocą opcji 'Zaakceptuj wszystkie zmiany'.";

                AcceptOrRejectChange(change, isAccepted, description, editor, false);
                // The index is shown before it is incremented, so three changes show 0, 1 and 2 of
                // 3.
                editor.MessageBoxController.ShowWaitForm($"Akceptacja zmiany {index} z {count}");
                index++;
            }
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first Form found, or null; the control passed
        /// in is never tested itself.
        /// </summary>
        private Form GetParentForm(Control control)
        {
            Form parent = null;

            if (control.Parent != null)
            {
                if (control.Parent is Form)
                {
                    return control.Parent as Form;
                }
                return GetParentForm(control.Parent);
            }

            return parent;
        }

        private IEnumerable<T> GetControls<T>(Control parent) where T : Control
        {
            var list = new List<T>();
            var childs = GetControls(parent);
            foreach (var child in childs)
            {
                if (child is T)
                {
                    list.Add(child as T);
                }
            }

            return list;
        }

        /// <summary>
        /// Depth-first: each child is yielded after all of its descendants.
        /// </summary>
        private IEnumerable<Control> GetControls(Control form)
        {
            foreach (var childControl in form.Controls)
            {
                foreach (var innerControl in GetControls(childControl as Control))
                {
                    yield return innerControl;
                }

                yield return childControl as Control;
            }
        }


    }
}
