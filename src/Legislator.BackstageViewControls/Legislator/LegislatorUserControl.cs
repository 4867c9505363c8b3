using System;
using System.Windows.Forms;

namespace Legislator
{
    /// <summary>
    /// Base panel for options screens that raises Shown and calls OnShown once, on its first paint.
    /// </summary>
    public class LegislatorUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Properties & Variables

        /// <summary>
        /// Show event. Use only OnShown function
        /// </summary>
        public event EventHandler Shown;
        private bool _IsShown;
        public bool DataLoaded { get; private set; }

        /// <summary>
        /// Get info if data is shown. Show event is also in this property
        /// </summary>
        public bool IsShown
        {
            get
            {
                // While DataLoading is true IsShown reads false, so a paint during loading fires
                // the first-show logic again on the next paint.
                if (this.DataLoading == true) return false;   // Jak ładuje dane to obsunie się IsShow
                return this._IsShown;
            }
        }

        protected bool DataLoading { get; set; }
        #endregion

        #region Contructors
        public LegislatorUserControl()
            : base()
        {
        }
        #endregion

        #region Methods

        public virtual void LoadData()
        {
            // Overrides that load data should call base so DataLoaded becomes true.
            this.DataLoaded = true;
        }

        /// <summary>
        /// Show Method. After first show there will be run OnShown function which need to be overriden
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The flag is set before raising Shown, so a repaint caused by a handler does not fire
            // it a second time.
            if (this.IsShown == false)   // IsShow chroni przed wielokronym wykonaniem poniższego kodu
            {
                this._IsShown = true;
                if (this.Shown != null) this.Shown(this, e);  // Tu event
                OnShown(this, e);   // Tu wykonanie metody
            }
        }

        /// <summary>
        /// This function runs only once when the user control is painted first time
        /// </summary>
        protected virtual void OnShown(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
