/*
 * Lets a DevExpress Office 2013 backstage view grey out or hide its back button, driven by flags
 * on the owning LegislatorBackstageView. The view info adds Disabled to the button state. The
 * custom button info maps that flag to image 2. The painter skips drawing when ShowBackButton is
 * off.
 */
using DevExpress.XtraBars.Ribbon.ViewInfo;
using Legislator.DependencyInjection;
using Legislator.BackstageViewControls.OptionsControls;

namespace Legislator.BackstageViewControls
{
    /// <summary>
    /// Kontrolki UI.
    /// </summary>
    public class LegislatorOffice2013BackstageViewInfo : Office2013BackstageViewInfo
    {
        public LegislatorOffice2013BackstageViewInfo(DevExpress.XtraBars.Ribbon.BackstageViewControl control) : base(control)
        {
            ;
        }

        /// <summary>
        /// Reads the state held by the button info without going through GetBackButtonState.
        /// </summary>
        protected internal DevExpress.Utils.Drawing.ObjectState BackButtonStateCore 
        {
            get { return this.BackButtonInfo.State; }
        }

        protected override DevExpress.Utils.Drawing.ObjectState GetBackButtonState()
        {
            var view = this.Control as LegislatorBackstageView;
            var result = base.GetBackButtonState();
            // Disabled is OR-ed onto the base state, so other bits such as hover survive; the
            // control must be a LegislatorBackstageView or view is null.
            if (!view.BackButtonEnabled)
            {
                result = result | DevExpress.Utils.Drawing.ObjectState.Disabled;
            }
            return result;
        }

        /// <summary>
        /// Without this custom info, the added Disabled flag would not select image 2.
        /// </summary>
        protected override BackstageViewBackButtonInfo CreateBackButtonInfo()
        {
            return new LegislatorBackstageViewBackButtonInfo(this);
        }
    }

    public class LegislatorBackstageViewBackButtonInfo : BackstageViewBackButtonInfo
    {
        public LegislatorBackstageViewBackButtonInfo(LegislatorOffice2013BackstageViewInfo viewInfo) : base(viewInfo)
        {
        }

        protected override int CalcImageIndex(DevExpress.Utils.Drawing.ObjectState state)
        {
            // Any state carrying the Disabled bit picks image 2, even combined with hover.
            if ((state & DevExpress.Utils.Drawing.ObjectState.Disabled) > 0) return 2;
            return base.CalcImageIndex(state);
        }
    }

    public class LegislatorOffice2013BackstageViewPainter : DevExpress.XtraBars.Ribbon.Drawing.Office2013BackstageViewPainter
    {
        protected override void DrawBackButton(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.XtraBars.Ribbon.ViewInfo.Office2013BackstageViewInfo viewInfo)
        {
            var view = ((BackstageViewInfo)viewInfo).Control as LegislatorBackstageView;
            // Returning here draws nothing, whereas BackButtonEnabled only changes the state.
            if (!view.ShowBackButton) return;
            base.DrawBackButton(cache, viewInfo);
        }
    }
}
