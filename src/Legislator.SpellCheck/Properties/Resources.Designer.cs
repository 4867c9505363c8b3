namespace Legislator.SpellCheck.Properties
{
    /// <summary>The resources of the spell checker: the Polish Hunspell dictionary and the Polish alphabet.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Legislator.SpellCheck.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>The affix file pl_PL.aff.</summary>
        internal static byte[] AFF => (byte[])ResourceManager.GetObject("AFF");

        /// <summary>The dictionary file pl_PL.dic.</summary>
        internal static byte[] DIC => (byte[])ResourceManager.GetObject("DIC");

        /// <summary>The letters of the Polish alphabet, for the user's dictionary.</summary>
        internal static byte[] PolishAlphabet => (byte[])ResourceManager.GetObject("PolishAlphabet");
    }
}
