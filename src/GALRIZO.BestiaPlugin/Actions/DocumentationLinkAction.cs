/*
 * Describes a File-area editor action that opens the add-in's PDF documentation. The host reads
 * the caption, description, icons, placement and state from these getters, and calling Execute
 * starts a process for the document's address.
 */
using System.Drawing;
using VELVENEX.Editor.Plugins.Core;
using System.Diagnostics;
using GALRIZO.BestiaPlugin.Properties;

namespace GALRIZO.BestiaPlugin.Actions
{
    public class DocumentationLinkAction : IPluginLegislatorActionEx
    {

        public string Caption
        {
            get { return "Dokumentacja dodatku (PDF)"; }
        }

        public string Description
        {
            get { return "Dokumentacja dodatku \"Finanse Publiczne\". Opis instalacji, konfiguracji i korzystania z dodatku."; }
        }

        /// <summary>
        /// The same Help resource is returned for all three icon sizes.
        /// </summary>
        public Bitmap Icon16
        {
            get { return Resources.Help; }
        }

        public Bitmap Icon32
        {
            get { return Resources.Help; }
        }

        public Bitmap Icon48
        {
            get { return Resources.Help; }
        }
        public ActionButtonLocation ButtonLocation
        {
            get { return ActionButtonLocation.File; }
        }

        public int ButtonOrder
        {
            get { return 4; }
        }

        public bool Visible
        {
            get { return true; }
        }

        public bool Enabled
        {
            get { return true; }
        }

        public string MoreInfoUrl
        {
            get { return "http://www.vendor.example/dodatek-bestia"; }
        }

        public bool SeparatorBefore
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the action itself rather than a separate result. Nothing here catches
        /// exceptions, so any exception from Process.Start, for example when no handler exists for
        /// the address, reaches the caller.
        /// </summary>
        public object Execute()
        {
            Process.Start("http://files.vendor.example/download/doc/FinansePubliczne.pdf");
            return this;
        }

    }
}
