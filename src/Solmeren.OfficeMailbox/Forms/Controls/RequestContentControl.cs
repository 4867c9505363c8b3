/*
 * A wizard page that lists the request's acts in a grid, one row per act with a receiver combo
 * cell. Most actions are only turned into events for the presenter: add, delete the selected act,
 * show a double-clicked act. A receiver pick is different: it is written straight onto the act's
 * ReceiverSymbol before ActReceiverChanged is raised. State comes back through the LegalActs and
 * ReceiverList setters, and each of them rebuilds every row from the stored lists. Rows are tied
 * to acts by index, so the grid rows must stay in the same order as legalActs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Interfeces;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// The wizard's page of the acts in the request: the list of acts with the receiver chosen for each, and the
    /// buttons that add an act through the request type's provider and remove the selected one. A double click
    /// shows an act.
    /// </summary>
    public class RequestContentControl : BaseWizardControl, IRequestContentControlView
    {
        private readonly SimpleButton btnAddLegalAct = new SimpleButton { Name = "btnAddLegalAct", Text = "Dodaj akt", Location = new Point(3, 3), Size = new Size(111, 23) };
        private readonly SimpleButton btnRemoveLegalAct = new SimpleButton { Name = "btnRemoveLegalAct", Text = "Usuń akt", Location = new Point(120, 3), Size = new Size(111, 23) };
        /// <summary>
        /// With no new-row placeholder the row count equals legalActs.Count, which the index
        /// lookups in the handlers rely on. Single selection means only one act can be removed at a
        /// time.
        /// </summary>
        private readonly DataGridView gridLegalActs = new DataGridView
        {
            Name = "gridLegalActs", Location = new Point(3, 32), Size = new Size(600, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly DataGridViewTextBoxColumn colLegalAct = new DataGridViewTextBoxColumn { Name = "colLegalAct", HeaderText = "Akt", ReadOnly = true, FillWeight = 70 };
        /// <summary>
        /// ValueMember makes the cell hold a receiver's Value string while Text is shown. The
        /// string is what gridLegalActs_CellValueChanged matches back to a receiver.
        /// </summary>
        private readonly DataGridViewComboBoxColumn colReceiver = new DataGridViewComboBoxColumn { Name = "colReceiver", HeaderText = "Odbiorca", DisplayMember = "Text", ValueMember = "Value", FillWeight = 30 };
        private readonly LabelControl lblValidation = new LabelControl { Name = "lblValidation", Location = new Point(3, 338), Anchor = AnchorStyles.Bottom | AnchorStyles.Left, ForeColor = Color.Red };

        private RequestContentControlPresenter presenter;
        private List<ILegalActInfo> legalActs = new List<ILegalActInfo>();
        private List<IReceiverSymbols> receivers = new List<IReceiverSymbols>();

        public RequestContentControl()
        {
            gridLegalActs.Columns.AddRange(colLegalAct, colReceiver);
            Controls.AddRange(new Control[] { btnAddLegalAct, btnRemoveLegalAct, gridLegalActs, lblValidation });
            Size = new Size(606, 361);

            // Clicking only raises the event. The grid changes only when LegalActs is set again.
            btnAddLegalAct.Click += (s, e) => AppendLegalAct?.Invoke(this, EventArgs.Empty);
            btnRemoveLegalAct.Click += (s, e) =>
            {
                ILegalActInfo act = SelectedLegalAct();
                // With no current row nothing is raised.
                if (act != null)
                    DeleteLegalAct?.Invoke(this, new EventArgs<ILegalActInfo>(act));
            };
            gridLegalActs.CellDoubleClick += (s, e) =>
            {
                // RowIndex is -1 for the header row, so a double click on a column header is
                // ignored.
                if (e.RowIndex >= 0)
                    LegalActSelected?.Invoke(this, new EventArgs<ILegalActInfo>(legalActs[e.RowIndex]));
            };
            gridLegalActs.CurrentCellDirtyStateChanged += (s, e) =>
            {
                // A combo cell normally commits only when it loses focus. Committing as soon as it
                // is dirty makes CellValueChanged fire the moment a receiver is picked.
                if (gridLegalActs.IsCurrentCellDirty)
                    gridLegalActs.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            gridLegalActs.CellValueChanged += gridLegalActs_CellValueChanged;
            // An act's receiver that the list does not offer is shown empty.
            gridLegalActs.DataError += (s, e) => e.ThrowException = false;
        }

        public event EventHandler<EventArgs> AppendLegalAct;

        public event EventHandler<EventArgs<ILegalActInfo>> DeleteLegalAct;

        public event EventHandler<EventArgs<ILegalActInfo>> LegalActSelected;

        public event EventHandler<EventArgs<ILegalActInfo>> ActReceiverChanged;

        public IEnumerable<IReceiverSymbols> ReceiverList
        {
            set
            {
                // Null becomes an empty list, and ToList copies the sequence. Rows are then
                // rebuilt so that each act's receiver is selected again, or cleared if it is gone
                // from the new list.
                receivers = value?.ToList() ?? new List<IReceiverSymbols>();
                colReceiver.DataSource = receivers;
                ShowLegalActs();
            }
        }

        public bool CanAddLegalAct
        {
            set { btnAddLegalAct.Enabled = value; }
        }

        public bool CanRemoveLegalAct
        {
            set { btnRemoveLegalAct.Enabled = value; }
        }

        public IEnumerable<ILegalActInfo> LegalActs
        {
            set
            {
                legalActs = value?.ToList() ?? new List<ILegalActInfo>();
                ShowLegalActs();
            }
        }

        /// <summary>Acts sent for publication or supervision: each needs a receiver.</summary>
        public void SetRequestMode()
        {
            // Only hides the column; the ReceiverSymbol values already on the acts are kept.
            colReceiver.Visible = true;
        }

        /// <summary>Acts to withdraw go back to where they were sent: no receiver is chosen.</summary>
        public void SetWithdrawMode()
        {
            colReceiver.Visible = false;
        }

        public void ShowValidationCustomMessage(string message)
        {
            lblValidation.Text = message;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Created before base.OnLoad, so the presenter already exists when Load handlers run.
            presenter = new RequestContentControlPresenter(this, GetMasterPresenter());
            base.OnLoad(e);
        }

        private ILegalActInfo SelectedLegalAct()
        {
            // The current row's index is used directly as the index into legalActs.
            return gridLegalActs.CurrentRow == null ? null : legalActs[gridLegalActs.CurrentRow.Index];
        }

        private void ShowLegalActs()
        {
            // Unhooked while the rows are refilled, so that building the rows cannot write
            // receivers back onto acts or raise ActReceiverChanged.
            gridLegalActs.CellValueChanged -= gridLegalActs_CellValueChanged;
            gridLegalActs.Rows.Clear();
            foreach (ILegalActInfo act in legalActs)
                gridLegalActs.Rows.Add(act.DisplayName, receivers.Any(r => r.Value == act.ReceiverSymbol?.Value) ? act.ReceiverSymbol.Value : null);
            gridLegalActs.CellValueChanged += gridLegalActs_CellValueChanged;
        }

        private void gridLegalActs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the header row and the act column.
            if (e.RowIndex < 0 || e.ColumnIndex != colReceiver.Index)
                return;
            ILegalActInfo act = legalActs[e.RowIndex];
            // A value that matches no receiver, such as a cleared cell, sets ReceiverSymbol to
            // null.
            act.ReceiverSymbol = receivers.FirstOrDefault(r => r.Value == (string)gridLegalActs.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            ActReceiverChanged?.Invoke(this, new EventArgs<ILegalActInfo>(act));
        }
    }
}
