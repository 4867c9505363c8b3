/*
 * Converts a WinForms DialogResult from an edit form into the EditFormResult that the list
 * presenters act on: OK means refresh, Retry means open a new entity, and every other value,
 * Ignore included, means do nothing.
 */
using System.Windows.Forms;

namespace Solmeren.Core.UI
{
    public static class DialogResultExtension
    {
        public static EditFormResult ToEditFormResult(this DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK:
                    return EditFormResult.Refresh;
                case DialogResult.Retry:
                    return EditFormResult.NewEntity;
                case DialogResult.Ignore:
                    return EditFormResult.Ignore;
                default:
                    return EditFormResult.Ignore;
            }
        }
    }
}
