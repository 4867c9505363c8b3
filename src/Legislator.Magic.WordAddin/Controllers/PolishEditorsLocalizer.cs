/*
 * Gives Polish text to DevExpress editors for message box buttons, the error caption, the error
 * provider summary string and the text editor context menu. Any other StringId falls through to
 * the base localizer's text.
 */
using DevExpress.XtraEditors.Controls;

namespace Legislator.Magic.WordAddin.Controllers
{
    public class PolishEditorsLocalizer : Localizer
    {
        #region Properties

        /// <summary>
        /// Reports the culture name of this localizer; the strings below are Polish.
        /// </summary>
        public override string Language
        {
            get { return "pl"; }
        }

        #endregion

        #region Public Methods

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxCancelButtonText:
                    // The "&" marks the access-key letter, so Alt+A triggers Anuluj and Alt+R
                    // triggers P&rzerwij.
                    return "&Anuluj";
                case StringId.XtraMessageBoxAbortButtonText:
                    return "P&rzerwij";
                case StringId.XtraMessageBoxIgnoreButtonText:
                    return "&Ignoruj";
                case StringId.XtraMessageBoxNoButtonText:
                    return "&Nie";
                case StringId.XtraMessageBoxRetryButtonText:
                    return "&Ponów";
                case StringId.XtraMessageBoxYesButtonText:
                    return "&Tak";
                case StringId.CaptionError:
                    return "Anuluj";
                case StringId.ErroProviderSummaryAsteriskString:
                    return "Zastosuj";
                case StringId.TextEditMenuCut:
                    return "Wytnij";
                case StringId.TextEditMenuCopy:
                    return "Kopiuj";
                case StringId.TextEditMenuDelete:
                    return "Usuń";
                case StringId.TextEditMenuPaste:
                    return "Wklej";
                case StringId.TextEditMenuSelectAll:
                    return "Zaznacz wszystko";
                case StringId.TextEditMenuUndo:
                    return "Cofnij";
                default:
                    // Ids not listed above keep the base localizer's text unchanged.
                    return base.GetLocalizedString(id);
            }
        }

        #endregion
    }
}
