namespace Legislator.Updater.Properties
{
    /// <summary>
    /// The updater's pictures (Resources.resx). The first commit has neither the class nor the pictures: each is a
    /// blank placeholder.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Legislator.Updater.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon velvenex
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("velvenex"); }
        }

        internal static System.Drawing.Bitmap bg
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bg"); }
        }

        internal static System.Drawing.Bitmap Dark_Close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Dark_Close"); }
        }
    }
}
