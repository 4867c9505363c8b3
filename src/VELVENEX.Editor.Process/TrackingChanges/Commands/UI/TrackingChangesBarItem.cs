/*
 * A toolbar button that accepts or rejects the tracked change under the caret in a rich-text
 * editor, where insertions appear as coloured underlined runs and deletions as coloured struck-out
 * runs. Initialize sets the caption, glyphs and tooltip from the assigned AcceptanceType and wires
 * clicks to OnClick. OnClick may ask for a justification, then finds the contiguous run of the
 * same change through GetChangeInfo and passes it to AcceptOrRejectChange. That method logs a
 * UnitTrackingChange entry for the enclosing unit in the editor's ZipxConf and then edits the
 * document's text and formatting. If the editor is left empty, the attachment-level entries are
 * also stamped, and deletions are reported through DeleteAttachment or the parent menu.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.Editor.Process.Properties;
using Legislator.Configuration.Models;
using Legislator.Editor.Services.Commands.UI;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    /// <summary>
    /// One instance stands for one decision kind. The kind, caption and click behaviour all come
    /// from AcceptanceType, which must be set before Initialize runs or the item is clicked.
    /// </summary>
    public class TrackingChangesBarItem : LegislatorBarButtonItem
    {
        /// <summary>
        /// Raised by RaiseDeleteAttachment for an attachment entry that holds a deleted item; when
        /// nobody subscribes, the request goes to ParentMenu instead.
        /// </summary>
        public event EventHandler<UnitTrackingChange> DeleteAttachment;
        /// <summary>
        /// Fallback receiver for delete-attachment requests; it may stay null, and then a request
        /// with no subscriber is dropped.
        /// </summary>
        public TrackingChangesBarSubItem ParentMenu { get; set; }

        /// <summary>
        /// With no acceptance type assigned, the item behaves as None (no decision), and Initialize leaves
        /// caption and glyphs unchanged.
        /// </summary>
        public UnitTrackingChangeStatus Kind => AcceptanceType == null ? UnitTrackingChangeStatus.None : AcceptanceType.Kind;
        /// <summary>
        /// An empty string, not null, when no acceptance type is set.
        /// </summary>
        public string AcceptanceTypeName => AcceptanceType == null ? string.Empty : AcceptanceType.Name;
        /// <summary>
        /// Set for the whole of OnClick so that a second click is ignored while a dialog is open or
        /// DoEvents is pumping messages; the finally block resets it.
        /// </summary>
        protected bool IsBusy { get; set; } = false;

        /// <summary>
        /// OnClick throws when this is null. Its Kind decides whether a click accepts or rejects,
        /// and CauseRequired decides whether a justification dialog is shown first.
        /// </summary>
        public AcceptanceTypeData AcceptanceType { get; set; }

        public TrackingChangesBarItem() { }
        public TrackingChangesBarItem(DevExpress.XtraBars.BarManager barManager, string caption) : base(barManager, caption) { }
        /// <summary>
        /// The caption starts empty; Initialize later replaces it with the acceptance type's name
        /// for the Accepted and Rejected kinds.
        /// </summary>
        public TrackingChangesBarItem(BarManager barManager, LegislatorRichEditBarController controller) : base(barManager, string.Empty)
        {
            this.Controller = controller;
        }
        /// <summary>
        /// Call once, after AcceptanceType is set: each call subscribes another ItemClick handler,
        /// so repeated calls would run OnClick more than once per click.
        /// </summary>
        public void Initialize()
        {
            // At design time nothing is configured and no click handler is attached, so the
            // designer shows the item just as it was constructed.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                switch (this.Kind)
                {
                    case UnitTrackingChangeStatus.Accepted:
                        // Kind is Accepted only when AcceptanceType is set, so it is non-null in
                        // this branch and in the Rejected one.
                        this.Caption = this.AcceptanceType.Name;
                        if (AcceptanceType.Description.IsNotNullOrEmpty())
                        {
                            // A tooltip is built only for a non-empty description. Its title
                            // depends on HasDoubleChange, which reads the caret at the moment
                            // Initialize runs and is not evaluated again when the caret moves
                            // later.
                            this.SuperTip = new SuperToolTip();
                            this.SuperTip.Items.AddTitle(HasDoubleChange() ? "Zaakceptuj usunięcie" : "Zaakceptuj").Image = Resources.Accept16;
                            this.SuperTip.Items.AddSeparator();
                            this.SuperTip.Items.Add(AcceptanceType.Description).LeftIndent = 6;
                        }
                        this.LargeGlyph = Resources.Accept32;
                        this.Glyph = Resources.Accept16;
                        break;
                    case UnitTrackingChangeStatus.Rejected:
                        this.Caption = this.AcceptanceType.Name;
                        if (AcceptanceType.Description.IsNotNullOrEmpty())
                        {
                            this.SuperTip = new SuperToolTip();
                            this.SuperTip.Items.AddTitle(HasDoubleChange() ? "Odrzuć usunięcie" : "Odrzuć").Image = Resources.Reject16;
                            this.SuperTip.Items.AddSeparator();
                            this.SuperTip.Items.Add(AcceptanceType.Description).LeftIndent = 6;
                        }
                        this.LargeGlyph = Resources.Reject32;
                        this.Glyph = Resources.Reject16;
                        break;
                }
                this.ItemClick += (sender, e) => OnClick();
            }
        }
        /// <summary>
        /// Delivers to one receiver only: the item's own subscribers take precedence over
        /// ParentMenu, and with neither set the call does nothing.
        /// </summary>
        protected void RaiseDeleteAttachment(UnitTrackingChange change)
        {
            if (this.DeleteAttachment != null)
            {
                this.DeleteAttachment(this, change);
                return;
            }
            else if (this.ParentMenu != null)
            {
                this.ParentMenu.RaiseDeleteAttachment(change);
                return;
            }
        }
        /// <summary>
        /// Returns null when there is no editor, or when the caret is neither inside nor at the
        /// edge of a coloured run. Otherwise the range grows from the run at the caret over
        /// neighbours for which Same returns true, in both directions, stopping at the first that
        /// differs. Example: runs [10,15], [15,20] and [20,30], the first two the same change, with
        /// the caret at 15. The first run is picked, giving start 10 and end 20, a range of length
        /// 10.
        /// </summary>
        protected TrackingChangeInfo GetChangeInfo(Hyperlink hyperLink = null)
        {
            TrackingChangesRun selectedChange = null;
            int documentRangeStart = -1;
            int documentRangeEnd = -1;
            Paragraph paragraph = null;
            if (this.Editor != null)
            {
                int caretPosition = this.Editor.Document.CaretPosition.ToInt();
                paragraph = this.Editor.Document.Paragraphs.Get(this.Editor.Document.CaretPosition);
                // Only the paragraph holding the caret is visited, so a change that spans several
                // paragraphs is cut at the paragraph boundary.
                TrackingChangesDocumentVisitor visitor = new TrackingChangesDocumentVisitor();
                using (var iterator = new DevExpress.XtraRichEdit.API.Native.DocumentIterator(paragraph.Range, true))
                    while (iterator.MoveNext())
                        iterator.Current.Accept(visitor);
                // The caret may sit on either edge of a coloured (tracked) run, since both ends
                // count. With adjacent runs, the first one in document order wins.
                selectedChange = visitor.Runs.Where(x => x.IsColoredText && caretPosition >= x.Position && caretPosition <= x.End).FirstOrDefault();
                if (selectedChange != null)
                {
                    int selectedChangeIndex = visitor.Runs.IndexOf(selectedChange);
                    // The walk back starts at the selected run itself, so documentRangeStart is
                    // always set once a run was found; the forward walk does the same for
                    // documentRangeEnd.
                    for (int previousChangeIndex = selectedChangeIndex; previousChangeIndex >= 0; previousChangeIndex--)
                    {
                        var sameChange = visitor.Runs[previousChangeIndex];
                        if (!sameChange.Same(selectedChange)) break;
                        documentRangeStart = sameChange.Position;
                    }
                    for (int nextChangeIndex = selectedChangeIndex; nextChangeIndex < visitor.Runs.Count; nextChangeIndex++)
                    {
                        var sameChange = visitor.Runs[nextChangeIndex];
                        if (!sameChange.Same(selectedChange)) break;
                        documentRangeEnd = sameChange.End;
                    }
                }
            }
            if (selectedChange != null)
            {
                DocumentRange range = this.Editor.Document.CreateRange(documentRangeStart, documentRangeEnd - documentRangeStart);
                // A hyperlink click replaces the computed range with the hyperlink's whole range,
                // while the run flags below still come from the run at the caret.
                if (hyperLink != null) range = hyperLink.Range;
                // Added is true for underlined runs. With a hyperlink it is also true for any run
                // that is not struck out, so the hyperlink counts as an insertion unless it is
                // marked deleted. A run that is both underlined and struck out gives Added and
                // Deleted together, which AcceptOrRejectChange handles as a deleted insertion.
                return new TrackingChangeInfo()
                {
                    Added = selectedChange.Underline || ((hyperLink != null) && !selectedChange.Strikeout),
                    Deleted = selectedChange.Strikeout,
                    ChangeNumber = selectedChange.ChangeNumber,
                    ParagraphIndex = paragraph.Index,
                    TextColor = selectedChange.ForeColor,
                    UnderlineColor = selectedChange.UnderlineColor,
                    Range = range,
                    Text = this.Editor.Document.GetText(range)
                };
            }
            return null;
        }
        /// <summary>
        /// Reports whether the character just before the caret belongs to a coloured run that is
        /// both underlined and struck out. Returns false unless the editor exists, tracks changes,
        /// has a document and the item is always visible.
        /// </summary>
        protected bool HasDoubleChange()
        {
            if (this.Editor != null && this.Editor.TrackingChanges && this.Editor.Document != null && this.Visibility == BarItemVisibility.Always)
            {
                DocumentRange hasDoubleChangeRange = null;
                // Looking one character back lets a caret placed right after a change still find
                // it; at position 0 there is nothing before, so the first character is used.
                if (this.Editor.Document.CaretPosition.ToInt() > 0)
                    hasDoubleChangeRange = this.Editor.Document.CreateRange(this.Editor.Document.CaretPosition.ToInt() - 1, 1);
                else hasDoubleChangeRange = this.Editor.Document.CreateRange(this.Editor.Document.CaretPosition.ToInt(), 1);
                TrackingChangesDocumentVisitor hasDoubleChangeVisitor = new TrackingChangesDocumentVisitor();
                var hasDoubleChangeIterator = new DevExpress.XtraRichEdit.API.Native.DocumentIterator(hasDoubleChangeRange, true);
                while (hasDoubleChangeIterator.MoveNext())
                    hasDoubleChangeIterator.Current.Accept(hasDoubleChangeVisitor);
                if (hasDoubleChangeVisitor.Runs != null && hasDoubleChangeVisitor.Runs.Count > 0)
                {
                    // Only the first run in the one-character range is examined.
                    var hasDoubleChangeRun = hasDoubleChangeVisitor.Runs.First();
                    if (hasDoubleChangeRun.Underline && hasDoubleChangeRun.Strikeout && hasDoubleChangeRun.IsColoredText)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Entry point for hyperlink clicks: the decision then applies to the hyperlink's range
        /// instead of the computed run range.
        /// </summary>
        public bool OnHyperLinkClick(Hyperlink hyperLink)
        {
            return this.OnClick(hyperLink);
        }
        /// <summary>
        /// The steps run in a fixed order: guard, optional justification, wait form, document
        /// change, then attachment bookkeeping when the editor is left empty. The finally block
        /// hides the wait form and clears IsBusy on every exit, including a cancelled dialog and an
        /// exception.
        /// </summary>
        protected bool OnClick(Hyperlink hyperLink = null)
        {
            bool result = false;
            // This check comes before the busy guard, so a missing acceptance type throws even
            // while another click is in progress.
            if (this.AcceptanceType == null) throw new Exception("Nie ustawiono AcceptanceType!");
            if (IsBusy) return result;
            try
            {
                IsBusy = true;
                string description = string.Empty;
                // Cancelling the justification dialog ends the click without changing the
                // document; when CauseRequired is unset, the description stays empty.
                if (this.AcceptanceType.CauseRequired)
                {
                    using (var form = new SimpleEditorForm(null) { Text = "Uzasadnienie:", TrackingChanges = false, ShowDescriptionPanel = false, ShowEditBars = false, Width = 800, Height = 600, StartPosition = FormStartPosition.CenterParent })
                        if (form.ShowDialog(this.MainForm()) == DialogResult.OK) description = form.EditorText;
                        else return false;
                }
                // Only Accepted and Rejected show a wait form; any other kind goes straight on to
                // the change.
                switch (this.Kind)
                {

                    case UnitTrackingChangeStatus.Accepted:
                        this.Editor.MessageBoxController.ShowWaitForm("Akceptacja zmiany...");
                        break;
                    case UnitTrackingChangeStatus.Rejected:
                        this.Editor.MessageBoxController.ShowWaitForm("Odrzucenie zmiany...");
                        break;
                }
                // GetChangeInfo may return null, and then AcceptOrRejectChange does nothing while
                // the rest of this method still runs.
                this.AcceptOrRejectChange(GetChangeInfo(hyperLink), description);
                // Whitespace-only text counts as empty. Only then are the attachment-level entries
                // updated; otherwise the click ends here.
                if (string.IsNullOrEmpty(this.Editor.Text.Trim()))
                {
                    InternalRelation relation = this.GetAttachmentRelation(Editor);
                    if (relation != null)
                    {
                        // Only attachment-level units are matched: Zalacznik, ZalacznikBinarny
                        // and ZalacznikWyspa. They are matched by the attachment id of the
                        // relation this editor shows.
                        UnitTrackingChange unitTrackingAttachmentChanges = this.Editor.ZipxConf.UnitTrackingChanges.FirstOrDefault(x => x.Unit != null && (x.Unit.Unit == RedactionalUnit.Zalacznik || x.Unit.Unit == RedactionalUnit.ZalacznikBinarny || x.Unit.Unit == RedactionalUnit.ZalacznikWyspa) && x.AttachmentId == relation.Id);
                        if (unitTrackingAttachmentChanges != null)
                        {
                            // Each item of the matched entry is stamped with this acceptance
                            // type's name, the current time and the configured tracking-changes
                            // user name, and marked Accepted. An existing status description is
                            // kept.
                            foreach (var item in unitTrackingAttachmentChanges.Changes)
                            {
                                item.AcceptanceType = this.AcceptanceType.Name;
                                item.StatusDate = DateTime.Now;
                                item.Status = UnitTrackingChangeStatus.Accepted;
                                item.StatusAuthor = Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true);
                                if (item.StatusDescription.IsNullOrEmpty()) item.StatusDescription = item.Added ? "Zaakceptowanie dodanie załącznika" : "Zaakceptowanie usunięcie załącznika";
                                // RaiseDeleteAttachment fires once per deleted item, each time
                                // with the whole entry.
                                if (item.Deleted) this.RaiseDeleteAttachment(unitTrackingAttachmentChanges);
                                if (!relation.AcceptedOrRejected) relation.AcceptedOrRejected = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                this.Editor.MessageBoxController.HideWaitForm();
                IsBusy = false;
            }
            return result;
        }
        /// <summary>
        /// Logs one UnitTrackingChange for the unit holding changeInfo, then applies the decision
        /// to the document; the editor defaults to this item's own editor. Nothing happens for a
        /// null change or a null range. It throws when the editor's form is not an IEditForm or the
        /// unit cannot be found, and then no entry is added.
        /// </summary>
        protected void AcceptOrRejectChange(TrackingChangeInfo changeInfo, string description = "", Legislator.Editor.LegislatorEditor editor = null, bool refreshTree = true)
        {
            if (editor == null) editor = this.Editor;
            if (changeInfo != null && changeInfo.Range != null)
            {
                IZipxConfiguration zipxConf = editor.ZipxConf;
                InternalRelation relation = GetAttachmentRelation(editor);
                // The entry is tagged with the change log's current VersionName.
                UnitTrackingChange unitChange = new UnitTrackingChange() { VersionName = zipxConf.UnitTrackingChanges.VersionName };
                IEditForm xmlEditForm = editor.FindForm() as IEditForm;
                if (xmlEditForm != null)
                {
                    // With refreshTree set, the legal-act XML is regenerated and pending messages
                    // are processed before the unit is looked up by paragraph index.
                    if (refreshTree)
                    {
                        xmlEditForm.XmlTabHelper.GetLegalActXml(false, false);
                        Application.DoEvents();
                    }
                    // The unit is found by the caret paragraph's index and, inside an attachment,
                    // by the attachment id; the same lookup runs again after the edit to capture
                    // AfterRtfText.
                    var unitTreeItem = xmlEditForm.GetArticleOrParagraphUnitRtfInfo(changeInfo.ParagraphIndex, relation?.Id, editor);
                    if (unitTreeItem != null)
                    {
                        // For structural units the whole unit's text is scanned, not just the run
                        // at the caret: the entry then lists every change in the unit, and only the
                        // run at the caret is decided and changed.
                        var scannedRange = changeInfo.Range;
                        if (unitTreeItem.Unit.Unit == RedactionalUnit.Tytul || unitTreeItem.Unit.Unit == RedactionalUnit.Ksiega ||
                            unitTreeItem.Unit.Unit == RedactionalUnit.Czesc || unitTreeItem.Unit.Unit == RedactionalUnit.Rozdzial ||
                            unitTreeItem.Unit.Unit == RedactionalUnit.Artykul || unitTreeItem.Unit.Unit == RedactionalUnit.Paragraf)
                        {
                            scannedRange = editor.Document.CreateRange(unitTreeItem.Range.Start, unitTreeItem.Range.Lenght);
                        }
                        unitChange.BeforeRtfText = unitTreeItem.RtfText;
                        unitChange.Unit = unitTreeItem.Unit;
                        unitChange.ParagraphIndex = changeInfo.ParagraphIndex;
                        unitChange.AttachmentId = relation != null ? relation.Id : string.Empty;
                        TrackingChangesDocumentVisitor visitor = new TrackingChangesDocumentVisitor();
                        visitor.ColoredTextOnly = true;
                        using (var iterator = new DevExpress.XtraRichEdit.API.Native.DocumentIterator(scannedRange, true))
                            while (iterator.MoveNext())
                                iterator.Current.Accept(visitor);
                        var changes = visitor.GetConsolidatedRunList();
                        if (changes != null && changes.Count > 0)
                        {
                            foreach (var selectionChange in changes)
                            {
                                // Whitespace-only runs, and runs whose fore colour matches no
                                // user, are skipped and leave no item.
                                if (!selectionChange.Text.IsNullOrWhiteSpace())
                                {
                                    var change = zipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.ChangeColor.CompareColors(selectionChange.ForeColor)).FirstOrDefault();
                                    if (change != null)
                                    {
                                        string removeChangeUser = string.Empty;
                                        // For a deleted insertion, the fore colour belongs to the
                                        // user who deleted and the underline colour to the user
                                        // who inserted. The item is then credited to the inserter,
                                        // and the deleter's key is kept in RemoveChangeUser. A
                                        // black underline means there was no separate inserter; an
                                        // underline colour of no user leaves the item with the
                                        // deleter.
                                        if (selectionChange.Underline && selectionChange.Strikeout && !selectionChange.UnderlineColor.CompareColors(System.Drawing.Color.Black))
                                        {
                                            var underlineUser = zipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.ChangeColor.CompareColors(selectionChange.UnderlineColor)).FirstOrDefault();
                                            if (underlineUser != null)
                                            {
                                                removeChangeUser = change.Key;
                                                change = underlineUser;
                                            }
                                        }
                                        // A user is listed once per key and colour pair, however
                                        // many of their runs the unit holds.
                                        if (unitChange.Users.Where(x => x.Key == change.Key && x.ChangeColor.CompareColors(change.ChangeColor)).Count() == 0) unitChange.Users.Add(change);
                                        // Added and Deleted both require a non-black fore colour,
                                        // so black text that is underlined or struck out is
                                        // recorded as neither.
                                        UnitTrackingChangeItem changeItem = new UnitTrackingChangeItem()
                                        {
                                            AuthorKey = change.Key,
                                            Added = selectionChange.Underline && !selectionChange.ForeColor.CompareColors(Color.Black),
                                            Date = change.StartDate,
                                            Deleted = selectionChange.Strikeout && !selectionChange.ForeColor.CompareColors(Color.Black),
                                            RemoveChangeUser = removeChangeUser,
                                            RtfText = editor.Document.GetRtfText(editor.Document.CreateRange(selectionChange.Position, selectionChange.Length)),
                                            Text = selectionChange.Text,
                                            TextColor = selectionChange.ForeColor.ToHex(),
                                            UnderlineColor = selectionChange.UnderlineColor.ToHex()
                                        };
                                        // An item gets the decision only when its run lies inside
                                        // the decided range. Runs outside it in the same unit are
                                        // recorded as None (no decision), so the snapshot keeps them
                                        // undecided.
                                        if ((changeInfo.Range.Start.ToInt() == selectionChange.Position && changeInfo.Range.End.ToInt() == selectionChange.End)
                                            || (selectionChange.Position >= changeInfo.Range.Start.ToInt() && selectionChange.End <= changeInfo.Range.End.ToInt()))
                                        {
                                            // StatusAuthor here comes from editor.UserName, while
                                            // the attachment path in OnClick uses the
                                            // tracking-changes user name from the settings.
                                            changeItem.Status = AcceptanceType.Kind;
                                            changeItem.StatusAuthor = editor.UserName;
                                            changeItem.StatusDate = DateTime.Now;
                                            changeItem.StatusDescription = description;
                                            changeItem.AcceptanceType = AcceptanceType.Name;
                                        }
                                        else { changeItem.Status = UnitTrackingChangeStatus.None; }
                                        unitChange.Changes.Add(changeItem);
                                    }
                                }
                            }
                        }

                        // Kasowanie listy zmian w dokumencie
                        try
                        {
                            // The formatting edits and deletions form one batch, and the finally
                            // block closes the update even when an edit throws.
                            editor.BeginUpdate();
                            // A deleted insertion: accepting removes the text. Rejecting, for any
                            // kind other than Accepted, recolours it with its underline colour and
                            // drops the strikeout, leaving it as the inserter's insertion.
                            if (changeInfo.Added && changeInfo.Deleted)
                            {
                                if (Kind == UnitTrackingChangeStatus.Accepted) editor.Document.Delete(changeInfo.Range);
                                else
                                {
                                    var properties = editor.Document.BeginUpdateCharacters(changeInfo.Range);
                                    properties.ForeColor = properties.UnderlineColor;
                                    properties.Strikeout = StrikeoutType.None;
                                    editor.Document.EndUpdateCharacters(properties);
                                }
                            }
                            else
                            {
                                // Here too any kind other than Accepted, None included, takes the
                                // reject path. Accepting an insertion or rejecting a deletion
                                // keeps the text as plain black; accepting a deletion or rejecting
                                // an insertion removes it. A range that is neither added nor
                                // deleted is left as it is.
                                bool accepted = Kind == UnitTrackingChangeStatus.Accepted;
                                if (((accepted) && (changeInfo.Added)) || ((!accepted) && (changeInfo.Deleted)))
                                {
                                    var properties = editor.Document.BeginUpdateCharacters(changeInfo.Range);
                                    properties.ForeColor = Color.Black;
                                    properties.UnderlineColor = Color.Empty;
                                    properties.Underline = UnderlineType.None;
                                    properties.Strikeout = StrikeoutType.None;
                                    editor.Document.EndUpdateCharacters(properties);
                                }
                                else if (((accepted) && (changeInfo.Deleted)) ||
                                                 ((!accepted) && (changeInfo.Added)))
                                {
                                    editor.Document.Delete(changeInfo.Range);
                                }
                            }
                        }
                        finally
                        {
                            editor.EndUpdate();
                        }

                        // Read after the edit, so the entry holds the unit's text from both before
                        // and after the decision.
                        var unitTreeItemAfter = xmlEditForm.GetArticleOrParagraphUnitRtfInfo(changeInfo.ParagraphIndex, relation?.Id, editor);

                        if (unitTreeItemAfter != null) unitChange.AfterRtfText = unitTreeItemAfter.RtfText;

                        // The caret goes back to where the decided range started, and the view
                        // scrolls to it.
                        editor.Document.CaretPosition = changeInfo.Range.Start;
                        editor.ScrollToCaret(0.5f);
                    }
                    else
                    {
                        throw new Exception("Nie uzyskano dostępu do treści jednostki redakcyjnej!");
                    }
                }
                else
                {
                    throw new Exception("Nie uzyskano dostępu do formularza edytora!");
                }
                // The entry is appended even when the unit held no matching coloured runs; its
                // Changes list is then empty.
                editor.ZipxConf.UnitTrackingChanges.Add(unitChange);
                if (!editor.Modified) editor.Modified = true;
            }
        }

        /// <summary>
        /// Internal click path with no hyperlink; it returns whatever OnClick returns.
        /// </summary>
        internal bool DoClick()
        {
            return OnClick();
        }
    }
}
