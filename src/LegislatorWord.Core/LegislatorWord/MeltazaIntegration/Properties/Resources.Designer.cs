// Resources of the legal-basis pane (034); its pictures are blank placeholders (the originals are not in the tree).
namespace LegislatorWord.MeltazaIntegration.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("LegislatorWord.MeltazaIntegration.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap refresh {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RebuildLegalBasis {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RebuildLegalBasis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AddToLegalBasis16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AddToLegalBasis16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap meltaza16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("meltaza16", resourceCulture); }
        }
    }
}
