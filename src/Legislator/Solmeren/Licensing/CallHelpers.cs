// The call helpers of Solmeren.Licensing that are not in the tree: each is the plain call its callers name (a string's
// length, a list's count, a concatenation, ...). The tables MenuLayout and GroupList read come from a resource that
// is not in the tree; it is not rebuilt and nothing here reads it, so reading a table throws and every key is refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

namespace Solmeren.Licensing
{
    /// <summary>
    /// TestWindow reads neither the key nor the stream; each call throws
    /// MissingManifestResourceException, so no byte table is ever returned.
    /// </summary>
    internal static class TextFileResolver
    {
        internal static byte[] TestWindow(long key, Stream stream) =>
            throw new MissingManifestResourceException("The licence tables of Solmeren.Licensing are not part of this build.");
    }

    internal static class GroupList
    {
        /// <summary>
        /// Every index throws. In IntegerCondition.TestWindow this call sits inside the catch, so
        /// this exception escapes there instead of the ArgumentException built by ActivatorSet.
        /// </summary>
        internal static string TestWindow(int index) =>
            throw new MissingManifestResourceException("The licence texts of Solmeren.Licensing are not part of this build.");
    }

    internal static class TelvirixHelper
    {
        /// <summary>
        /// Writes value in binary, left-padded with zeros to bits + 1 characters; value 5, bits 4
        /// gives "101" padded to "00101". Longer results are not cut, and a negative value gives
        /// its 32-bit two's-complement digits.
        /// </summary>
        internal static string DecompressMe(int value, int bits) => Convert.ToString(value, 2).PadLeft(bits + 1, '0');
    }

    internal static class ConnectionScope { internal static DateTime TestWindow() => DateTime.Now; }
    /// <summary>
    /// ref only lets it read the caller's variable; nothing is written back.
    /// </summary>
    internal static class PageToken { internal static long TestWindow(ref DateTime date) => date.Ticks; }
    /// <summary>
    /// A fixed seed gives the same sequence on every run; StubHelper then draws from 0 to max - 1
    /// and throws for a negative max.
    /// </summary>
    internal static class OutlineList { internal static Random TestWindow(int seed) => new Random(seed); }
    internal static class StubHelper { internal static int TestWindow(Random random, int max) => random.Next(max); }
    internal static class EmulatorTable { internal static List<string> TestWindow() => new List<string>(); }
    /// <summary>
    /// Contains uses the default string comparer, which compares ordinally.
    /// </summary>
    internal static class FileStack { internal static bool TestWindow(List<string> list, string item) => list.Contains(item); }
    internal static class StreamManager { internal static void TestWindow(List<string> list, string item) => list.Add(item); }
    internal static class ActivatorService { internal static int TestWindow(List<string> list) => list.Count; }
    internal static class ImageLayout { internal static int TestWindow<T>(List<T> list) => list.Count; }
    internal static class MethodScope { internal static void TestWindow<T>(List<T> list, T item) => list.Add(item); }
    /// <summary>
    /// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
    /// </summary>
    internal static class DomainSet { internal static T TestWindow<T>(List<T> list, int index) => list[index]; }
    internal static class ActivityService { internal static bool TestWindow(string text) => string.IsNullOrEmpty(text); }
    /// <summary>
    /// Null text throws here and in PackageScope, GroupFactory and both Replace helpers, while
    /// ActivityService treats null as empty.
    /// </summary>
    internal static class ToolbarList { internal static int TestWindow(string text) => text.Length; }
    internal static class PackageScope { internal static char TestWindow(string text, int index) => text[index]; }
    internal static class GroupFactory { internal static string TestWindow(string text, int start, int length) => text.Substring(start, length); }
    internal static class DockingPaneProvider { internal static string TestWindow(string first, string second) => string.Concat(first, second); }
    /// <summary>
    /// Replaces every ordinal occurrence, as PluginProvider does; an empty oldValue throws
    /// ArgumentException.
    /// </summary>
    internal static class CommandToken { internal static string TestWindow(string text, string oldValue, string newValue) => text.Replace(oldValue, newValue); }
    internal static class PluginProvider { internal static string TestWindow(string text, string oldValue, string newValue) => text.Replace(oldValue, newValue); }
    /// <summary>
    /// Ordinal and case-sensitive; two nulls count as equal.
    /// </summary>
    internal static class SymbolQueue { internal static bool TestWindow(string first, string second) => string.Equals(first, second); }
    internal static class AssistantToken { internal static string TestWindow(ref char c) => c.ToString(); }
    internal static class DiskHelper { internal static string TestWindow(string format, char c) => string.Format(format, c); }
    internal static class XmlFileStack { internal static Match TestWindow(string text, string pattern, RegexOptions options) => Regex.Match(text, pattern, options); }
    internal static class NodeEventArgs { internal static bool TestWindow(Match match) => match.Success; }
    /// <summary>
    /// Parses a decimal integer in the invariant culture, allowing surrounding white space and a
    /// sign; "007" gives 7, and an empty or non-numeric slice throws FormatException.
    /// </summary>
    internal static class ActionEventArgs { internal static int TestWindow(string text) => int.Parse(text, CultureInfo.InvariantCulture); }
    internal static class WindowType { internal static int TestWindow(string text, NumberStyles styles) => int.Parse(text, styles, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Convert.ToInt32 accepts only bases 2, 8, 10 and 16; "101" in base 2 gives 5.
    /// </summary>
    internal static class PaneScope { internal static int TestWindow(string text, int fromBase) => Convert.ToInt32(text, fromBase); }
    internal static class PcitureType { internal static char TestWindow(int value) => Convert.ToChar(value); }
    internal static class PcitureList { internal static double TestWindow(double x, int y) => Math.Pow(x, y); }
    /// <summary>
    /// Value 8 in base 2 gives 3; value 0 gives negative infinity and a negative value NaN.
    /// </summary>
    internal static class VectorService { internal static double TestWindow(int value, int newBase) => Math.Log(value, newBase); }
    internal static class ViewTree { internal static double TestWindow(double value) => Math.Ceiling(value); }
    internal static class Image { internal static string TestWindow(ref int value) => value.ToString(CultureInfo.InvariantCulture); }
    /// <summary>
    /// A null or empty format acts as general formatting.
    /// </summary>
    internal static class StoreFactory { internal static string TestWindow(ref int value, string format) => value.ToString(format, CultureInfo.InvariantCulture); }
    internal static class NodeProvider { internal static string TestWindow(ref uint value, string format) => value.ToString(format, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Text already longer than width comes back whole.
    /// </summary>
    internal static class ImageProvider { internal static string TestWindow(string text, int width, char padding) => text.PadLeft(width, padding); }
    internal static class MenuHelper { internal static StringBuilder TestWindow() => new StringBuilder(); }
    internal static class SelectionFactory { internal static StringBuilder TestWindow(StringBuilder builder, string text) => builder.Append(text); }
    internal static class AssemblyProvider { internal static string TestWindow(StringBuilder builder) => builder.ToString(); }
    internal static class ActivatorSet { internal static Exception TestWindow(string message) => new ArgumentException(message); }
    /// <summary>
    /// Gives a LicensingFailure, the type Condition.validateRequare throws, where ActivatorSet
    /// gives an ArgumentException.
    /// </summary>
    internal static class TreeNodeInfo { internal static Exception TestWindow(string message) => new LicensingFailure(message); }
}
