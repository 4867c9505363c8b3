/*
 * Drives the wizard page that gathers legal acts into the master's shared LegalActs list, which
 * this presenter adds to, removes from and clears while the view only shows it. The master's
 * SetupContentControl event picks up the current legal acts provider, resets the list when the
 * provider type changes and switches the view between request and withdraw mode. In request modes
 * acts come from the provider's own selection and are deduplicated by main file path. In withdraw
 * mode a LegalActInfoWithdrawForm supplies them and duplicates are matched by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Logger;
using Solmeren.OfficeMailbox.Forms.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Submission;
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using EventArgs = System.EventArgs;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class RequestContentControlPresenter : BaseControlPresenter<IRequestContentControlView, IMasterPresenter>
    {
        /// <summary>
        /// Created in Initialize; supplies the receiver options shown in the view.
        /// </summary>
        private ISupervisionReceiverOptionsService supervisionReceiverOptions;

        public ILegalActsProvider LegalActsProvider
        {
            get { return legalActsProvider; }
        }

        /// <summary>
        /// Set only in Master_SetupContentControl, so it stays null until that event has fired.
        /// </summary>
        private ILegalActsProvider legalActsProvider;
        /// <summary>
        /// Created once in Initialize and handed to every withdraw dialog, so each dialog gets the
        /// same list instance.
        /// </summary>
        private List<RequestAttachment> _actSelectedOnTree;

        public RequestContentControlPresenter(IRequestContentControlView view, IMasterPresenter master)
            : base(view, master)
        {
            // Without a master the setup event is never hooked, so the provider and the view mode
            // are never set up.
            if (Master.IsNotNull())
            {
                Master.SetupContentControl += Master_SetupContentControl;
            }
        }

        protected override void Initialize()
        {
            base.Initialize();

            View.AppendLegalAct += View_AppendLegalAct;
            View.DeleteLegalAct += View_DeleteLegalAct;
            View.LegalActSelected += View_LegalActSelected;
            View.ActReceiverChanged += View_ActReceiverChanged;
            _actSelectedOnTree = new List<RequestAttachment>();
            supervisionReceiverOptions = new SupervisionReceiverOptionsService();
        }
        /// <summary>
        /// Passes the access model's supervision and RIO flags to the options service, which
        /// decides which receivers are offered.
        /// </summary>
        private IEnumerable<IReceiverSymbols> GetReceiverList(SupervisionAccessModel supervisionAccessList)
        {
            return supervisionReceiverOptions.GetReceivers(supervisionAccessList.IsSupervisionEnabled, supervisionAccessList.IsRioEnabled);
        }

        /// <summary>
        /// Receiver choices feed IsValidActReceiverFlag, so each change runs validation again.
        /// </summary>
        private void View_ActReceiverChanged(object sender, EventArgs<ILegalActInfo> e)
        {
            ValidateInput();
        }

        /// <summary>
        /// Every provider type gets the same rule: adding is always allowed, and removing only
        /// while the shared list holds at least one act. For example, after the last act is
        /// deleted, removing is disabled.
        /// </summary>
        private void SetLegalActs()
        {
            View.LegalActs = Master.LegalActs;

            switch (legalActsProvider.Type)
            {
                case LegalActsProviderTypes.WithdrawActSelection:
                    View.CanRemoveLegalAct = Master.LegalActs.Count > 0;
                    View.CanAddLegalAct = true;
                    break;
                case LegalActsProviderTypes.ProjectLegalActSelection:
                case LegalActsProviderTypes.BackupLegalActSelection:
                default:
                    View.CanRemoveLegalAct = Master.LegalActs.Count > 0;
                    View.CanAddLegalAct = true;
                    break;
            }
        }

        private void AddLegalAct(ILegalActInfo legalAct)
        {
            // Builds the warning with {1} as a line break and {0} as the act's display name.
            var notSigned = string.Format("Akt prawny{1}{0}{1}NIE ZOSTAŁ podpisany " +
                                                          "bezpiecznym podpisem elektronicznym.{1}" +
                                                          "Czy na pewno chcesz go wysłać do Redakcji Dziennika Urzędowego?",
                    legalAct.DisplayName, Environment.NewLine);

            // Signed acts skip the question; for unsigned ones only an explicit No cancels, and
            // any other answer continues.
            if (!legalAct.IsSigned)
            {
                DialogResult result = View.ShowQuestion(notSigned);
                if (result == DialogResult.No)
                {
                    return;
                }
            }

            // Two acts count as the same only when both have a main file with an equal FilePath,
            // so acts without a main file never match.
            var containsAlreadyAct = Master.LegalActs.Where(la => legalAct.MainFile != null && la.MainFile != null && la.MainFile.FilePath == legalAct.MainFile.FilePath)
                    .FirstOrDefault();
            if (containsAlreadyAct != null)
            {
                View.ShowErrorMessage(string.Format("Plik aktu o nazwie {0} jest już dodany do innego aktu.!",
                    legalAct.MainFile.FileName));
                // In project selection the duplicate is only rejected; in other modes the error is
                // followed by opening the act through the provider. Nothing is added in either
                // case.
                if (legalActsProvider.Type == LegalActsProviderTypes.ProjectLegalActSelection)
                    return;
                else
                {
                    legalActsProvider.ShowLegalAct(legalAct);
                    return;
                }
                
            }
            Master.LegalActs.Add(legalAct);

            ValidateInput();
        }

      

        /// <summary>
        /// Withdraw variant of AddLegalAct: it gives the same signature warning, but matches
        /// duplicates by Id and skips them without an error message.
        /// </summary>
        private void AddLegalActToWithDraw(ILegalActInfo legalAct)
        {
            var notSigned = string.Format("Akt prawny{1}{0}{1}NIE ZOSTAŁ podpisany " +
                                          "bezpiecznym podpisem elektronicznym.{1}" +
                                          "Czy na pewno chcesz go wysłać do Redakcji Dziennika Urzędowego?",
                    legalAct.DisplayName, Environment.NewLine);

            if (!legalAct.IsSigned)
            {
                DialogResult result = View.ShowQuestion(notSigned);
                if (result == DialogResult.No)
                {
                    return;
                }
            }

            var alreadyExists = Master.LegalActs.FirstOrDefault(la => la.Id == legalAct.Id);

            if (alreadyExists == null)
            {
                Master.LegalActs.Add(legalAct);
                ValidateInput();
            }
        }

        public bool IsLegalActValid()
        {
            return IsValid();
        }

        protected override bool IsValid()
        {
            // An empty list is invalid whatever the receivers; otherwise the receiver check
            // decides.
            var legalActExits = Master.LegalActs.Count > 0;

            if (legalActExits)
            {
                var result = IsValidActReceiverFlag();
                return result;
            }
            return legalActExits;
        }

        /// <summary>
        /// Also updates the view's validation message: it shows a hint at the first act without an
        /// additional receiver and clears the message when every act has one.
        /// </summary>
        public bool IsValidActReceiverFlag()
        {
            // Withdraw mode needs no receivers, so it passes without touching the message.
            if (LegalActsProvider.Type == LegalActsProviderTypes.WithdrawActSelection)
            {
                return true;
            }
            foreach (var legalAct in Master.LegalActs)
            {
                if (string.IsNullOrEmpty(legalAct.AdditionalReceiver))
                {
                    View.ShowValidationCustomMessage("Zaznacz przynajmniej jednego odbiorcę na liście aktów");
                    return false;
                }
            }
            View.ShowValidationCustomMessage("");
            return true;
        }

        /// <summary>
        /// Runs each time the master sets up this page. The provider is replaced and the act list
        /// cleared only on the first call or when the master's provider has a different Type, so a
        /// provider of the same type keeps the acts already gathered.
        /// </summary>
        private void Master_SetupContentControl(object sender, System.EventArgs e)
        {
            if (Master.GetLegalActProvider() == null)
            {
                // Thrown before the view is touched, which leaves the page unchanged.
                throw new Exception("Dostawca aktów prawnych musi zostać zainicjowany!");
            }
            View.ReceiverList = GetReceiverList(Master.GetSupervisionAccess());
            if (legalActsProvider == null ||
                legalActsProvider.Type != Master.GetLegalActProvider().Type)
            {
                legalActsProvider = Master.GetLegalActProvider();
                Master.LegalActs.Clear();
                SetLegalActs();
            }

            // Provider types not listed here leave the view in whatever mode it already had.
            switch (legalActsProvider.Type)
            {
                case LegalActsProviderTypes.BackupLegalActSelection:
                case LegalActsProviderTypes.ProjectLegalActSelection:
                case LegalActsProviderTypes.ProjectAndBackupLegalActSelection:
                case LegalActsProviderTypes.LegalSupervisionActSelection:
                    View.SetRequestMode();
                    break;
                case LegalActsProviderTypes.WithdrawActSelection:
                    View.SetWithdrawMode();
                    break;
            }
            ValidateInput();
        }

        /// <summary>
        /// Selecting an empty node is ignored; otherwise the provider displays the act.
        /// </summary>
        private void View_LegalActSelected(object sender, EventArgs<ILegalActInfo> e)
        {
            if (e.Entity == null)
            {
                return;
            }
            legalActsProvider.ShowLegalAct(e.Entity);
        }

        /// <summary>
        /// Removes the act instance the view reports, then refreshes the add and remove states.
        /// </summary>
        private void View_DeleteLegalAct(object sender, EventArgs<ILegalActInfo> e)
        {
            Master.LegalActs.Remove(e.Entity);
            SetLegalActs();
        }


        private void View_AppendLegalAct(object sender, System.EventArgs e)
        {
            // Without a provider nothing is selected, but the button states are still refreshed at
            // the end.
            if (legalActsProvider.IsNotNull())
            {
                if (!(legalActsProvider.Type == LegalActsProviderTypes.WithdrawActSelection))
                {
                    var legalActs = legalActsProvider.SelectLegalActs();
                    if (legalActs.IsNotNull())
                    {
                        foreach (var item in legalActs)
                        {

                            // Names longer than 100 characters are refused one by one. For
                            // example, a 101-character name is reported and skipped while the
                            // remaining acts are still added.
                            if (item.MainFile != null && item.MainFile.FileName.Length > 100)
                            {
                                var message = string.Format("Za długa nazwa pliku: {0}{1}Plik nie został dodany!",item.MainFile.FileName,System.Environment.NewLine);
                                View.ShowErrorMessage(message);
                            }
                            else
                                AddLegalAct(item);
                        }
                    }
                }
                else
                {
                    // Starts empty, so a cancelled dialog adds nothing and leaves the existing
                    // list intact.
                    List<ILegalActInfo> actListToBeWithdrawed = new List<ILegalActInfo>();
                    LegalActInfoWithdrawForm actInfoForm  = new LegalActInfoWithdrawForm(Master, _actSelectedOnTree);
                    DialogResult isActsWithdrawed = actInfoForm.ShowDialog();
                    // On OK the dialog's selection replaces the whole list: the master list is
                    // cleared first, then refilled through AddLegalActToWithDraw, which asks again
                    // about unsigned acts.
                    if (isActsWithdrawed == DialogResult.OK)
                    {
                        actListToBeWithdrawed.AddRange(actInfoForm.actsToWithdraw);
                        Master.LegalActs.Clear();

                    }

                    foreach (var item in actListToBeWithdrawed)
                    {
                        AddLegalActToWithDraw(item);
                    }

                }

            }
            // Refreshes the view's list and the add and remove states after either path.
            SetLegalActs();
        }
    }
}
