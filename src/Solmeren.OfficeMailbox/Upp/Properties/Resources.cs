using System.IO;

namespace Solmeren.OfficeMailbox.Upp.Properties
{
    /// <summary>
    /// The stylesheets that turn an UPP, an UPO and an ePUAP document into HTML, embedded from the
    /// Resources folder, and the Aspose licence.
    /// </summary>
    internal static class Resources
    {
        internal static string UPP => Read("UPP.xslt");

        internal static string UPO => Read("UPO.xslt");

        internal static string epuap_proposal_style => Read("epuap_proposal_style.xslt");

        /// <summary>
        /// The Aspose licence file is not in the tree: the licence is set from an empty stream.
        /// </summary>
        internal static byte[] Aspose_Total => new byte[0];

        private static string Read(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("Solmeren.OfficeMailbox.Upp.Resources." + name))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
