// The strongly typed resources of the add-in (the file Visual Studio generates from Resources.resx): its ribbon's pictures.
namespace GALRIZO.BestiaPlugin.WordAddIn.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("GALRIZO.BestiaPlugin.WordAddIn.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Bestia => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Bestia");

        internal static global::System.Drawing.Bitmap BudgetReport48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("BudgetReport48");

        internal static global::System.Drawing.Bitmap WPF48 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("WPF48");

        internal static global::System.Drawing.Bitmap raport_xml_z_bestii => (global::System.Drawing.Bitmap)ResourceManager.GetObject("raport_xml_z_bestii");

        internal static global::System.Drawing.Bitmap _48x48_wydatki_inwestycyjne => (global::System.Drawing.Bitmap)ResourceManager.GetObject("_48x48_wydatki_inwestycyjne");

        internal static global::System.Drawing.Bitmap _48x48_zadania_zlecone => (global::System.Drawing.Bitmap)ResourceManager.GetObject("_48x48_zadania_zlecone");

        internal static global::System.Drawing.Bitmap GALRIZO_100_2 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("GALRIZO_100_2");
    }
}
