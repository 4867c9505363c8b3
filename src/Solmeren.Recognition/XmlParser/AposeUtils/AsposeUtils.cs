using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Fonts;
using Aspose.Words.Markup;
using Aspose.Words.Notes;
using Aspose.Words.Replacing;
using Aspose.Words.Tables;
using System.Collections;
using System.Drawing;

namespace XmlParser.AposeUtils
{
    public static class AsposeUtils
    {
        // Splits text of the specified run into two runs.
        // Inserts the new run just after the specified run.
        private static Run SplitRun(Run run, int position)
        {
            Run afterRun = (Run)run.Clone(true);
            afterRun.Text = run.Text.Substring(position);
            run.Text = run.Text.Substring(0, position);
            run.ParentNode.InsertAfter(afterRun, run);
            return afterRun;
        }


        /// <summary>
        /// Highlights every match in yellow and leaves the document text unchanged by skipping the
        /// replacement.
        /// </summary>
        public class ReplaceEvaluatorFindAndHighlight : IReplacingCallback
        {
            ReplaceAction IReplacingCallback.Replacing(ReplacingArgs e)
            {
                // This is a Run node that contains either the beginning or the complete match.
                Node currentNode = e.MatchNode;

                // The first (and may be the only) run can contain text before the match,
                // in this case it is necessary to split the run.
                if (e.MatchOffset > 0)
                    currentNode = SplitRun((Run)currentNode, e.MatchOffset);

                // This array is used to store all nodes of the match for further highlighting.
                ArrayList runs = new ArrayList();

                // Find all runs that contain parts of the match string.
                int remainingLength = e.Match.Value.Length;
                // Collects whole runs while each fits inside the remaining match length; a run
                // longer than the remainder stops the loop.
                while (
                    (remainingLength > 0) &&
                    (currentNode != null) &&
                    (currentNode.GetText().Length <= remainingLength))
                {
                    runs.Add(currentNode);
                    remainingLength = remainingLength - currentNode.GetText().Length;

                    // Select the next Run node.
                    // Find the next run node. Skip over the node if it is not a Run e.g StructuredDocumentTag.
                    do
                    {
                        currentNode = currentNode.NextSibling;
                    } while ((currentNode != null) && (currentNode.NodeType != NodeType.Run));
                }

                // The last run extends past the match, so it is split and only its leading part is
                // highlighted.
                if ((currentNode != null) && (remainingLength > 0))
                {
                    // Split the run if the length of the text in the run exceeds the length of the match.
                    SplitRun((Run)currentNode, remainingLength);
                    runs.Add(currentNode);
                }

                foreach (Run run in runs)
                    run.Font.HighlightColor = System.Drawing.Color.Yellow;

                // Skip keeps the matched text as it is while the search moves on to further
                // matches.
                return ReplaceAction.Skip;
            }
        }





    }
}
