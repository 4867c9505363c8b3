/*
 * Edits only the mark of a NonLapxLegalActInfo, with no files, through view events wired in
 * Initialize. View_SetValues fills the view from the act, and View_LoadDictionaries supplies the
 * legislative bodies and every LegalActType. Only Submit writes back, so cancelling leaves the act
 * unchanged.
 */
using Solmeren.OfficeMailbox.Forms.Presentation.Views.LegalActsProviders;
using Solmeren.OfficeMailbox.Forms.Services;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Forms.Presentation.LegalActsProviders
{
    public class WithdrawLegalActInfoFormPresenter : BasePresenter<IWithdrawLegalActInfoFormView>
    {
        private IEnumerable<LegislativeBody> legislativeBodies;
        private NonLapxLegalActInfo legalAct;

        /// <summary>
        /// A null controller leaves the body list null, and a missing act throws immediately.
        /// </summary>
        public WithdrawLegalActInfoFormPresenter(IWithdrawLegalActInfoFormView view, IOfficeMailboxController controller, NonLapxLegalActInfo legalActInfo)
            : base(view)
        {
            if (controller != null)
            {
                legislativeBodies = controller.LegislativeBodies;
            }

            if (legalActInfo == null)
            {
                throw new Exception("Nie podano aktu prawnego!");
            }

            legalAct = legalActInfo;
        }

        protected override void Initialize()
        {
            View.LoadDictionaries += View_LoadDictionaries;
            View.SetValues += View_SetValues;
            View.Submit += View_Submit;
            View.Cancel += View_Cancel;
        }

        private void Submit()
        {
            // View.Type must hold a value, because reading Value of an empty nullable throws.
            legalAct.SetMark(View.Type.Value, View.LegislativeBody, View.Date, View.Number, View.Title);
        }

        private void View_SetValues(object sender, EventArgs e)
        {
            // With no nominative name no body is shown, even if a genitive one exists. A
            // DateTime.MinValue date is shown as the current date and time.
            if (String.IsNullOrEmpty(legalAct.LegislativeBodyNominative))
            {
                View.LegislativeBody = null;
            }
            else
            {
                View.LegislativeBody = new LegislativeBody(legalAct.LegislativeBodyNominative, legalAct.LegislativeBodyGenetive);
            }
            View.Type = legalAct.Type;
            View.Title = legalAct.Title;
            View.Number = legalAct.Number;
            if (legalAct.Date == DateTime.MinValue)
            {
                View.Date = DateTime.Now;
            }
            else
            {
                View.Date = legalAct.Date;
            }
        }

        /// <summary>
        /// Empty because the act is written only in Submit.
        /// </summary>
        private void View_Cancel(object sender, EventArgs e)
        {
        }

        private void View_Submit(object sender, EventArgs e)
        {
            Submit();
        }

        private void View_LoadDictionaries(object sender, EventArgs e)
        {
            View.LegislativeBodies = legislativeBodies;

            List<LegalActType> types = new List<LegalActType>();
            var typesArr = Enum.GetValues(typeof(LegalActType));
            foreach (LegalActType type in typesArr)
            {
                types.Add(type);
            }

            View.Types = types;
        }
    }
}
