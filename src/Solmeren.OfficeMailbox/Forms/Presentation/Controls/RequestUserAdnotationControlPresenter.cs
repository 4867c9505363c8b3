/*
 * Presenter for the annotations page: it is always valid, validates once on construction, and
 * keeps no copy of the text, reading and writing the master's UserAdnotations directly.
 */
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Services;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    public class RequestUserAdnotationControlPresenter : BaseControlPresenter<IRequestUserAdnotationControlView, IMasterPresenter>
    {
        protected override bool IsValid()
        {
            return true;
        }

        public RequestUserAdnotationControlPresenter(IRequestUserAdnotationControlView view, IMasterPresenter master)
            : base(view, master)
        {
            ValidateInput();
        }

        public string UserAdnotation
        {
            get { return Master.UserAdnotations; }
            set { Master.UserAdnotations = value; }
        }
    }
}
