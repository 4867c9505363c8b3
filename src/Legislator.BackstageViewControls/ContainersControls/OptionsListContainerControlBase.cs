using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.BackstageViewControls.ContainersControls
{
    /// <summary>
    /// An options page in its plainest form: a column of labelled editors, each bound to one value
    /// of the configuration. The editors are filled by LoadData (on the first show) and write
    /// back to the configuration as the user changes them; the program saves the configuration.
    /// </summary>
    public abstract class OptionsListContainerControlBase : ContainersControlsBase
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(10) };
        private readonly List<Action> loaders = new List<Action>();

        protected OptionsListContainerControlBase()
        {
            Dock = DockStyle.Fill;
            BackColor = Color.Transparent;
            Controls.Add(panel);
        }

        /// <summary>
        /// Raised after the user changed a value.
        /// </summary>
        public event EventHandler OptionChanged;

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                LoadData();
            }
        }

        public override void LoadData()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime || DataLoading)
            {
                return;
            }
            try
            {
                DataLoading = true;
                loaders.ForEach(x => x());
                base.LoadData();
            }
            finally
            {
                DataLoading = false;
            }
        }

        protected void AddHeader(string text)
        {
            panel.Controls.Add(new LabelControl { Text = text, AutoSize = true, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold), Margin = new Padding(0, 12, 0, 4) });
        }

        protected CheckEdit AddCheck(string caption, Func<bool> get, Action<bool> set)
        {
            var edit = new CheckEdit { Text = caption, Width = 520 };
            loaders.Add(() => edit.Checked = get());
            edit.CheckedChanged += (sender, e) => Changed(() => set(edit.Checked));
            panel.Controls.Add(edit);
            return edit;
        }

        protected TextEdit AddText(string caption, Func<string> get, Action<string> set, bool multiline = false)
        {
            AddCaption(caption);
            var edit = multiline ? new MemoEdit { Width = 500, Height = 80 } : new TextEdit { Width = 500 };
            loaders.Add(() => edit.EditValue = get());
            edit.EditValueChanged += (sender, e) => Changed(() => set(edit.Text));
            panel.Controls.Add(edit);
            return edit;
        }

        protected ComboBoxEdit AddChoice(string caption, string[] items, Func<int> get, Action<int> set)
        {
            AddCaption(caption);
            var edit = new ComboBoxEdit { Width = 500 };
            edit.Properties.Items.AddRange(items);
            loaders.Add(() => edit.SelectedIndex = get());
            edit.SelectedIndexChanged += (sender, e) => Changed(() => set(edit.SelectedIndex));
            panel.Controls.Add(edit);
            return edit;
        }

        protected SimpleButton AddButton(string caption, Action click)
        {
            var button = new SimpleButton { Text = caption, AutoSize = true, Margin = new Padding(0, 8, 0, 0) };
            button.Click += (sender, e) => click();
            panel.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Adds a control of the page's own (a list with its buttons).
        /// </summary>
        protected void AddControl(Control control)
        {
            panel.Controls.Add(control);
        }

        /// <summary>
        /// Fills a control of the page's own on each LoadData.
        /// </summary>
        protected void AddLoader(Action loader)
        {
            loaders.Add(loader);
        }

        private void AddCaption(string caption)
        {
            panel.Controls.Add(new LabelControl { Text = caption, AutoSize = true, Margin = new Padding(0, 6, 0, 2) });
        }

        /// <summary>
        /// Writes a change the user made; changes made while the page fills itself are not written.
        /// </summary>
        private void Changed(Action write)
        {
            if (DataLoading || !IsShown)
            {
                return;
            }
            write();
            OnOptionChanged();
            OptionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnOptionChanged()
        {
        }
    }
}
