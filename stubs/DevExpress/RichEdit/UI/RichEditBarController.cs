// Stand-in for DevExpress XtraRichEdit's bar controller (DevExpress.XtraRichEdit.UI): the component that ties the
// editor's bar and ribbon items to one rich editor at a time. Written from the callers in this tree.
using System.ComponentModel;

namespace DevExpress.XtraRichEdit.UI
{
    public class RichEditBarController : Component
    {
        private RichEditControl control;

        /// <summary>The editor the items work on; setting another one goes through SetControlCore.</summary>
        [DefaultValue(null)]
        public RichEditControl RichEditControl
        {
            get => control;
            set
            {
                if (!ReferenceEquals(control, value)) SetControlCore(value);
            }
        }

        protected virtual void SetControlCore(RichEditControl value) => control = value;
    }
}
