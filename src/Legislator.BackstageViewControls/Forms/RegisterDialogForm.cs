using DevExpress.XtraEditors;

namespace Legislator.BackstageViewControls.Forms
{
    /// <summary>
    /// The registration window of a plug-in, which the options' registrar puts in the container. Nothing in the suite
    /// opens it: the plug-ins page shows a plug-in's registration control in its own list.
    /// </summary>
    public class RegisterDialogForm : XtraForm
    {
        public RegisterDialogForm()
        {
            Text = "Rejestracja dodatku";
        }
    }
}
