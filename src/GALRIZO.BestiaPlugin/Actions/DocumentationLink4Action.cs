/*
 * Opens the add-on's online documentation from the host's About location rather than the toolbar.
 * The address is the same one the toolbar online-documentation action opens. All properties are
 * constant, and Execute does nothing beyond starting the default handler for that address.
 */
using System.Drawing;
using GALRIZO.BestiaPlugin.Properties;
using VELVENEX.Editor.Plugins.Core;

namespace GALRIZO.BestiaPlugin.Actions
{
    public class DocumentationLink4Action : IPluginLegislatorActionEx
    {
        public string Caption
        {
            get
            {
                return "Dokumentacja dodatku (On-line)";
            }
        }

        public string Description
        {
            get
            {
                return "Dokumentacja dodatku \"Finanse Publiczne\". Opis instalacji, konfiguracji i korzystania z dodatku.";
            }
        }

        public Bitmap Icon16
        {
            get
            {
                return Resources.Help;
            }
        }

        public Bitmap Icon32
        {
            get
            {
                return Resources.Help;
            }
        }

        public Bitmap Icon48
        {
            get
            {
                return Resources.Help;
            }
        }

        public ActionButtonLocation ButtonLocation
        {
            get
            {
                // The About location places this entry apart from the toolbar documentation
                // buttons, which point at the same online address.
                return ActionButtonLocation.About;
            }
        }

        public int ButtonOrder
        {
            get
            {
                // Order 4 within the About location, where the forecast report chooser uses order
                // 3.
                return 4;
            }
        }

        public bool Visible
        {
            get
            {
                return true;
            }
        }

        public bool Enabled
        {
            get
            {
                return true;
            }
        }

        public string MoreInfoUrl
        {
            get
            {
                return "http://www.vendor.example/dodatek-bestia";
            }
        }

        public bool SeparatorBefore
        {
            get
            {
                // False, so no separator is drawn before this entry.
                return false;
            }
        }

        public object Execute()
        {
            // Hands the address to the shell's default handler; a failure to start throws to the
            // host.
            System.Diagnostics.Process.Start("http://files.vendor.example/static/FinansePubliczne/doc");
            return this;
        }
    }
}
