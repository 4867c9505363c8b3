/*
 * Builds the add-in's About panel in code, reading its values from AssemblyInfoService. It is a
 * top-down list of labels for the name in bold, the version, the manufacturer and the description,
 * followed by a link to the add-in's page.
 */
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Controls
{
    /// <summary>
    /// Okno "O programie" dodatku: nazwa, wersja, producent, opis i strona dodatku.
    /// </summary>
    public class AboutControl : UserControl
    {
        public AboutControl()
        {
            Size = new System.Drawing.Size(420, 160);
            // The values are copied into labels inside the using block, so the info service is
            // disposed once the panel is built.
            using (var info = new AssemblyInfoService())
            {
                var link = new LinkLabel { AutoSize = true, Text = Plugin.PLUGIN_URL };
                link.LinkClicked += (s, e) => System.Diagnostics.Process.Start(Plugin.PLUGIN_URL);
                var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                layout.Controls.Add(new Label { AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold), Text = info.PluginName });
                layout.Controls.Add(new Label { AutoSize = true, Text = "Wersja " + info.PluginVersion });
                layout.Controls.Add(new Label { AutoSize = true, Text = info.PluginManufacturer });
                // A maximum width of 400 with height 0 wraps the description at 400 pixels and
                // lets it grow downward.
                layout.Controls.Add(new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(400, 0), Text = info.PluginDescription });
                layout.Controls.Add(link);
                Controls.Add(layout);
            }
        }
    }
}
