/*
 * Provides a toolbar button that accepts or rejects the tracked change at the caret in a rich-text
 * legal editor, where changes exist only as run formatting: colored underlined text is an
 * addition, struck-out text a deletion, and both together a double change. A click, or a
 * hover-popup hyperlink click, may first ask for a rejection reason. GetChangeInfo then finds the
 * group of matching runs around the caret, and AcceptOrRejectChange records a UnitTrackingChange
 * with the enclosing unit's RTF before and after, then reformats or deletes the text. If the
 * editor ends up blank, the attachment-level change is marked accepted and DeleteAttachment may be
 * raised. SetVisibilityAndEnable, run on caret moves, shows the button according to the configured
 * strategy and enables it only over colored text, while the IsBusy flag blocks reentrant clicks.
 */
namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI {
    using Solmeren.Common.Extensions;
    using Solmeren.WindowsForms.ControlLibrary;
    using Solmeren.Zipx.Package;
    using Solmeren.Zipx.Package.Properties;
    using Solmeren.Zipx.Package.Properties.NotesElements;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit.API.Native;
    using VELVENEX.Editor.Core.Forms;
    using Legislator.Editor.Services.Commands.UI;
    using Legislator.Editor.Services.Model;
    using Legislator.Editor.Services.Visitors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Obiekt kontrolki paska narzędzi obsługujący operacje na zmianach śledzonych tekstu sformatowanego typu Rich Edit.
    /// </summary>
    public class TrackingChangesRichEditBarItem : LegislatorBarButtonItem {
        /// <summary>
        /// Flaga określająca, czy obiekt jest zajęty.
        /// </summary>
        protected bool IsBusy = false;

        /// <summary>
        /// Zdarzenie zgłaszane w momencie sygnalizowania zamiaru usunięcia załącznika.
        /// </summary>
        public event EventHandler<UnitTrackingChange> DeleteAttachment;        

        /// <summary>
        /// Inicjuje nową instancję <see cref="TrackingChangesRichEditBarItem"/>.
        /// </summary>
        public TrackingChangesRichEditBarItem() : base() {
            // Every constructor ends with the virtual Initialize hook, which is empty here, so
            // subclasses can add setup; when it runs, derived constructor bodies have not executed
            // yet.
            Initialize();
        }

        /// <summary>
        /// Inicjuje nową instancję <see cref="TrackingChangesRichEditBarItem"/> dla obiektu przekazanego w <paramref name="barManager"/> oraz 
        /// z tytułem przekazanym w za pomocą parametru <paramref name="caption"/>.
        /// </summary>
        /// <param name="barManager">Obiekt organizujący pracę pasków narzędzi, przekazywany do bieżącej kontrolki.</param>
        /// <param name="caption">Tytuł kontrolki.</param>
        public TrackingChangesRichEditBarItem(BarManager barManager, string caption) : base(barManager, caption) {
            Initialize();
        }

        /// <summary>
        /// Inicjuje nową instancję <see cref="TrackingChangesRichEditBarItem"/> dla obiektu przekazanego w <paramref name="barManager"/> oraz obiektu kontrolki kontrolera paska przekazanej w <paramref name="controller"/>.
        /// </summary>
        /// <param name="barManager">Obiekt organizujący pracę pasków narzędzi, przekazywany do bieżącej kontrolki.</param>
        /// <param name="controller">Obiekt kontrolki kontrolera paska.</param>
        public TrackingChangesRichEditBarItem(BarManager barManager, LegislatorRichEditBarController controller) : base(barManager, string.Empty) {
            // The controller is assigned before Initialize so that an override of the hook can
            // already reach it.
            Controller = controller;
            Initialize();
        }

        /// <summary>
        /// Metoda inicjująca zachowanie po kliknięciu przycisku akceptacji lub odrzucenia w okienku dostępnym po najechaniu kursorem myszy na zmianę.
        /// </summary>
        /// <param name="accept">Wartość <c>false</c> sygnalizuje, że rodzaj akcji do wykonania to odrzucenie zmiany.</param>
        /// <param name="hyperLink">Obiekt <see cref="Hyperlink"/> określający hiperłącze, dla którego wykonywana jest akcja.</param>
        /// <returns>Wartość <c>true</c> w przypadku powodzenia, w przeciwnym razie <c>false</c>.</returns>
        public bool OnHyperLinkClick(bool accept, Hyperlink hyperLink) {
            // Passing the hyperlink makes GetChangeInfo use the hyperlink's range instead of the
            // run group found around the caret.
            return OnClick(accept, hyperLink);
        }

        /// <summary>
        /// Powoduje zgłoszenie zdarzenia <see cref="DeleteAttachment"/>.
        /// </summary>
        /// <param name="change">Obiekt <see cref="UnitTrackingChange"/> zawierający informację o załączniku.</param>
        protected void RaiseDeleteAttachment(UnitTrackingChange change) {
            // The check avoids invoking an event with no subscribers; the item itself is the
            // sender and the whole unit change is the argument.
            if (DeleteAttachment.IsNotNull()) {
                DeleteAttachment(this, change);
            }
        }

        /// <summary>
        /// Metoda inicjuje nową instancję wirtualnej kontrolki.
        /// </summary>
        protected virtual void Initialize() {
        }

        /// <summary>
        /// Metoda tworzy nową instancję obiektu <see cref="TrackingChangeInfo"/> zawierającego informację 
        /// o rodzaju oraz zakresie zmiany.
        /// </summary>
        /// <param name="hyperLink">Obiekt zawierający informacje o lokalizacji zmiany.</param>
        /// <returns>Obiekt <see cref="TrackingChangeInfo"/> zawierający informacje o zmianie.</returns>
        protected TrackingChangeInfo GetChangeInfo(Hyperlink hyperLink = null) {
            // The -1 sentinels for start and end survive only when no run contains the caret; then
            // item stays null, the method returns null, and CreateRange never receives them.
            TrackingChangesRun item = null;
            int start = -1;
            int end = -1;
            Paragraph paragraph = null;

            if (base.Editor.IsNotNull()) {
                // The caret offset is kept as an integer because the runs are matched against
                // plain Position and End numbers.
                int position = base.Editor.Document.CaretPosition.ToInt();
                paragraph = base.Editor.Document.Paragraphs.Get(base.Editor.Document.CaretPosition);

                // Only the caret's paragraph is visited, so a change group found here never
                // reaches past that paragraph.
                var visitor = new TrackingChangesDocumentVisitor();

                using (var iterator = new DocumentIterator(paragraph.Range, true)) {
                    while (iterator.MoveNext()) {
                        iterator.Current.Accept(visitor);
                    }
                }

                // Both bounds are inclusive, so a caret just after a run's last character
                // (position equal to End) still selects it; on a boundary between two runs, the
                // earlier run in the list wins.
                item = visitor.Runs.Where(x => position >= x.Position && position <= x.End).FirstOrDefault();

                if (item.IsNotNull()) {
                    int index = visitor.Runs.IndexOf(item);

                    // Walks backward from the matched run while Same reports the same change,
                    // leaving start at the earliest Position; e.g. runs A 10–14, B 14–20, C 20–25
                    // with the caret at 16 match B, and if A is Same as B but C is not, start
                    // becomes 10.
                    for (int i = index; i >= 0; i--) {
                        var change = visitor.Runs[i];

                        if (!change.Same(item)) {
                            break;
                        }

                        start = change.Position;
                    }

                    // Walks forward the same way, keeping the last End; in the example above, end
                    // becomes 20.
                    for (int i = index; i < visitor.Runs.Count; i++) {
                        var change = visitor.Runs[i];

                        if (!change.Same(item)) {
                            break;
                        }

                        end = change.End;
                    }
                }
            }

            if (item.IsNotNull()) {
                // The length is end minus start, so the example gives a range starting at 10 with
                // length 10.
                var range = base.Editor.Document.CreateRange(start, end - start);

                // A hyperlink replaces only the range; the added, deleted and color values below
                // still come from the run at the caret.
                if (hyperLink.IsNotNull()) {
                    range = hyperLink.Range;
                }

                // Added is true for an underlined run, or for a hyperlink click on a run that is
                // not struck out, while Deleted comes only from strikeout, so a double change sets
                // both; ParagraphIndex is later used to find the enclosing redactional unit.
                return new TrackingChangeInfo() { Added = item.Underline || (hyperLink.IsNotNull() && !item.Strikeout), Deleted = item.Strikeout, ChangeNumber = item.ChangeNumber, ParagraphIndex = paragraph.Index, TextColor = item.ForeColor, UnderlineColor = item.UnderlineColor, Range = range, Text = base.Editor.Document.GetText(range), IsInTable = range.IsInTable(base.Editor.Document) };
            }

            return null;
        }

        /// <summary>
        /// Metoda inicjująca zachowanie po kliknięciu kontrolki.
        /// </summary>
        /// <param name="accept">Flaga określająca sposób użycia komendy. Wartość <c>true</c> określa akceptację zmiany.</param>
        /// <param name="hyperLink">Obiekt <see cref="Hyperlink"/> określający hiperłącze, dla którego wykonywana jest akcja.</param>
        /// <returns>Wartość <c>true</c> w przypadku powodzenia, w przeciwnym razie <c>false</c>.</returns>
        protected bool OnClick(bool accept, Hyperlink hyperLink = null) {
            bool result = false;

            // Reentrancy guard: while a click is still being handled (modal dialog, DoEvents
            // during the XML refresh), a second click returns false at once.
            if (this.IsBusy) { return result; }

            try {
                this.IsBusy = true;

                string description = string.Empty;

                // Only a rejection asks for a reason in a modal editor; cancelling it returns
                // false, and the finally block still runs HideWaitForm and clears IsBusy.
                if (!accept) {
                    using (var form = new SimpleEditorForm(null) { Text = "Przyczyna odrzucenia:", TrackingChanges = false, ShowDescriptionPanel = false, ShowEditBars = false, Width = 800, Height = 600, StartPosition = System.Windows.Forms.FormStartPosition.CenterParent }) {
                        if (form.ShowDialog(this.MainForm()) == System.Windows.Forms.DialogResult.OK) {
                            description = form.EditorText;
                        }
                        else {
                            return false;
                        }
                    }
                }

                // The wait form is shown before processing and hidden in the finally block, even
                // if AcceptOrRejectChange throws.
                base.Editor.MessageBoxController.ShowWaitForm(accept ? "Akceptacja zmiany..." : "Odrzucenie zmiany...");

                // GetChangeInfo returns null when the caret is not on a change, and
                // AcceptOrRejectChange then does nothing because of its own null check.
                AcceptOrRejectChange(GetChangeInfo(hyperLink), accept, description);

                // An editor left with only whitespace after the change is treated as an attachment
                // whose tracked change is fully resolved.
                if (this.Editor.Text.Trim().IsNullOrEmpty()) {
                    var ar = base.GetAttachmentRelation(base.Editor);

                    if (ar.IsNotNull()) {
                        // Picks the first unit-level change whose unit is one of the three listed
                        // kinds and whose AttachmentId matches this attachment; entries with no
                        // unit are skipped.
                        var utc = this.Editor.ZipxConf.UnitTrackingChanges
                            .Where(x => {
                                if (x.Unit.IsNotNull()) {
                                    return (x.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Przypis || x.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Zalacznik || x.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.ZalacznikWyspa) && x.AttachmentId == ar.Id;
                                }

                                return false;
                            }).FirstOrDefault();

                        if (utc.IsNotNull()) {
                            // Every item of that change is marked Accepted with the current time
                            // and the configured user name, whatever the accept flag was; an
                            // existing status description is kept.
                            foreach (UnitTrackingChangeItem i in utc.Changes) {
                                i.StatusDate = DateTime.Now;
                                i.Status = UnitTrackingChangeStatus.Accepted;
                                i.StatusAuthor = base.Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true);

                                if (i.StatusDescription.IsNullOrEmpty()) {
                                    i.StatusDescription = i.Added ? "Zaakceptowanie dodanie załącznika" : "Zaakceptowanie usunięcie załącznika";
                                }

                                // The event is raised once per deleted item, so a change with
                                // several deleted items raises it several times with the same
                                // argument.
                                if (i.Deleted) {
                                    RaiseDeleteAttachment(utc);
                                }

                                if (!ar.AcceptedOrRejected) {
                                    ar.AcceptedOrRejected = true;
                                }
                            }
                        }
                    }
                }
            }
            finally {
                base.Editor.MessageBoxController.HideWaitForm();

                this.IsBusy = false;
            }

            return result;
        }

        /// <summary>
        /// Metoda inicjalizująca akcje związane z akceptacją lub odrzuceniem zmiany.
        /// </summary>
        /// <param name="changeInfo">Obiekt <see cref="TrackingChangeInfo"/> opisujący zmianę.</param>
        /// <param name="accept">Flaga określająca sposób użycia komendy. Wartość <c>true</c> określa akceptację zmiany.</param>
        /// <param name="description">Tekst opisu zmiany.</param>
        /// <param name="editor">Obiekt <see cref="Legislator.Editor.LegislatorEditor"/> edytora dokumentu właściwego.</param>
        /// <param name="refreshTree">Flaga określająca, czy należy zinicjować zachowanie obsługujące odświeżanie opisu dokumentu właściwego.</param>
        protected void AcceptOrRejectChange(TrackingChangeInfo changeInfo, bool accept = true, string description = "", Legislator.Editor.LegislatorEditor editor = null, bool refreshTree = true) {
            // With no editor given, the item's own editor is used, which lets callers apply a
            // change to another editor instance.
            if (editor.IsNull()) {
                editor = base.Editor;
            }

            // A null change info or range makes the whole method a no-op: no record is added and
            // the document is untouched.
            if (changeInfo.IsNotNull() && changeInfo.Range.IsNotNull()) {
                var zipxConfiguration = editor.ZipxConf;
                var ar = base.GetAttachmentRelation(editor);
                // The record takes the configuration's version name, is filled in below, and is
                // appended to the configuration only after the document has been edited.
                var utc = new UnitTrackingChange() { VersionName = zipxConfiguration.UnitTrackingChanges.VersionName };

                // The hosting form must implement IEditForm; otherwise an exception is thrown
                // before any edit or record is made.
                if (editor.FindForm() is Solmeren.Core.UI.Views.IEditForm form) {
                    if (refreshTree) {
                        // Regenerates the legal-act XML so that the unit lookup below sees current
                        // text; DoEvents lets pending UI messages run meanwhile, and the IsBusy
                        // check in OnClick rejects any click that arrives then.
                        form.XmlTabHelper.GetLegalActXml(false, false);

                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Finds the article or paragraph unit holding the change's paragraph, scoped
                    // to the attachment when there is one; a null result throws below.
                    var ui = form.GetArticleOrParagraphUnitRtfInfo(changeInfo.ParagraphIndex, ar?.Id, editor);

                    if (ui.IsNotNull()) {
                        // For the six unit kinds listed, the change range is widened to the unit's
                        // whole range, so the entire unit is accepted or rejected together.
                        if (ui.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Czesc || ui.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Dzial ||
                            ui.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Ksiega || ui.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Tytul ||
                            ui.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Artykul || ui.Unit.Unit == Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.Rozdzial) {
                            changeInfo.Range = editor.Document.CreateRange(ui.Range.Start, ui.Range.Lenght);
                        }

                        // The unit's RTF is captured before any edit; AfterRtfText is taken from
                        // the same lookup after the edit.
                        utc.BeforeRtfText = ui.RtfText;
                        utc.Unit = ui.Unit;
                        utc.ParagraphIndex = changeInfo.ParagraphIndex;
                        utc.AttachmentId = ar?.Id ?? string.Empty;

                        // With ColoredTextOnly set, the visitor collects the colored runs of the
                        // change range, which are then consolidated; each non-blank run becomes
                        // one change item.
                        var visitor = new TrackingChangesDocumentVisitor() { ColoredTextOnly = true };

                        using (var iterator = new DocumentIterator(changeInfo.Range, true)) {
                            while (iterator.MoveNext()) {
                                iterator.Current.Accept(visitor);
                            }
                        }

                        var runList = visitor.GetConsolidatedRunList();

                        if (runList.IsNotNull() && runList.Count > 0) {
                            foreach (var selectionChange in runList) {
                                if (!selectionChange.Text.IsNullOrWhiteSpace()) {
                                    // The author is found by matching the run's text color to a
                                    // user's change color; runs with no matching user produce no
                                    // item.
                                    var user = zipxConfiguration.UnitTrackingChanges.UsersChanges.Where(x => x.ChangeColor.CompareColors(selectionChange.ForeColor)).FirstOrDefault();

                                    if (!user.IsNull()) {
                                        var secondUserKey = string.Empty;

                                        // For a double change with a non-black underline, the user
                                        // matched by underline color becomes the item's author,
                                        // and the user matched by text color is kept as
                                        // RemoveChangeUser.
                                        if (selectionChange.Underline && selectionChange.Strikeout && !selectionChange.UnderlineColor.CompareColors(System.Drawing.Color.Black)) {
                                            var underlineUser = zipxConfiguration.UnitTrackingChanges.UsersChanges.Where(x => x.ChangeColor.CompareColors(selectionChange.UnderlineColor)).FirstOrDefault();

                                            if (underlineUser.IsNotNull()) {
                                                secondUserKey = user.Key;

                                                user = underlineUser;
                                            }
                                        }

                                        // Each user is added to the record only once per key and
                                        // change color.
                                        if (utc.Users.Where(x => x.Key == user.Key && x.ChangeColor.CompareColors(user.ChangeColor)).Count() == 0) {
                                            utc.Users.Add(user);
                                        }

                                        // Added and Deleted both require non-black text, so black
                                        // underlined or struck-out text counts as neither.
                                        UnitTrackingChangeItem item = new UnitTrackingChangeItem() {
                                            AuthorKey = user.Key,
                                            Added = selectionChange.Underline && !selectionChange.ForeColor.CompareColors(System.Drawing.Color.Black),
                                            Date = user.StartDate,
                                            Deleted = selectionChange.Strikeout && !selectionChange.ForeColor.CompareColors(System.Drawing.Color.Black),
                                            RemoveChangeUser = secondUserKey,
                                            RtfText = editor.Document.GetRtfText(editor.Document.CreateRange(selectionChange.Position, selectionChange.Length)),
                                            Text = selectionChange.Text,
                                            TextColor = selectionChange.ForeColor.ToHex(),
                                            UnderlineColor = selectionChange.UnderlineColor.ToHex(),
                                            IsInTable = changeInfo.IsInTable
                                        };

                                        // Runs lying wholly inside the change range get the
                                        // decision, status author, time and description; a run
                                        // reaching past either end, e.g. 8–12 against a range of
                                        // 10–20, gets status None.
                                        if (changeInfo.Range.Start.ToInt() == selectionChange.Position && changeInfo.Range.End.ToInt() == selectionChange.End ||
                                            (selectionChange.Position >= changeInfo.Range.Start.ToInt() && selectionChange.End <= changeInfo.Range.End.ToInt())) {
                                            item.Status = accept ? UnitTrackingChangeStatus.Accepted : UnitTrackingChangeStatus.Rejected;
                                            item.StatusAuthor = editor.UserName;
                                            item.StatusDate = DateTime.Now;
                                            item.StatusDescription = description;
                                        }
                                        else {
                                            item.Status = UnitTrackingChangeStatus.None;
                                        }

                                        utc.Changes.Add(item);
                                    }
                                }
                            }
                        }

                        try {
                            // Batches the edits between BeginUpdate and EndUpdate, with EndUpdate
                            // in a finally block so the editor is not left in update mode after an
                            // exception.
                            editor.BeginUpdate();

                            // For a double change, accepting deletes the text; rejecting copies
                            // the underline color into the text color and removes strikeout, so
                            // the text remains an addition by the underline-color author.
                            if (changeInfo.Added && changeInfo.Deleted) {
                                if (accept) {
                                    editor.Document.Delete(changeInfo.Range);
                                }
                                else {
                                    CharacterProperties cp = editor.Document.BeginUpdateCharacters(changeInfo.Range);
                                    cp.ForeColor = cp.UnderlineColor;
                                    cp.Strikeout = StrikeoutType.None;

                                    editor.Document.EndUpdateCharacters(cp);
                                }
                            }
                            else if ((accept && changeInfo.Added) || (!accept && changeInfo.Deleted)) {
                                // Accepting an addition or rejecting a deletion makes the text
                                // plain: black, with no underline color, underline or strikeout.
                                var cp = editor.Document.BeginUpdateCharacters(changeInfo.Range);
                                cp.ForeColor = System.Drawing.Color.Black;
                                cp.UnderlineColor = System.Drawing.Color.Empty;
                                cp.Underline = UnderlineType.None;
                                cp.Strikeout = StrikeoutType.None;

                                editor.Document.EndUpdateCharacters(cp);
                            }
                            else if ((!accept && changeInfo.Added) || (accept && changeInfo.Deleted)) {
                                // Rejecting an addition or accepting a deletion removes the text.
                                editor.Document.Delete(changeInfo.Range);
                            }
                        }
                        finally {
                            editor.EndUpdate();
                        }

                        // The unit is looked up again after the edit for AfterRtfText; if it is
                        // not found, that value stays unset.
                        var ui2 = form.GetArticleOrParagraphUnitRtfInfo(changeInfo.ParagraphIndex, ar?.Id, editor);

                        if (ui2.IsNotNull()) {
                            utc.AfterRtfText = ui2.RtfText;
                        }

                        // Moves the caret to the start of the processed range and scrolls it into
                        // view.
                        editor.Document.CaretPosition = changeInfo.Range.Start;

                        editor.ScrollToCaret(0.5f);
                    }
                    else {
                        throw new Exception("Nie uzyskano dostępu do treści jednostki redakcyjnej!");
                    }
                }
                else {
                    throw new Exception("Nie uzyskano dostępu do formularza edytora!");
                }

                // The record is appended and the editor marked modified only when both form and
                // unit lookups succeeded, since either failure throws above.
                editor.ZipxConf.UnitTrackingChanges.Add(utc);

                if (!editor.Modified) {
                    editor.Modified = true;
                }
            }
        }

        /// <summary>
        /// Metoda sprawdza, czy tekst przy kursorze zawiera podwójną zmianę śledzoną.
        /// </summary>
        /// <returns>Wartość <c>true</c>, jeśli tekst zawiera podwójną zmianę, w przeciwnym razie <c>false</c>.</returns>
        protected bool HasDoubleChange() {
            // Checks only when tracking is on and the button is shown, so a hidden button always
            // reports false.
            if (base.Editor.IsNotNull() && base.Editor.TrackingChanges && base.Editor.Document.IsNotNull() && this.Visibility == BarItemVisibility.Always) {
                DocumentRange r = null;

                // Examines the character before the caret, or the first character when the caret
                // is at 0; e.g. caret 5 gives a one-character range at 4.
                if (base.Editor.Document.CaretPosition.ToInt() > 0) {
                    r = base.Editor.Document.CreateRange(base.Editor.Document.CaretPosition.ToInt() - 1, 1);
                }
                else {
                    r = base.Editor.Document.CreateRange(base.Editor.Document.CaretPosition.ToInt(), 1);
                }

                var visitor = new TrackingChangesDocumentVisitor();

                using (var iterator = new DocumentIterator(r, true)) {
                    while (iterator.MoveNext()) {
                        iterator.Current.Accept(visitor);
                    }
                }

                // Only the first visited run counts: it must be underlined, struck out and colored
                // to be a double change.
                if (visitor.Runs.IsNotNull() && visitor.Runs.Count > 0 && visitor.Runs.First().Underline && visitor.Runs.First().Strikeout && visitor.Runs.First().IsColoredText) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Metoda inicjująca reakcję na zmianę pozycji kursora w dokumencie.
        /// </summary>
        /// <param name="sender">Obiekt zgłaszający zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        protected override void OnContentPlaceChanged(object sender, EventArgs e) {
            // Every caret move recomputes whether the button is shown and enabled.
            this.SetVisibilityAndEnable();
        }

        /// <summary>
        /// Metoda ustanawia widoczność i status włączenia/wyłączenia akcji w obiekcie kontrolki.
        /// </summary>
        public void SetVisibilityAndEnable() {
            // Every prerequisite must hold (editor, configs, tracking enabled, valid process key);
            // otherwise the button is hidden and disabled.
            if (Editor.IsNotNull() && Editor.ConfigFile.IsNotNull() && Editor.ZipxConf.IsNotNull() && Editor.ZipxConf.UnitTrackingChanges.IsNotNull() &&
                Editor.TrackingChanges && this.Editor.ConfigFile.ProcessKey.Valid()) {
                var visible = false;

                // Only the two strategies handled here can make the button visible; any other
                // strategy leaves it hidden.
                switch (this.Editor.ZipxConf.UnitTrackingChanges.Strategy) {
                    case UnitTrackingChangesStrategy.AuthorAcceptAndRejectChanges:
                        // Under the AuthorAcceptAndRejectChanges strategy only the document's author sees the button;
                        // other strategies leave it hidden.
                        visible = Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(Editor.ZipxConf.UnitTrackingChanges.Author);
                        break;
                    case UnitTrackingChangesStrategy.EverybodyAcceptAndRejectChanges:
                        visible = true;
                        break;
                }

                // Enabled starts equal to visible and, when visible, is narrowed further by the
                // colored-text check.
                var enabled = visible;

                BarItemVisibility visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;

                // Properties are assigned only when their value differs, so repeated caret moves
                // do not reassign the same state.
                if (this.Visibility != visibility) {
                    this.Visibility = visibility;
                }

                if (enabled) {
                    // The button is enabled only when the character before the caret lies in
                    // colored, i.e. tracked, text.
                    var enabledChanges = RangeColorDocumentVisitor.Singleton.IsInColoredText(this.GetCurrentRange(), Editor);

                    if (enabledChanges != this.Enabled) {
                        this.Enabled = enabledChanges;
                    }
                }
            }
            else {
                // Unlike the visible branch, this path always assigns Enabled, forcing it off.
                if (this.Visibility == BarItemVisibility.Always) {
                    this.Visibility = BarItemVisibility.Never;
                }

                this.Enabled = false;
            }
        }

        /// <summary>
        /// Metoda pobiera obiekt zbioru znaków edytora z bieżącej pozycji kursora.
        /// </summary>
        /// <returns>Obiekt zbioru znaków.</returns>
        private DocumentRange GetCurrentRange() {
            // Uses the character before the caret, clamped to 0 at the start; e.g. caret 7 gives a
            // one-character range at 6, and caret 0 a range at 0.
            int start = Editor.Document.CaretPosition.ToInt() - 1;

            if (start < 0) {
                start = 0;
            }

            return Editor.Document.CreateRange(start, 1);
        }
    }
}
