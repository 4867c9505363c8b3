using System.Collections.Generic;
using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor.Services.Visitors
{
    /// <summary>
    /// Collects the text runs of a range with their tracking-changes formatting, in document
    /// order. With ColoredTextOnly only coloured runs (the changes) are kept.
    /// </summary>
    public class TrackingChangesDocumentVisitor : DocumentVisitorBase
    {
        public bool ColoredTextOnly { get; set; }

        public List<TrackingChangesRun> Runs { get; } = new List<TrackingChangesRun>();

        public override void Visit(DocumentText text)
        {
            var run = new TrackingChangesRun
            {
                Position = text.Position,
                Length = text.Length,
                Text = text.Text,
                ForeColor = text.TextProperties.ForeColor,
                UnderlineColor = text.TextProperties.UnderlineColor,
                Underline = text.TextProperties.Underline != UnderlineType.None,
                Strikeout = text.TextProperties.Strikeout != StrikeoutType.None
            };

            if (!ColoredTextOnly || run.IsColoredText)
            {
                Runs.Add(run);
            }
        }

        /// <summary>
        /// The runs with each stretch of neighbouring runs of the same change joined into one.
        /// </summary>
        public List<TrackingChangesRun> GetConsolidatedRunList()
        {
            var list = new List<TrackingChangesRun>();
            TrackingChangesRun last = null;

            foreach (var run in Runs)
            {
                if (last != null && last.End == run.Position && last.Same(run))
                {
                    last.Length += run.Length;
                    last.Text += run.Text;
                    continue;
                }

                last = new TrackingChangesRun
                {
                    Position = run.Position,
                    Length = run.Length,
                    Text = run.Text,
                    ForeColor = run.ForeColor,
                    UnderlineColor = run.UnderlineColor,
                    Underline = run.Underline,
                    Strikeout = run.Strikeout
                };
                list.Add(last);
            }

            return list;
        }
    }
}
