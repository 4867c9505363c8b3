using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Plugins.Core
{
    /// <summary>
    /// A small window that a plug-in shows while it sends or builds something: a line of text over a progress bar.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly Label m_Label = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };

        private readonly ProgressBar m_ProgressBar = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100 };

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 56);
            Padding = new Padding(8);
            Controls.Add(m_ProgressBar);
            Controls.Add(m_Label);
        }

        public void SetText(string text)
        {
            m_Label.Text = text;
        }

        public void SetProgress(int percentage)
        {
            m_ProgressBar.Value = percentage;
        }
    }
}
