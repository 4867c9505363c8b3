using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.Forms;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using VELVENEX.Editor.Plugins.Core;

namespace VELVENEX.Editor.Plugins.Managment.Controls
{
    /// <summary>
    /// The plug-ins page of the options: each loaded plug-in with its icon, name, version, maker
    /// and description, its registration state, and buttons for its options, its registration
    /// (in RegisterDialogForm), its about box and its web page.
    /// </summary>
    public class PluginListControl : XtraUserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };

        public PluginListControl(IMessageBoxControllerSingleton messageBoxController, IPluginManagerControllerSingleton pluginManagerController)
        {
            MessageBoxController = messageBoxController;
            PluginManagerController = pluginManagerController;
            Controls.Add(panel);
        }

        public IMessageBoxControllerSingleton MessageBoxController { get; }
        public IPluginManagerControllerSingleton PluginManagerController { get; }

        public void LoadData()
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            var plugins = PluginManagerController.GetPlugins();
            if (plugins.Count == 0)
            {
                panel.Controls.Add(new LabelControl { Text = "Nie zainstalowano żadnych dodatków.", AutoSize = true, Margin = new Padding(8) });
            }
            foreach (var info in plugins)
            {
                panel.Controls.Add(CreateItem(info.Plugin));
            }
            panel.ResumeLayout();
        }

        /// <summary>
        /// Colours of the texts and the background, following the application's skin.
        /// </summary>
        public void SetStyle(Color foreColor, Color backColor)
        {
            panel.BackColor = backColor;
            foreach (Control item in panel.Controls)
            {
                item.ForeColor = foreColor;
            }
        }

        private Control CreateItem(IPluginLegislator plugin)
        {
            var item = new Panel { Width = 600, Height = 120, Margin = new Padding(8) };
            item.Controls.Add(new PictureBox { Image = plugin.PluginIcon, Location = new Point(0, 0), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom });
            item.Controls.Add(new Label { Text = $"{plugin.PluginName} {plugin.PluginVersion}", Location = new Point(40, 0), AutoSize = true, Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) });
            item.Controls.Add(new Label { Text = plugin.PluginManufacturer, Location = new Point(40, 22), AutoSize = true });
            item.Controls.Add(new Label { Text = plugin.PluginDescription, Location = new Point(40, 40), Size = new Size(560, 34) });
            if (plugin.RegistrationRequired)
            {
                item.Controls.Add(new Label { Text = plugin.IsRegister ? "Zarejestrowany" : "Niezarejestrowany", Location = new Point(40, 74), AutoSize = true });
            }

            var buttons = new FlowLayoutPanel { Location = new Point(40, 90), Size = new Size(560, 30) };
            buttons.Controls.Add(CreateButton("Opcje", () => ShowControl($"Opcje dodatku {plugin.PluginName}", plugin.GetPluginOptionsControl())));
            if (plugin.RegistrationRequired)
            {
                buttons.Controls.Add(CreateButton("Rejestracja", () =>
                {
                    using (var form = DependencyInjectionController.Instance.GetInstance<RegisterDialogForm>())
                    {
                        form.RegistrationControl = plugin.GetPluginRegistrationControl();
                        form.ShowDialog(FindForm());
                    }
                    LoadData();
                }));
            }
            buttons.Controls.Add(CreateButton("O dodatku", () => ShowControl($"O dodatku {plugin.PluginName}", plugin.GetAboutBoxControl())));
            if (plugin.MoreInfoUrl.IsNotNullOrEmpty())
            {
                buttons.Controls.Add(CreateButton("Więcej informacji", () => System.Diagnostics.Process.Start(plugin.MoreInfoUrl)));
            }
            item.Controls.Add(buttons);
            return item;
        }

        private SimpleButton CreateButton(string text, Action action)
        {
            var button = new SimpleButton { Text = text, AutoSize = true };
            button.Click += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    MessageBoxController.ShowException(ex);
                }
            };
            return button;
        }

        private void ShowControl(string title, Control control)
        {
            if (control == null)
            {
                return;
            }
            using (var form = new XtraForm { Text = title, StartPosition = FormStartPosition.CenterParent, Size = new Size(control.Width + 40, control.Height + 60) })
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.ShowDialog(FindForm());
            }
        }
    }
}
