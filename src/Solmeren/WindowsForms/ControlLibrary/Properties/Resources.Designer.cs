namespace Solmeren.WindowsForms.ControlLibrary.Properties
{
    /// <summary>
    /// Obrazki kontrolek (Resources.resx); to puste miejsca na obrazki pierwowzoru.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Solmeren.WindowsForms.ControlLibrary.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Certificate
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Certificate"); }
        }

        internal static System.Drawing.Icon PDFFileIcon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("PDFFileIcon"); }
        }
    }
}
