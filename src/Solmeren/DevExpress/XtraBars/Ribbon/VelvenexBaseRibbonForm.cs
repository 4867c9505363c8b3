using System;
using System.Windows.Forms;
using Solmeren.Core.UI.Views;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Forma z ribbonmi
    /// </summary>
    public class VelvenexBaseRibbonForm : TopMostRibbonForm, IVelvenexBaseForm, IRibbonFormView
    {
        
        public event EventHandler MdiParentChanged;

        /// <summary>
        /// Hides Form.MdiParent so that setting it raises MdiParentChanged with the new parent,
        /// which may be null, as sender. A set through a plain Form reference skips the event.
        /// </summary>
        public new Form MdiParent
        {
            get { return base.MdiParent; }
            set
            {
                base.MdiParent = value;
                if (MdiParentChanged != null)
                {
                    MdiParentChanged(value, new EventArgs());
                }
            }
        }

        public VelvenexBaseRibbonForm()
        {
            // With this set, only MDI containers of this type take the foreground on first
            // activation.
            ActivateMdiContainerOnly = true;
            // The subscription makes every RaiseSkinChanged re-run UpdateApperance on this form.
            this.SkinChanged += new EventHandler(VelvenexBaseRibbonForm_SkinChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Appearance is applied once at load; later refreshes come through SkinChanged.
            this.UpdateApperance();
        }

        public virtual void UpdateApperance()
        {
        }

        /// <summary>
        /// Czy aktualny skin jest jednym z tych podanych. Nie uwzględnia znaków wielkości i znaków
        /// </summary>
        /// <param name="skinName"></param>
        /// <returns></returns>
        public bool HasSkin(string skinName)
        {
            return DevExpress.XtraEditors.VelvenexBaseFormHelper.HasSkin(skinName, this);
        }

        /// <summary>
        /// Czy aktualny skin jest jednym z tych podanych. Nie uwzględnia znaków wielkości i znaków
        /// </summary>
        /// <param name="skinNames"></param>
        /// <returns></returns>
        public bool HasSkin(params string[] skinNames)
        {
            // A null array, an empty array or no match returns false.
            if (skinNames != null)
                foreach (var skin in skinNames)
                {
                    if (DevExpress.XtraEditors.VelvenexBaseFormHelper.HasSkin(skin, this))
                        return true;
                }

            return false;
        }

       
        public event EventHandler SkinChanged;

        /// <summary>
        /// Rzuci zdarzeniem zmiany skina i zaktualizuje dzieci jeżeli są typu IVelvenexBaseForm
        /// </summary>
        public void RaiseSkinChanged()
        {
            // This form updates before its children; each IVelvenexBaseForm child raises its own event
            // and passes it on to its own children. Children of other types are skipped.
            if (SkinChanged != null) SkinChanged(this, new EventArgs());
            if (this.IsMdiContainer)
            {
                foreach(Form child in this.MdiChildren)
                {
                    if (child is IVelvenexBaseForm)
                    {
                        (child as IVelvenexBaseForm).RaiseSkinChanged();
                    }
                }
            }
        }

        private void VelvenexBaseRibbonForm_SkinChanged(object sender, EventArgs e)
        {
            UpdateApperance();
        }

        void IRibbonFormView.SuspendLayout()
        {
            this.SuspendLayout();
        }

        void IRibbonFormView.ResumeLayout()
        {
            this.ResumeLayout();
        }
    }
}
