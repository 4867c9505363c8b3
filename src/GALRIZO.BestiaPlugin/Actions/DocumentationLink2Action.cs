/*
 * Toolbar button that opens the add-on's PDF documentation through the operating system's default
 * handler for the address. Every button property is constant, and Execute only starts that process
 * and returns the action itself.
 */
using System.Drawing;
using GALRIZO.BestiaPlugin.Properties;
using VELVENEX.Editor.Plugins.Core;

namespace GALRIZO.BestiaPlugin.Actions
{
    public class DocumentationLink2Action : IPluginLegislatorActionEx
    {
        public string Caption
        {
            get
            {
                return "Dokumentacja dodatku \"Finanse Publiczne\" (PDF)";
            }
        }

        public string Description
        {
            get
            {
                return "Opis instalacji, konfiguracji i korzystania z dodatku \"Finanse Publiczne\"";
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
                return ActionButtonLocation.Toolbar;
            }
        }

        public int ButtonOrder
        {
            get
            {
                // Shares order 6 with the online documentation button; this one draws a separator
                // before itself.
                return 6;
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

        /// <summary>
        /// True here, so the host draws a separator ahead of this button; the companion
        /// online-documentation action returns false.
        /// </summary>
        public bool SeparatorBefore
        {
            get
            {
                return true;
            }
        }

        public object Execute()
        {
            // Process.Start with an address hands it to the shell's default handler, usually the
            // browser; a failure to start throws from here to the host.
            System.Diagnostics.Process.Start("http://files.vendor.example/download/doc/FinansePubliczne.pdf");
            return this;
        }
    }
}
