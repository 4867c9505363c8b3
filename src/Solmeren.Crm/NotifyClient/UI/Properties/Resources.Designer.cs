namespace Solmeren.Crm.NotifyClient.UI.Properties {
    /// <summary>
    /// The pictures of the correspondence windows, from Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Solmeren.Crm.NotifyClient.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap addfile_16x16 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("addfile_16x16", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap attachmentobject_16x16 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("attachmentobject_16x16", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap download_16x16 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("download_16x16", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap removeitem_16x16 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("removeitem_16x16", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap saveto_16x16 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("saveto_16x16", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap sendfile_16x16 {
            get {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("sendfile_16x16", resourceCulture);
            }
        }
    }
}
