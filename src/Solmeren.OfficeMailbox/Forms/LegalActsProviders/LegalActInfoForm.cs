/*
 * A dialog for editing a NonLapxLegalActInfo; its controls are built in code. User actions become
 * events for the LegalActInfoFormPresenter created in the constructor. On load it raises
 * LoadDictionaries before SetValues, so the type and issuing-body lists are filled before Type and
 * LegislativeBody are set; a value missing from those lists would leave the combo empty. The file
 * list shows the main file by name and each attachment numbered with its title. Adding, removing,
 * editing and reordering files only raise events; the list changes only when Files is set. OK
 * needs at least one file, raises Submit, then closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Enumerations;
using DevExpress.XtraEditors;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Forms.Presentation.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    /// <summary>
    /// The data of an act that is not a zipx package: its type, issuing body, date, number and title, its main
    /// file and attachments (dragged to reorder, a double click edits an attachment's title). OK hands them to
    /// the act.
    /// </summary>
    public class LegalActInfoForm : XtraForm, ILegalActInfoFormView
    {
        private readonly ComboBoxEdit cmbType = new ComboBoxEdit { Name = "cmbType", Location = new Point(130, 12), Size = new Size(420, 20) };
        private readonly ComboBoxEdit cmbLegislativeBody = new ComboBoxEdit { Name = "cmbLegislativeBody", Location = new Point(130, 40), Size = new Size(420, 20) };
        private readonly DateEdit dateEdit = new DateEdit { Name = "dateEdit", Location = new Point(130, 68), Size = new Size(150, 20) };
        private readonly TextEdit txtNumber = new TextEdit { Name = "txtNumber", Location = new Point(130, 96), Size = new Size(150, 20) };
        private readonly MemoEdit txtTitle = new MemoEdit { Name = "txtTitle", Location = new Point(130, 124), Size = new Size(420, 50) };
        /// <summary>
        /// MultiExtended lets several files be removed in one go. AllowDrop is needed so the
        /// reorder drag can land on the list itself.
        /// </summary>
        private readonly ListBox lstFiles = new ListBox { Name = "lstFiles", Location = new Point(12, 206), Size = new Size(538, 130), SelectionMode = SelectionMode.MultiExtended, FormattingEnabled = true, AllowDrop = true };
        private readonly SimpleButton btnAddMainFile = new SimpleButton { Name = "btnAddMainFile", Text = "Dodaj plik aktu", Location = new Point(12, 342), Size = new Size(120, 23) };
        private readonly SimpleButton btnAddAttachment = new SimpleButton { Name = "btnAddAttachment", Text = "Dodaj załączniki", Location = new Point(138, 342), Size = new Size(120, 23) };
        private readonly SimpleButton btnRemoveFile = new SimpleButton { Name = "btnRemoveFile", Text = "Usuń", Location = new Point(264, 342), Size = new Size(90, 23) };
        private readonly SimpleButton btnSubmit = new SimpleButton { Name = "btnSubmit", Text = "OK", Location = new Point(394, 380), Size = new Size(75, 23) };
        /// <summary>
        /// Clicking closes the dialog with DialogResult.Cancel, as does Esc through CancelButton.
        /// </summary>
        private readonly SimpleButton btnCancel = new SimpleButton { Name = "btnCancel", Text = "Anuluj", Location = new Point(475, 380), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };

        private readonly LegalActInfoFormPresenter presenter;
        /// <summary>
        /// -1 means no drag source. It is set on mouse down and reset after each drop.
        /// </summary>
        private int dragIndex = -1;

        public LegalActInfoForm(IOfficeMailboxController controller, NonLapxLegalActInfo legalAct, LegalActsProviderTypes type)
        {
            // The provider type changes only the caption.
            Text = type == LegalActsProviderTypes.Withdraw ? "Akt prawny do wycofania" : "Dane aktu prawnego";
            ClientSize = new Size(562, 415);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnCancel;
            // Type can only be picked from the list. cmbLegislativeBody still accepts typed text,
            // which the LegislativeBody getter then reads as null.
            cmbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            var labels = new[] { "Rodzaj aktu", "Organ wydający", "Data", "Numer", "Tytuł", "Pliki aktu (pierwszy to plik główny)" };
            // Labels and tops are paired by index, and the loop runs over labels, so tops needs at
            // least as many entries.
            var tops = new[] { 15, 43, 71, 99, 127, 188 };
            for (int i = 0; i < labels.Length; i++)
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, tops[i]), AutoSize = true });
            Controls.AddRange(new Control[] { cmbType, cmbLegislativeBody, dateEdit, txtNumber, txtTitle, lstFiles, btnAddMainFile, btnAddAttachment, btnRemoveFile, btnSubmit, btnCancel });

            // AttachmentNr 0 marks the main file, which is shown by file name alone. An attachment
            // with AttachmentNr 2, title "Mapa" and file "m.pdf" is shown as "2. Mapa (m.pdf)".
            lstFiles.Format += (s, e) => { var file = (ILegalActFileInfo)e.ListItem; e.Value = file.AttachmentNr == 0 ? file.FileName : file.AttachmentNr + ". " + file.AttachmentTitle + " (" + file.FileName + ")"; };
            // The sender passed with UpdateFile is the selected file, not the form.
            lstFiles.DoubleClick += (s, e) => { if (lstFiles.SelectedItem != null) UpdateFile?.Invoke(lstFiles.SelectedItem, EventArgs.Empty); };
            // IndexFromPoint gives -1 on empty space below the items, so no drag starts from
            // there.
            lstFiles.MouseDown += (s, e) => dragIndex = lstFiles.IndexFromPoint(e.Location);
            // DoDragDrop runs until the drop ends, so lstFiles_DragDrop has run before this
            // handler returns.
            lstFiles.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left && dragIndex >= 0 && e.Clicks == 0) lstFiles.DoDragDrop(lstFiles.Items[dragIndex], DragDropEffects.Move); };
            // Any drag over the list is accepted as a move. The drop handler acts only when
            // dragIndex marks an item of this list.
            lstFiles.DragOver += (s, e) => e.Effect = DragDropEffects.Move;
            lstFiles.DragDrop += lstFiles_DragDrop;
            btnAddMainFile.Click += (s, e) => AddFile?.Invoke(this, EventArgs.Empty);
            // Both buttons raise the same AddFile event with no hint of which was pressed, so the
            // choice between main file and attachments is left to the event's handler.
            btnAddAttachment.Click += (s, e) => AddFile?.Invoke(this, EventArgs.Empty);
            // The selected files are passed as a new list in list order. With no selection, an
            // empty list is still raised.
            btnRemoveFile.Click += (s, e) => RemoveFile?.Invoke(this, new EventArgs<List<ILegalActFileInfo>>(lstFiles.SelectedItems.Cast<ILegalActFileInfo>().ToList()));
            btnSubmit.Click += btnSubmit_Click;
            btnCancel.Click += (s, e) => Cancel?.Invoke(this, EventArgs.Empty);

            // Built last, so every control exists and is wired before the presenter is given the
            // view.
            presenter = new LegalActInfoFormPresenter(this, controller, legalAct);
        }

        public event EventHandler<EventArgs> Submit;
        public event EventHandler<EventArgs> Cancel;
        public event EventHandler<EventArgs> LoadDictionaries;
        public event EventHandler<EventArgs> SetValues;
        public event EventHandler<EventArgs> AddFile;
        public event EventHandler<EventArgs<ILegalActFileInfo, ILegalActFileInfo>> SortItems;
        public event EventHandler<EventArgs> UpdateFile;
        public event EventHandler<EventArgs<List<ILegalActFileInfo>>> RemoveFile;

        public bool CanAddMainFile { set { btnAddMainFile.Enabled = value; } }

        public bool CanAddAttachmentFile { set { btnAddAttachment.Enabled = value; } }

        public string Title { get => txtTitle.Text; set => txtTitle.Text = value; }

        public string Number { get => txtNumber.Text; set => txtNumber.Text = value; }

        public DateTime Date { get => dateEdit.DateTime; set => dateEdit.DateTime = value; }

        public LegislativeBody LegislativeBody { get => cmbLegislativeBody.EditValue as LegislativeBody; set => cmbLegislativeBody.EditValue = value; }

        public LegalActType? Type
        {
            get => (cmbType.EditValue as LegalActTypeItem)?.LegalActType;
            // A type not among the items, including any type set before Types is filled, leaves
            // nothing selected.
            set => cmbType.EditValue = cmbType.Properties.Items.Cast<LegalActTypeItem>().FirstOrDefault(i => i.LegalActType == value);
        }

        public IEnumerable<LegalActType> Types
        {
            set
            {
                // Unlike LegislativeBodies, a null value is not guarded here, so the value must
                // not be null.
                cmbType.Properties.Items.Clear();
                foreach (LegalActType type in value)
                    cmbType.Properties.Items.Add(new LegalActTypeItem { LegalActType = type });
            }
        }

        public IEnumerable<LegislativeBody> LegislativeBodies
        {
            set
            {
                cmbLegislativeBody.Properties.Items.Clear();
                // Null is treated as no issuing bodies.
                foreach (LegislativeBody body in value ?? Enumerable.Empty<LegislativeBody>())
                    cmbLegislativeBody.Properties.Items.Add(body);
            }
        }

        public IEnumerable<ILegalActFileInfo> Files
        {
            set
            {
                // Rebuilding the items drops the current selection.
                lstFiles.Items.Clear();
                foreach (ILegalActFileInfo file in value)
                    lstFiles.Items.Add(file);
            }
        }

        /// <summary>The main file is picked alone; attachments several at a time.</summary>
        public IEnumerable<string> ShowSelectFileForm(bool isMultiselect)
        {
            using (var dialog = new OpenFileDialog { Multiselect = isMultiselect, Title = isMultiselect ? "Wybierz załączniki aktu" : "Wybierz plik aktu" })
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileNames : new string[0];
        }

        public void ShowErrorMessage(string message)
        {
            BetterDialog.ShowDialog(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first, so Load handlers run before the dictionaries are requested.
            base.OnLoad(e);
            LoadDictionaries?.Invoke(this, EventArgs.Empty);
            SetValues?.Invoke(this, EventArgs.Empty);
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Only the presence of a file is checked here; the dialog stays open and nothing is
            // raised.
            if (lstFiles.Items.Count == 0)
            {
                ShowErrorMessage("Dodaj plik aktu.");
                return;
            }
            Submit?.Invoke(this, EventArgs.Empty);
            // Set after Submit returns, so an exception in a Submit handler leaves the dialog
            // open.
            DialogResult = DialogResult.OK;
        }

        private void lstFiles_DragDrop(object sender, DragEventArgs e)
        {
            // The drop point is in screen coordinates and is converted before the hit test.
            // Dropping below the last item gives -1 and does nothing. Dragging item 0 onto item 2
            // raises SortItems with those two files.
            int target = lstFiles.IndexFromPoint(lstFiles.PointToClient(new Point(e.X, e.Y)));
            if (dragIndex >= 0 && target >= 0 && target != dragIndex)
                SortItems?.Invoke(this, new EventArgs<ILegalActFileInfo, ILegalActFileInfo>((ILegalActFileInfo)lstFiles.Items[dragIndex], (ILegalActFileInfo)lstFiles.Items[target]));
            // Reset whether or not a sort was raised, so a later stray drop cannot reuse an old
            // source.
            dragIndex = -1;
        }
    }
}
