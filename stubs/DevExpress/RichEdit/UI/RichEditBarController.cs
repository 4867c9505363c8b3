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

namespace DevExpress.XtraRichEdit.UI
{
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraRichEdit.Commands;

    /// <summary>The ribbon category of the table tools: shown while its command is available in the editor.</summary>
    public class TableToolsRibbonPageCategory : RibbonPageCategory
    {
        private RichEditControl control;

        /// <summary>The editor whose state shows or hides the category.</summary>
        [DefaultValue(null)]
        public RichEditControl Control
        {
            get => control;
            set
            {
                if (control != null) control.UpdateUI -= OnUpdateUI;
                control = value;
                if (control != null) control.UpdateUI += OnUpdateUI;
                OnUpdateUI(this, System.EventArgs.Empty);
            }
        }

        /// <summary>The command whose availability shows the category (the caret in a table).</summary>
        public virtual RichEditCommandId CommandId => RichEditCommandId.ToolsTableCommandGroup;

        private void OnUpdateUI(object sender, System.EventArgs e)
        {
            bool visible = control != null && CommandId != RichEditCommandId.None && control.CreateCommand(CommandId).CanExecute();
            if (Visible != visible) Visible = visible;
        }
    }
}
