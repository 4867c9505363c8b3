/*
 * Shows a minimize, maximize/restore or close button as a PictureBox with resource bitmaps.
 * Setting ButtonType and the mouse enter and leave events all pick the image through
 * SetButtonPicture. A click acts on the form that contains the button. The maximize image depends
 * on that form's current WindowState, so it is refreshed after each toggle.
 */
using System.Drawing;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash.Properties;

namespace Solmeren.WindowsForms.Splash.Controls
{
    public enum SolmerenControlBoxButtonType
    {
        Minimize,
        Maximize,
        Close
    }

    /// <summary>
    /// Przycisk okna (minimalizuj, maksymalizuj/przywróć, zamknij) rysowany obrazkiem; po najechaniu
    /// myszą ma tło HoverColor i obrazek "hover".
    /// </summary>
    public class SolmerenControlBoxButton : PictureBox
    {
        /// <summary>
        /// Set only through ButtonType, whose setter also refreshes the image.
        /// </summary>
        private SolmerenControlBoxButtonType m_ButtonType;

        public Color HoverColor { get; set; } = Color.White;

        public SolmerenControlBoxButtonType ButtonType
        {
            get { return m_ButtonType; }
            set
            {
                m_ButtonType = value;
                // If the button is not yet on a form, Maximize shows the plain maximize image.
                SetButtonPicture(false);
            }
        }

        public SolmerenControlBoxButton()
        {
            Size = new Size(34, 26);
            SizeMode = PictureBoxSizeMode.CenterImage;
            BackColor = Color.Transparent;
            // HoverColor is read on each enter, so a change takes effect on the next hover.
            MouseEnter += (s, e) => { BackColor = HoverColor; SetButtonPicture(true); };
            MouseLeave += (s, e) => { BackColor = Color.Transparent; SetButtonPicture(false); };
            Click += (s, e) => OnButtonClick();
        }

        public void SetButtonPicture(bool hover)
        {
            var form = FindForm();
            switch (m_ButtonType)
            {
                case SolmerenControlBoxButtonType.Minimize:
                    Image = hover ? Resources.minimize_hover : Resources.minimize_normal;
                    break;
                case SolmerenControlBoxButtonType.Maximize:
                    // A maximized form gets the maximize2 images; no form, or any other state,
                    // gets the maximize ones.
                    if (form != null && form.WindowState == FormWindowState.Maximized)
                        Image = hover ? Resources.maximize2_hover : Resources.maximize2_normal;
                    else
                        Image = hover ? Resources.maximize_hover : Resources.maximize_normal;
                    break;
                case SolmerenControlBoxButtonType.Close:
                    Image = hover ? Resources.close_hover : Resources.close_normal;
                    break;
            }
        }

        private void OnButtonClick()
        {
            var form = FindForm();
            // A click on a button that is not inside a form does nothing.
            if (form == null)
                return;
            switch (m_ButtonType)
            {
                case SolmerenControlBoxButtonType.Minimize:
                    form.WindowState = FormWindowState.Minimized;
                    break;
                case SolmerenControlBoxButtonType.Maximize:
                    form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                    // Refreshes with hover false, so the hover image returns only on the next
                    // mouse enter.
                    SetButtonPicture(false);
                    break;
                case SolmerenControlBoxButtonType.Close:
                    form.Close();
                    break;
            }
        }
    }
}
