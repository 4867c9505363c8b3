// Stand-in for Aspose.Words (stubs/Aspose): find and replace over the runs of a range, with a callback
// that sees each match and may split runs or format them before choosing to replace or skip.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Words.Replacing;

namespace Aspose.Words
{
    /// <summary>The text of a node and everything below it.</summary>
    public class Range
    {
        private readonly Node node;

        internal Range(Node node)
        {
            this.node = node;
        }

        /// <summary>
        /// Replaces each match of the pattern within the range. The callback, when given, is told the run
        /// where the match starts and the offset in it, and decides whether the match is replaced.
        /// Returns the number of replacements made.
        /// </summary>
        public int Replace(Regex pattern, string replacement, FindReplaceOptions options)
        {
            var scope = node.SelfAndDescendants().OfType<Run>().ToList();
            int count = 0, position = 0;
            while (true)
            {
                string text = string.Concat(scope.Select(r => r.Text));
                var match = position <= text.Length ? pattern.Match(text, position) : Match.Empty;
                if (!match.Success)
                    break;
                int start = 0, index = 0;
                while (index < scope.Count - 1 && start + scope[index].Text.Length <= match.Index)
                    start += scope[index++].Text.Length;
                var before = new HashSet<Node>(scope.Where(r => r.ParentNode != null).SelectMany(r => r.ParentNode.Children));
                var args = new ReplacingArgs(scope[index], match.Index - start, match, replacement);
                var action = options?.ReplacingCallback?.Replacing(args) ?? ReplaceAction.Replace;
                scope = Grow(scope, before);
                if (action == ReplaceAction.Replace)
                {
                    ReplaceText(scope, match.Index, match.Length, args.Replacement);
                    count++;
                    position = match.Index + args.Replacement.Length + (match.Length == 0 ? 1 : 0);
                }
                else
                    position = match.Index + (match.Length == 0 ? 1 : match.Length);
            }
            return count;
        }

        // A callback may split a run of the range: the part it inserts after the run stays in the range.
        private static List<Run> Grow(List<Run> scope, HashSet<Node> before)
        {
            var result = new List<Run>();
            foreach (var run in scope)
            {
                result.Add(run);
                for (var next = run.NextSibling; next is Run added && !before.Contains(added); next = next.NextSibling)
                    result.Add(added);
            }
            return result;
        }

        private static void ReplaceText(List<Run> runs, int at, int length, string replacement)
        {
            int start = 0;
            bool written = false;
            foreach (var run in runs)
            {
                int end = start + run.Text.Length;
                int from = System.Math.Max(at, start), to = System.Math.Min(at + length, end);
                if ((from < to || (length == 0 && at >= start && at <= end)) && !written)
                {
                    run.Text = run.Text.Substring(0, from - start) + replacement + run.Text.Substring(to - start);
                    written = true;
                }
                else if (from < to)
                    run.Text = run.Text.Substring(0, from - start) + run.Text.Substring(to - start);
                start = end;
            }
        }
    }
}

namespace Aspose.Words.Replacing
{
    public enum ReplaceAction { Replace, Skip }

    public interface IReplacingCallback
    {
        ReplaceAction Replacing(ReplacingArgs args);
    }

    public class FindReplaceOptions
    {
        public IReplacingCallback ReplacingCallback { get; set; }
    }

    public class ReplacingArgs
    {
        internal ReplacingArgs(Node matchNode, int matchOffset, Match match, string replacement)
        {
            MatchNode = matchNode;
            MatchOffset = matchOffset;
            Match = match;
            Replacement = replacement;
        }

        /// <summary>The run in which the match starts.</summary>
        public Node MatchNode { get; }

        /// <summary>Where the match starts within MatchNode's text.</summary>
        public int MatchOffset { get; }

        public Match Match { get; }

        internal string Replacement { get; }
    }
}

namespace Aspose.Words.Loading
{
    public class LoadOptions
    {
        public LoadFormat LoadFormat { get; set; }
    }
}

namespace Aspose.Words.Saving
{
    public class SaveOptions
    {
        internal SaveOptions(SaveFormat format)
        {
            SaveFormat = format;
        }

        internal SaveFormat SaveFormat { get; }
    }

    public class HtmlSaveOptions : SaveOptions
    {
        public HtmlSaveOptions(SaveFormat saveFormat) : base(saveFormat)
        {
        }

        public System.Text.Encoding Encoding { get; set; } = System.Text.Encoding.UTF8;
    }
}

// Namespaces the code imports without calling anything in them.
namespace Aspose.Words.Drawing { internal static class NamespacePlaceholder { } }
namespace Aspose.Words.Fields { internal static class NamespacePlaceholder { } }
namespace Aspose.Words.Fonts { internal static class NamespacePlaceholder { } }
namespace Aspose.Words.Markup { internal static class NamespacePlaceholder { } }
namespace Aspose.Words.Notes { internal static class NamespacePlaceholder { } }
namespace Aspose.Words.Rendering { internal static class NamespacePlaceholder { } }
