// Stand-in for DevExpress XtraEditors' localizer (not served): the texts of the editors and of XtraMessageBox's
// buttons; the active localizer is asked for each, and an application puts its own (Polish) one in place.
namespace DevExpress.XtraEditors.Controls
{
    public enum StringId
    {
        XtraMessageBoxCancelButtonText, XtraMessageBoxAbortButtonText, XtraMessageBoxIgnoreButtonText, XtraMessageBoxNoButtonText,
        XtraMessageBoxRetryButtonText, XtraMessageBoxYesButtonText, CaptionError, ErroProviderSummaryAsteriskString,
        TextEditMenuCut, TextEditMenuCopy, TextEditMenuDelete, TextEditMenuPaste, TextEditMenuSelectAll, TextEditMenuUndo
    }

    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();
        public virtual string Language => "English";

        public virtual string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxCancelButtonText: return "Cancel";
                case StringId.XtraMessageBoxAbortButtonText: return "Abort";
                case StringId.XtraMessageBoxIgnoreButtonText: return "Ignore";
                case StringId.XtraMessageBoxNoButtonText: return "No";
                case StringId.XtraMessageBoxRetryButtonText: return "Retry";
                case StringId.XtraMessageBoxYesButtonText: return "Yes";
                case StringId.CaptionError: return "Error";
                case StringId.ErroProviderSummaryAsteriskString: return "*";
                case StringId.TextEditMenuCut: return "Cut";
                case StringId.TextEditMenuCopy: return "Copy";
                case StringId.TextEditMenuDelete: return "Delete";
                case StringId.TextEditMenuPaste: return "Paste";
                case StringId.TextEditMenuSelectAll: return "Select All";
                default: return "Undo";
            }
        }
    }
}
