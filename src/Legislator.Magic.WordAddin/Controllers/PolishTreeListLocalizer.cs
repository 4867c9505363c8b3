/*
 * Gives Polish captions to the expand and collapse items of the TreeList context menu; every other
 * TreeListStringId keeps the base localizer's text.
 */
using DevExpress.XtraTreeList.Localization;

namespace Legislator.Magic.WordAddin.Controllers
{
    public class PolishTreeListLocalizer : TreeListLocalizer
    {
        #region Properties

        public override string Language
        {
            get { return "pl"; }
        }

        #endregion

        #region Public Methods

        public override string GetLocalizedString(TreeListStringId id)
        {
            switch (id)
            {
                case TreeListStringId.MenuExpand:
                    return "Rozwiń";
                case TreeListStringId.MenuExpandAll:
                    return "Rozwiń wszystkie";
                case TreeListStringId.MenuCollapse:
                    return "Zwiń";
                case TreeListStringId.MenuCollapseAll:
                    return "Zwiń wszystkie";
                default:
                    // Only the four expand and collapse ids are overridden here.
                    return base.GetLocalizedString(id);
            }
        }

        #endregion
    }
}
