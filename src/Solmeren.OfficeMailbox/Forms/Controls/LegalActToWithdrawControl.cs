/*
 * Lists requests one page at a time in a two-level tree: each request is a top row, and its legal
 * acts are child rows with a checkbox. The user ticks acts to withdraw, all from one request, and
 * the presenter keeps the chosen acts. A BackgroundWorker fetches data off the UI thread and posts
 * node creation back with BeginInvoke, and RunWorkerCompleted unlocks the control. The _complete
 * flag is false during each load and blocks page changes, checkbox edits, OK, Cancel and
 * double-click loads. Initialize must run before the tree first becomes visible.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.OfficeMailbox.Providers.LegalActs.Extensions;
using Solmeren.OfficeMailbox.Models;
using System.Threading;
using Solmeren.Common.Logger;
using System.ComponentModel;
using Solmeren.WindowsForms.Splash;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public class LegalActToWithdrawControl : BaseWizardControl, ILegalActToWithdrawControlView
    {

        #region Events

        /// <summary>
        /// Raised only after loading has finished; the sender passed on is the clicked button, not
        /// this control.
        /// </summary>
        public event EventHandler<EventArgs> OkClick;
        public event EventHandler<EventArgs> CancelClick;

        #endregion

        #region Prywatne pola

        /// <summary>
        /// False from the start of each load until the load ends; every user-input handler checks
        /// it first.
        /// </summary>
        private bool _complete = false;

        /// <summary>
        /// Hit info taken on each MouseDown; the checkbox handler reads it to know which row was
        /// clicked and clears it after use.
        /// </summary>
        private TreeListHitInfo _hi = null;

        private LegalActToWithdrawControlPresenter _presenter = null;

        private IMasterPresenter _masterPresenter;

        /// <summary>
        /// Set by DoWork and read in RunWorkerCompleted to decide whether to show the no-acts
        /// error.
        /// </summary>
        private bool existAtachments = false;
        #endregion

        #region Konstruktory

        public LegalActToWithdrawControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Metody ILegalActToWithdrawControlView

        public void ShowProgress()
        {
            WaitForm.Show();
        }

        /// <summary>
        /// Sets the wait form's progress to value of max and keeps the form shown.
        /// </summary>
        public void OnProgress(int value, int max)
        {
            WaitForm.SetProgress(value, max);
            WaitForm.Show();
        }

        public void OnStatus(string message)
        {
            WaitForm.Show(message);
        }

        public void HideProgress()
        {
            WaitForm.Hide();
        }

        #endregion

        #region Metody InternalPublic

        internal List<ILegalActInfo> GetSelectedAct()
        {
            List<ILegalActInfo> acts = _presenter.GetSelectedAct();
            return acts;
        }

        /// <summary>
        /// Creates the presenter for this view and seeds it with acts chosen earlier, so IsSelected
        /// ticks them when their rows are built. Until this runs, the visibility handler does
        /// nothing.
        /// </summary>
        internal void Initialize(IMasterPresenter presenter, List<RequestAttachment> selectedActs)
        {
            _masterPresenter = presenter;
            _presenter = new LegalActToWithdrawControlPresenter(this, _masterPresenter);
            _presenter.SetSelectedAct(selectedActs);
        }

        #endregion

        #region Prywatne metody pomocnicze

        /// <summary>
        /// Ends the progress display through the presenter.
        /// </summary>
        public void Close()
        {
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.WorkerSupportsCancellation = true; ;
            }
            _presenter.HideProgress();
        }

        internal List<RequestAttachment> GetSelectedActOnTree()
        {
            List<RequestAttachment> attachments = _presenter.GetSelectedActOnTree();
            return attachments;
        }

        /// <summary>
        /// Gets the page IDs, fills the page combo and starts loading the first page. _complete is
        /// cleared before the combo is refilled, so the refill's SelectedIndexChanged starts no
        /// second load. With no pages, the combo gets a single entry 1 and the control is unlocked
        /// at once without loading; the two branches below never both run.
        /// </summary>
        private void InitialControl()
        {
            if (_presenter != null)
            {
                _presenter.ShowProgress(1, 10, "Trwa pobieranie wniosków");
                _complete = false;
                List<int> pagesID = _presenter.GetPagesID();
                if (pagesID == null || pagesID.Count == 0)
                {
                    SetComboBoxPages(0);
                    _presenter.HideProgress();
                    _complete = true;
                }
                if (pagesID != null && pagesID.Count > 0)
                {
                    SetComboBoxPages(pagesID.Count);
                    comboBoxPages.Enabled = false;
                    treeList.Nodes.Clear();
                    // The first entry of the page ID list is loaded, matching the first combo item
                    // that SetComboBoxPages selects.
                    SetDataSource(pagesID[0]);
                }
            }
          }

        /// <summary>
        /// Locks input and hands the page ID to the worker as an int, which DoWork tells apart from
        /// a request row. If the worker is still busy the call starts nothing, and the control
        /// stays locked until the running load completes.
        /// </summary>
        private void SetDataSource(int pageID)
        {
            _presenter.ShowProgress(1, 10, "Trwa pobieranie wniosków");
            _complete = false;
            comboBoxPages.Enabled = false;
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync(pageID);
            }
        }

        /// <summary>
        /// Fills the combo with the numbers 1 to pagesCount and selects the first; for example 3
        /// gives items 1, 2, 3 with 1 selected. A count of zero or less still yields one item, 1,
        /// so the combo is never empty.
        /// </summary>
        private void SetComboBoxPages(int pagesCount)
        {
            comboBoxPages.Items.Clear();
            if (pagesCount <= 0)
            {
                comboBoxPages.Items.Add(1);
                comboBoxPages.SelectedItem = comboBoxPages.Items[0];
            }
            else
            {
                for (int i = 1; i <= pagesCount; i++)
                {
                    comboBoxPages.Items.Add(i);
                    comboBoxPages.SelectedItem = comboBoxPages.Items[0];
                }
            }
        }
        
        void ricbSelect_Click(object sender, EventArgs e)
        {
            if (_hi != null)
            {
                bool oldValue = _hi.Node.GetValue(tlcSelect).ToBool();
                int nodeIndex = treeList.GetNodeIndex(_hi.Node);
                if (!oldValue && _hi.Node.Level == 1)
                {
                    treeList.Nodes[nodeIndex][tlcSelect] = true;
                }
                if (oldValue && _hi.Node.Level == 1)
                {
                    treeList.Nodes[nodeIndex][tlcSelect] = false;
                }
            }
            _hi = null;
        }

        private void treeList_MouseDown(object sender, MouseEventArgs e)
        {
            _hi = treeList.CalcHitInfo(e.Location);
        }        

        /// <summary>
        /// Only act rows, at level 1, get the checkbox editor; request rows at level 0 get a plain
        /// RepositoryItem, so no checkbox is shown or edited there.
        /// </summary>
        private void treeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == tlcSelect)
            {
                if (e.Node.Level == 1)
                {
                    e.RepositoryItem = riceSelect;
                }
                else
                {
                    e.RepositoryItem = new RepositoryItem();
                }
            }
        }

        /// <summary>
        /// Handles a tick or untick on an act row, but only when loading has finished and a
        /// MouseDown recorded the row. The value stored in the node is treated as the state before
        /// this click. Ticking asks the presenter whether the act belongs to the same request as
        /// those already chosen: if so it is added and the cell set, otherwise a message is shown
        /// and the cell forced back to unchecked. Unticking clears the cell and removes the act.
        /// </summary>
        private void riceSelect_EditValueChanged(object sender, EventArgs e)
        {
            if (_complete)
            {
                if (_hi != null)
                {
                    if (_hi.Node.Level == 1)
                    {
                        bool oldValue = _hi.Node.GetValue(tlcSelect).ToBool();
                        RequestAttachment act = _hi.Node.GetValue(tlcObject) as RequestAttachment;
                        Issue issue = _hi.Node.ParentNode.GetValue(tlcObject) as Issue;
                        // Positions are found by matching IDs, and the cell writes below go
                        // through treeList.Nodes with these indices.
                        int childId = GetChildId(act);
                        int parentId = GetParentId(issue);
                        if (!oldValue) //zapamiętaj
                        {                               
                            if (_presenter.IsSameIssue(act))
                            {
                                this._presenter.AddAct(act);
                                treeList.Nodes[parentId].Nodes[childId][tlcSelect] = true;
                            }
                            else
                            {
                                ShowInfoMessage("Akty mogą pochodzić tylko z jednego wniosku!");
                                treeList.Nodes[parentId].Nodes[childId][tlcSelect] = false;
                            }
                        }
                        if (oldValue) //odznacz
                        {
                            treeList.Nodes[parentId].Nodes[childId][tlcSelect] = false;
                            this._presenter.RemoveAct(act);
                        }
                    }
                }
            }
            // Clearing the hit info means a later value change without a fresh MouseDown is
            // ignored.
            _hi = null;
        }

        /// <summary>
        /// Returns the position, within its own request row, of the first child whose attachment
        /// has the same ID and IssueID as act. It returns -1 when act is null or nothing matches.
        /// The counter restarts for each request, so the second act under the third request gives
        /// 1.
        /// </summary>
        private int GetChildId(RequestAttachment act)
        {
            if (act != null)
            {
                foreach (TreeListNode item in treeList.Nodes)
                {
                    if (item.Nodes != null && item.Nodes.Count > 0)
                    {
                        int counter = 0;
                        foreach (TreeListNode node in item.Nodes)
                        {
                            RequestAttachment nodeAct = node.GetValue(tlcObject) as RequestAttachment;
                            if (nodeAct != null)
                            {
                                if (nodeAct.ID == act.ID && nodeAct.IssueID == act.IssueID)
                                {
                                    return counter;
                                }
                            }
                            counter++;                    
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the top-level position of the row whose Issue has the same Id, or -1. Rows
        /// without an Issue are still counted, so the result indexes treeList.Nodes directly; the
        /// third row gives 2.
        /// </summary>
        private int GetParentId(Issue issue)
        {
            if (issue != null)
            {
                int counter = 0;
                foreach (TreeListNode item in treeList.Nodes)
                {
                    Issue nodeIssue = item.GetValue(tlcObject) as Issue;
                    if (nodeIssue != null)
                    {
                        if (nodeIssue.Id == issue.Id)
                        {
                            return counter;
                        }
                    }
                    counter++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Ignored while a load runs, which also covers the refill in SetComboBoxPages. Otherwise
        /// the tree is cleared and page SelectedIndex + 1 is loaded, so the third entry loads page
        /// 3.
        /// </summary>
        private void comboBoxPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_complete)
            {
                treeList.Nodes.Clear();
                int pageID = comboBoxPages.SelectedIndex + 1;
                SetDataSource(pageID);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_complete)
            {
                if (CancelClick != null)
                {
                    CancelClick(sender, e);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_complete)
            {
                if (OkClick != null)
                {
                    OkClick(sender, e);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. The argument is either a positive page number from
        /// SetDataSource or a request row from a double-click. The first branch builds request rows
        /// with their acts for a page; the second adds the acts of one request under its row. Tree
        /// changes are posted to the UI thread with BeginInvoke, because the tree belongs to that
        /// thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker domainWorker = sender as BackgroundWorker;
            if (domainWorker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                int pagesID = e.Argument.ToInt();
                if (pagesID > 0)
                { 
                    // A page load always counts as having acts, so RunWorkerCompleted shows no
                    // no-acts message after it; only a request-row load can clear the flag.
                    this.existAtachments = true;
                    List<IssuesWithAttachmentsModel> issueWithAttachments = _presenter.GetIssuesWithAttachment(pagesID);
                    if (issueWithAttachments != null)
                    {
                        foreach (IssuesWithAttachmentsModel item in issueWithAttachments)
                        {
                            // Progress is reported with a 1-based position, e.g. the third of five
                            // requests gives ChangeValue(3, 5).
                            _presenter.ChangeValue((issueWithAttachments.IndexOf(item) + 1), issueWithAttachments.Count);
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                string title = string.Format("Wniosek nr. {0}. Data wniosku: {1}", item.Issue.IssueNumber, item.Issue.IssueDate.ToString());
                                // Cell values follow the column order name, date, select, object.
                                // A request row has a title built from its number and date, an
                                // empty date cell, no select value, and the Issue itself in the
                                // object column.
                                TreeListNode node = treeList.Nodes.Add(new object[] { title, string.Empty, null, item.Issue });
                                List<RequestAttachment> atts = item.Attachments;
                                if (atts != null)
                                {
                                    foreach (RequestAttachment att in atts)
                                    {
                                        bool select = _presenter.IsSelected(att);
                                        // Act rows carry the title, the act date, whether the
                                        // presenter already holds the act, and the
                                        // RequestAttachment.
                                        node.Nodes.Add(new object[] { att.Title, att.ActDate, select, att });
                                    }

                                }
                            }));
                            // Waits 25 ms after posting each request, so 40 requests add one
                            // second to the load.
                            Thread.Sleep(25);
                        }
                    }
                }
                else
                {
                    // Request-row branch: the row's Issue is read from the object column and its
                    // attachments are fetched by Id. An empty or missing list clears
                    // existAtachments so the no-acts message follows.
                    TreeListNode root = e.Argument as TreeListNode;
                    if (root != null)
                    {
                        Issue issue = root.GetValue(tlcObject) as Issue;
                        if (issue != null)
                        {
                            List<RequestAttachment> attachments = _presenter.GetAttachments(issue.Id);
                            if (attachments != null && attachments.Count > 0)
                            {
                                this.existAtachments = true;
                                foreach (RequestAttachment attachment in attachments)
                                {
                                    _presenter.ChangeValue((attachments.IndexOf(attachment) + 1), attachments.Count);
                                    this.BeginInvoke(new MethodInvoker(() =>
                                    {
                                        bool select = _presenter.IsSelected(attachment);
                                        root.Nodes.Add(new object[] { attachment.Title, attachment.ActDate, select, attachment });
                                    }));
                                }
                            }
                            else
                            {
                                this.existAtachments = false;
                            }
                        }                        
                    }
                }
            
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork: unlocks input and the page combo, expands every row,
        /// and shows an error dialog when the last load found no acts.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _presenter.HideProgress();
            _complete = true;
            comboBoxPages.Enabled = true;
            treeList.ExpandAll();
            if (!this.existAtachments)
            {
                DevExpress.XtraEditors.BetterDialog.ShowDialog("Wniosek nie zawiera aktów!",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each change of the tree's visibility reloads the page list and first page, but only once
        /// Initialize has created the presenter.
        /// </summary>
        private void treeList_VisibleChanged(object sender, EventArgs e)
        {
            if (_presenter != null)
            { 
                InitialControl();            
            }
        }

        /// <summary>
        /// Loads the acts of a request row on demand: only a level-0 row with no children yet, and
        /// only when no load is running. The row itself is the worker argument, which sends DoWork
        /// into its request-row branch.
        /// </summary>
        private void treeList_DoubleClick(object sender, EventArgs e)
        {
            if (_hi != null && _hi.Node != null && _hi.Node.Level == 0 && _hi.Node.Nodes.Count == 0)
            {
                if (_complete)
                {
                    _presenter.ShowProgress(0, 10, "Trwa pobieranie aktów");
                    _complete = false;
                    comboBoxPages.Enabled = false;
                    if (!backgroundWorker.IsBusy)
                    {
                        backgroundWorker.RunWorkerAsync(_hi.Node);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Rejects any checkbox change while a load runs, before the value is applied.
        /// </summary>
        private void riceSelect_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!_complete)
            {
                e.Cancel = true;
            }
        }

        #region Component Designer generated code

        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSelect;
        /// <summary>
        /// Not made visible; each row keeps its Issue or RequestAttachment here for the handlers to
        /// read back.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcObject;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riceSelect;
        private DevExpress.XtraEditors.PanelControl panelDown;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ComboBox comboBoxPages;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private DevExpress.XtraEditors.LabelControl lblInfo;

        /// <summary>
        /// Lays out the tree filling the space between the page bar at the top and the button bar
        /// at the bottom, and wires the worker's DoWork and RunWorkerCompleted to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelect = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riceSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tlcObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelDown = new DevExpress.XtraEditors.PanelControl();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPages = new System.Windows.Forms.ComboBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDown)).BeginInit();
            this.panelDown.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcName,
            this.tlcDate,
            this.tlcSelect,
            this.tlcObject});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 41);
            this.treeList.Name = "treeList";
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riceSelect});
            this.treeList.Size = new System.Drawing.Size(820, 492);
            this.treeList.TabIndex = 0;
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList_CustomNodeCellEdit);
            this.treeList.VisibleChanged += new System.EventHandler(this.treeList_VisibleChanged);
            this.treeList.DoubleClick += new System.EventHandler(this.treeList_DoubleClick);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDown);
            // 
            // tlcName
            // 
            this.tlcName.Caption = "Nazwa aktu";
            this.tlcName.FieldName = "tlcName";
            this.tlcName.Name = "tlcName";
            this.tlcName.OptionsColumn.AllowEdit = false;
            this.tlcName.OptionsColumn.AllowMove = false;
            this.tlcName.Visible = true;
            this.tlcName.VisibleIndex = 0;
            this.tlcName.Width = 505;
            // 
            // tlcDate
            // 
            this.tlcDate.Caption = "Data aktu";
            this.tlcDate.FieldName = "tlcDate";
            this.tlcDate.Name = "tlcDate";
            this.tlcDate.OptionsColumn.AllowEdit = false;
            this.tlcDate.OptionsColumn.AllowMove = false;
            this.tlcDate.Visible = true;
            this.tlcDate.VisibleIndex = 1;
            this.tlcDate.Width = 215;
            // 
            // tlcSelect
            // 
            this.tlcSelect.Caption = "Do wycofania";
            this.tlcSelect.ColumnEdit = this.riceSelect;
            this.tlcSelect.FieldName = "tlcSelect";
            this.tlcSelect.MinWidth = 75;
            this.tlcSelect.Name = "tlcSelect";
            this.tlcSelect.OptionsColumn.AllowMove = false;
            this.tlcSelect.Visible = true;
            this.tlcSelect.VisibleIndex = 2;
            this.tlcSelect.Width = 85;
            // 
            // riceSelect
            // 
            this.riceSelect.AutoHeight = false;
            this.riceSelect.Name = "riceSelect";
            this.riceSelect.EditValueChanged += new System.EventHandler(this.riceSelect_EditValueChanged);
            this.riceSelect.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.riceSelect_EditValueChanging);
            // 
            // tlcObject
            // 
            this.tlcObject.Caption = " ";
            this.tlcObject.FieldName = "tlcObject";
            this.tlcObject.Name = "tlcObject";
            // 
            // panelDown
            // 
            this.panelDown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDown.Controls.Add(this.lblInfo);
            this.panelDown.Controls.Add(this.btnCancel);
            this.panelDown.Controls.Add(this.btnOk);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDown.Location = new System.Drawing.Point(0, 533);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(820, 47);
            this.panelDown.TabIndex = 3;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(6, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(285, 13);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "Wybierz akty do wycofania pochodzące z jednego wniosku.";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(717, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(614, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Zastosuj";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.comboBoxPages);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(820, 41);
            this.panelTop.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Numer strony:";
            // 
            // comboBoxPages
            // 
            this.comboBoxPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPages.FormattingEnabled = true;
            this.comboBoxPages.Location = new System.Drawing.Point(85, 11);
            this.comboBoxPages.MaxDropDownItems = 10;
            this.comboBoxPages.Name = "comboBoxPages";
            this.comboBoxPages.Size = new System.Drawing.Size(40, 21);
            this.comboBoxPages.TabIndex = 0;
            this.comboBoxPages.SelectedIndexChanged += new System.EventHandler(this.comboBoxPages_SelectedIndexChanged);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // LegalActToWithdrawControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelDown);
            this.Name = "LegalActToWithdrawControl";
            this.Size = new System.Drawing.Size(820, 580);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riceSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDown)).EndInit();
            this.panelDown.ResumeLayout(false);
            this.panelDown.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
