/*
 * Works out a title for the executing assembly. It uses the assembly's title attribute and falls
 * back to the assembly's file name.
 */
namespace LegislatorWord.Document.Main.Extensions
{
    internal static class ObjectExt
    {
        public static string AssemblyTitle
        {
            get
            {
                try
                {
                    object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                    // Only the first title attribute is looked at, and an empty Title falls
                    // through to the file name.
                    if (attributes.Length > 0)
                    {
                        System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
                        if (titleAttribute.Title != "")
                        {
                            return titleAttribute.Title;
                        }
                    }
                    return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                }
                catch
                {
                    // Any reflection or path failure gives an empty title instead of an exception.
                    return string.Empty;
                }
            }
        }

    }
}
