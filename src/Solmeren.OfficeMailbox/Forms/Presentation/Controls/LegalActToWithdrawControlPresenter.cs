/*
 * Tracks which request attachments the user has picked as legal acts to withdraw, and turns them
 * into legal act descriptions. Page, issue and attachment reads pass straight through to the
 * master presenter and return null when there is no master. One selection list is shared.
 * SetSelectedAct adopts the caller's list, GetSelectedActOnTree returns it, and GetSelectedAct
 * hands the same object to the master, so a change made through any of them shows in all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Models;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using CommonShared;
using CommonShared.Enumerations;
using IMasterPresenter = Solmeren.OfficeMailbox.Forms.Presentation.IMasterPresenter;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class LegalActToWithdrawControlPresenter : BaseControlPresenter<ILegalActToWithdrawControlView, IMasterPresenter>
    {

        private List<RequestAttachment> _selectedActs;
 
        public LegalActToWithdrawControlPresenter(ILegalActToWithdrawControlView view, IMasterPresenter master)
            : base(view, master)
        {
            _selectedActs = new List<RequestAttachment>();
        }

        public List<IssuesWithAttachmentsModel> GetIssuesWithAttachment(int pageID)
        {
            if (Master != null)
            {
                var issues = Master.GetIssues(pageID);
                return issues;
            }
            return null;
        }

        public List<RequestAttachment> GetAttachments(int issueID)
        {
            if (Master != null)
            {
                var attachments = Master.GetIssuseAttachments(issueID);
                return attachments;
            }
            return null;
        }

        public List<int> GetPagesID()
        {
            if (Master != null)
            {
                var pagesIDs = Master.GetPagesId();
                return pagesIDs;
            }
            return null;
        }

        public void AddAct(RequestAttachment act)
        {
            _selectedActs.Add(act);
        }

        /// <summary>
        /// List.Remove drops only the first entry equal to act under its Equals. IsSelected, by
        /// contrast, matches by ID and IssueID.
        /// </summary>
        public void RemoveAct(RequestAttachment act)
        {            
            _selectedActs.Remove(act);
        }

        /// <summary>
        /// Builds one LegalActToWithdrawInfo per selected attachment, in selection order, then
        /// stores the selection list itself on the master.
        /// </summary>
        public List<ILegalActInfo> GetSelectedAct()
        {
            var legalActs = new List<ILegalActInfo>();
            foreach (var act in _selectedActs)
            {
                var legalAct = new LegalActToWithdrawInfo();
                var type = act.Kind;
                var date = System.DateTime.MinValue;
                // If ActDate does not parse, TryParse leaves date at default(DateTime), which
                // equals DateTime.MinValue. A parsed value of exactly "1-01-01" is also forced to
                // MinValue, so both cases give the act MinValue.
                if (System.DateTime.TryParse(act.ActDate, out date))
                {
                    if (act.ActDate == "1-01-01") date = System.DateTime.MinValue;
                }
                var legislativeBody = GetLegislativeBody(act);
                legalAct.SetMark(act.ID, type, legislativeBody, date, act.ActNumber, act.Title);
                legalAct.ReceiverSymbol = new ReceiverSymbols
                {
                    Value = act.AdditionalReceiver
                };
                legalAct.SetMainFile(act.FileName);
                legalActs.Add(legalAct);
            }

            Master.WidrawRequestAttachments = _selectedActs;
 
            return legalActs;
        }

        private LegislativeBody GetLegislativeBody(RequestAttachment act)
        {
            LegislativeBody legislativeBody = null;

            // The nominative form falls back to the genitive one, and a body is built only when
            // the genitive is non-empty. An empty nominative with genitive "X" gives ("X", "X"),
            // while an empty genitive gives null whatever the nominative is.
            var legislativeBodyNominative = act.LegislativeBodyNominative.IsNotNullOrEmpty() ? act.LegislativeBodyNominative : act.LegislativeBodyGenetive;
            if (!string.IsNullOrEmpty(legislativeBodyNominative) && !string.IsNullOrEmpty(act.LegislativeBodyGenetive))
            {
                legislativeBody = new LegislativeBody(legislativeBodyNominative, act.LegislativeBodyGenetive);
            }
            return legislativeBody;
        }

        public bool IsSelected(RequestAttachment attachment)
        {
            // Matches by the ID and IssueID pair rather than by reference, so an equal attachment
            // loaded again still counts as selected.
            var act = _selectedActs.Where(s => s.ID == attachment.ID && s.IssueID == attachment.IssueID).FirstOrDefault();
            if (act == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void ShowProgress(int value, int max, string message)
        {
            if (View != null)
            {
                View.ShowProgress();
                View.OnStatus(message);
                View.OnProgress(value, max);
            }
        }

        public void HideProgress()
        {
            if (View != null)
            {
                View.HideProgress();
            }
        }

        public void ChangeValue(int value, int max)
        {
           if (View != null)
           {
              View.OnProgress(value, max);
           }
        }

        /// <summary>
        /// A null list keeps the current selection. Otherwise the given list object itself is kept
        /// and pruned in place, so the caller's list loses the same entries.
        /// </summary>
        public void SetSelectedAct(List<RequestAttachment> selectedActs)
        {
            if (selectedActs != null)
            {
                _selectedActs = selectedActs;
                CheckSelectedActs();
            }
        }

        private void CheckSelectedActs()
        {
            if (_selectedActs != null)
            {
                // Drops selections whose ID matches no Id in Master.LegalActs. After RemoveAt the
                // next item shifts into index i, so i steps back to check it too. With IDs [1,2,3]
                // and only 3 known, both 1 and 2 are removed.
                for (int i = 0; i < _selectedActs.Count; i++)
                {
                    var legalAct = Master.LegalActs.Where(l => l.Id == _selectedActs[i].ID).FirstOrDefault();
                    if (legalAct == null)
                    {
                        _selectedActs.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Valid when an act to withdraw is selected.
        /// </summary>
        protected override bool IsValid()
        {
            return _selectedActs.Count > 0;
        }

        public List<RequestAttachment> GetSelectedActOnTree()
        {
            return _selectedActs;
        }

        internal bool IsSameIssue(RequestAttachment act)
        {
            // An empty selection accepts any issue. Otherwise only the first selected item's
            // IssueID is compared with act's.
            if (_selectedActs.Count == 0)
            {
                return true;
            }

            if (_selectedActs[0].IssueID != act.IssueID)
            {
                return false;
            }

            return true;
        }
    }
}
