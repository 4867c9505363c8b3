/*
 * A full-size overlay placed over a form while signing runs. Static methods find it through the
 * parent form: Start creates, docks and brings it to front and subscribes to the project control's
 * Progress event; WriteText and WriteSubjectName update its labels; End removes it. Each Progress
 * message is copied into the main label.
 */
using Solmeren.Common.Interfeces;

namespace System.Windows.Forms
{
    public partial class SigningWaitControl : DevExpress.XtraEditors.XtraUserControl
    {

        public VELVENEX.IProjectFileControlBase ProjectControl { get; private set; }

        public SigningWaitControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing for a null parent. Any failure, including a null projectControl when
        /// subscribing, is swallowed before the overlay is added, so no overlay is shown.
        /// </summary>
        public static void Start(Form parent, VELVENEX.IProjectFileControlBase projectControl)
        {
            if (parent != null)
            {
                try
                {
                    var control = new SigningWaitControl();
                    control.ProjectControl = projectControl;
                    control.ProjectControl.Progress += control.ProjectControl_Progress;
                    control.Dock = DockStyle.Fill;
                    parent.Controls.Add(control);
                    control.BringToFront();
                }
                catch { }
            }
        }

        /// <summary>
        /// Finds the first SigningWaitControl among all descendants of parent, and does nothing
        /// when there is none. Text is assigned only when it differs from the current text.
        /// </summary>
        public static void WriteText(Form parent, string text)
        {
            if (parent.IsNotNull())
            {
                var c = parent.GetControl<SigningWaitControl>();

                if (c.IsNotNull())
                {
                    if (c.label.Text != text)
                    {
                        c.label.Text = text;
                    }
                }
            }
        }

        public static void WriteSubjectName(Form parent, string text)
        {
            if (parent != null)
            {
                var c = parent.GetControl<SigningWaitControl>();

                if (c.IsNotNull())
                {
                    if (c.lblSubjectName.Text != text)
                    {
                        c.lblSubjectName.Text = text;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the overlay that GetControl finds from the parent's Controls collection.
        /// </summary>
        public static void End(Form parent)
        {
            if (parent != null)
            {
                var c = parent.GetControl<SigningWaitControl>();

                if (c.IsNotNull())
                {
                    parent.Controls.Remove(c);
                }
            }
        }

        /// <summary>
        /// Shows the Entity string of each Progress event in the main label. Any exception from
        /// updating the label is swallowed.
        /// </summary>
        private void ProjectControl_Progress(object sender, EventArgs<string> e)
        {
            try
            {
                if (label.Text != e.Entity)
                {
                    label.Text = e.Entity;
                }
            }
            catch
            { }
        }
    }
}
