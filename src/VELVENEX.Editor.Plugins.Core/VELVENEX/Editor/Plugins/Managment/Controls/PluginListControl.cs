/*
 * Lists the plug-ins that the manager controller reports and, for the selected row, shows one of
 * that plug-in's own controls under a row of three buttons. LoadData fills the list and stores
 * each PluginInfo in its row's Tag. Each button reads that Tag back when clicked, asks the plug-in
 * for a control and puts it in the details panel in place of the previous one. An exception thrown
 * while a plug-in builds its control is shown through the message box controller, not thrown on.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Plugins.Managment.Controls
{
    /// <summary>
    /// The plug-ins page of the editor's options: one row a plug-in (name, version, maker, registration) and the
    /// plug-in's own options, registration and about controls for the row chosen.
    /// </summary>
    public class PluginListControl : UserControl
    {
        /// <summary>
        /// MultiSelect off means a button acts on at most one row; HideSelection off keeps that row
        /// highlighted while a button has the focus.
        /// </summary>
        private readonly ListView m_List = new ListView { Dock = DockStyle.Top, Height = 160, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };

        private readonly Panel m_Details = new Panel { Dock = DockStyle.Fill, AutoScroll = true };

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public IPluginManagerControllerSingleton PluginManagerController { get; }

        public PluginListControl(IMessageBoxControllerSingleton messageBoxController, IPluginManagerControllerSingleton pluginManagerController)
        {
            MessageBoxController = messageBoxController;
            PluginManagerController = pluginManagerController;

            m_List.Columns.Add("Dodatek", 220);
            m_List.Columns.Add("Wersja", 80);
            m_List.Columns.Add("Producent", 160);
            m_List.Columns.Add("Rejestracja", 120);
            // The buttons appear in the order they are added. For a plug-in whose
            // RegistrationRequired is false, the registration button only clears the details
            // panel.
            AddButton("Opcje", plugin => plugin.GetPluginOptionsControl());
            AddButton("Rejestracja", plugin => plugin.RegistrationRequired ? plugin.GetPluginRegistrationControl() : null);
            AddButton("O dodatku", plugin => plugin.GetAboutBoxControl());

            // The fill panel is added first because docking lays out the last-added control first;
            // the list then takes the top, the buttons go under it, and the panel fills what is
            // left.
            Controls.Add(m_Details);
            Controls.Add(m_Buttons);
            Controls.Add(m_List);
        }

        public void LoadData()
        {
            // Clearing first lets LoadData run again without duplicating rows.
            m_List.Items.Clear();
            foreach (PluginInfo info in PluginManagerController.GetPlugins())
            {
                var plugin = info.Plugin;
                // The column has three states: not required, required and registered, or required
                // and not registered.
                string registration = !plugin.RegistrationRequired ? "niewymagana" : plugin.IsRegister ? "zarejestrowany" : "niezarejestrowany";
                // A null version leaves the cell empty; the Tag carries the PluginInfo that the
                // buttons read back.
                m_List.Items.Add(new ListViewItem(new[] { plugin.PluginName, plugin.PluginVersion?.ToString(), plugin.PluginManufacturer, registration }) { Tag = info, ToolTipText = plugin.PluginDescription });
            }
            // Selecting the first row gives the buttons a plug-in to act on straight away; with no
            // plug-ins nothing is selected and every button click is ignored.
            if (m_List.Items.Count > 0)
            {
                m_List.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// The page's colours, background first: the plug-ins options page (062) passes the skin's background
        /// colour, then its text colour.
        /// </summary>
        public void SetStyle(Color backColor, Color foreColor)
        {
            ForeColor = m_List.ForeColor = foreColor;
            BackColor = m_List.BackColor = backColor;
        }

        /// <summary>
        /// The button shows the control the plug-in gives for the chosen row; a plug-in's failure is reported, not thrown.
        /// </summary>
        private void AddButton(string caption, Func<VELVENEX.Editor.Plugins.Core.IPluginLegislator, Control> getControl)
        {
            var button = new Button { Text = caption, AutoSize = true };
            button.Click += (sender, e) =>
            {
                var info = m_List.SelectedItems.Cast<ListViewItem>().Select(x => x.Tag as PluginInfo).FirstOrDefault();
                if (info == null)
                {
                    return;
                }
                try
                {
                    // The old control is removed before the plug-in is asked, so a failure or a
                    // null control leaves the panel empty.
                    m_Details.Controls.Clear();
                    var control = getControl(info.Plugin);
                    if (control != null)
                    {
                        control.Dock = DockStyle.Fill;
                        m_Details.Controls.Add(control);
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxController.ShowException(ex);
                }
            };
            m_Buttons.Controls.Add(button);
        }
    }
}
