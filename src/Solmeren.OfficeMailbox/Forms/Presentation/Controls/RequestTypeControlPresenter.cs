/*
 * Handles the page where the user picks the wizard request type. A selection is written to the
 * master's RequestType, the page is valid only while a type is selected, and GoToNext is forwarded
 * to the master. The pilot-program and RIO checks ask the master and return false when there is
 * none.
 */
using System;
using Solmeren.Common.Interfeces;
using Solmeren.Core.UI;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using EventArgs = System.EventArgs;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class RequestTypeControlPresenter : BaseControlPresenter<IRequestTypeControlView, IMasterPresenter>
    {

        protected override void Initialize()
        {
            base.Initialize();
            View.RequestTypeHasChanged += View_RequestTypeHasChanged;
            View.GoToNext += View_GoToNext;
        }

        public RequestTypeControlPresenter(IRequestTypeControlView view, IMasterPresenter master)
            : base(view, master)
        {

        }
        public bool IsInPIlotProgram()
        {
            if (Master != null)
            {
                return Master.IsInPIlotProgram();
            }
            return false;
        }

        public bool IsRio()
        {
            if (Master != null)
            {

                  return Master.IsRio();
            }
            return false;
        }

        protected override bool IsValid()
        {
            return View.RequestType.HasValue;
        }


        private void View_RequestTypeHasChanged(object sender, System.EventArgs e)
        {
            // Clearing the selection keeps the master's previous type, but validation still fails.
            if (View.RequestType.HasValue)
            {
                Master.RequestType = View.RequestType.Value;
            }
            ValidateInput();
        }

        private void View_GoToNext(object sender, System.EventArgs e)
        {
            Master.GoToNext();
        }
    }
}
