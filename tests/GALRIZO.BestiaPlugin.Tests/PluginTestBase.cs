using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using System.Xml.Linq;

// One editor and one plug-in in the process (Plugin.ThisPlugin, LegislatorApiController.Singleton), as in the editor:
// the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GALRIZO.BestiaPlugin.Tests
{
    /// <summary>
    /// The plug-in as the editor has it: the editor in the process, the plug-in made by it, Polish number formats.
    /// </summary>
    public abstract class PluginTestBase
    {
        protected PluginTestBase()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
            Editor = new EditorHost().Install().OpenNewDocument();
            Plugin = new Plugin();
        }

        protected EditorHost Editor { get; }

        protected Plugin Plugin { get; }

        protected static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        /// <summary>
        /// The text of XML or HTML content, its pieces apart.
        /// </summary>
        protected static string Text(string content)
        {
            var root = XElement.Parse("<r>" + System.Text.RegularExpressions.Regex.Replace(content.TrimStart('\uFEFF'), @"<\?xml[^>]*\?>", string.Empty) + "</r>");
            return string.Join("|", root.DescendantNodes().OfType<XText>().Select(t => t.Value.Replace((char)160, (char)32).Trim()).Where(t => t.Length > 0));
        }
    }
}
