using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor.Services.Visitors;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands
{
    /// <summary>
    /// One tracked change in an editor's document: its range and text, whether it adds or deletes text (or both, when one
    /// author deleted what another added), its author's colours and change number, and its paragraph.
    /// </summary>
    public class TrackingChangeInfo
    {
        public bool Added { get; set; }
        public bool Deleted { get; set; }
        public int ChangeNumber { get; set; }
        public int ParagraphIndex { get; set; }
        public Color TextColor { get; set; }
        public Color UnderlineColor { get; set; }
        public DocumentRange Range { get; set; }
        public string Text { get; set; }
        public bool IsInTable { get; set; }
    }

    public static class TrackingChangeInfoExtensions
    {
        /// <summary>The consolidated runs of the visitor as the changes of the document they were read from.</summary>
        public static List<TrackingChangeInfo> GetConsolidatedRunList(this TrackingChangesDocumentVisitor visitor, Document document)
        {
            var changes = new List<TrackingChangeInfo>();
            foreach (var run in visitor.GetConsolidatedRunList())
            {
                var range = document.CreateRange(run.Position, run.Length);
                changes.Add(new TrackingChangeInfo
                {
                    Added = run.Underline,
                    Deleted = run.Strikeout,
                    ChangeNumber = run.ChangeNumber,
                    ParagraphIndex = document.Paragraphs.Get(document.CreatePosition(run.Position)).Index,
                    TextColor = run.ForeColor,
                    UnderlineColor = run.UnderlineColor,
                    Range = range,
                    Text = document.GetText(range),
                    IsInTable = range.IsInTable(document)
                });
            }
            return changes;
        }

        /// <summary>Whether the range lies in a table of the document (its text is marked as table text).</summary>
        public static bool IsInTable(this DocumentRange range, Document document) => document.GetRtfText(range).Contains(@"\intbl");
    }
}
