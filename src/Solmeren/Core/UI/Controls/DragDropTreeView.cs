/*
 * Lets a tree view take dropped data: drag-enter and drag-over both set a Move effect when Accepts
 * allows the data, or None otherwise, before the base handlers raise their events.
 */
using System.Windows.Forms;

namespace Solmeren.Core.UI.Controls
{
    /// <summary>
    /// Drzewo, na które można upuszczać przeciągane węzły; przy AllowDropTextOnly przyjmuje tylko
    /// dane tekstowe (TreeViewBaseControl przeciąga tekst węzła).
    /// </summary>
    public class DragDropTreeView : TreeView
    {
        public bool AllowDropTextOnly { get; set; }

        public DragDropTreeView()
        {
            // Without AllowDrop, drag events never reach these overrides.
            AllowDrop = true;
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            drgevent.Effect = Accepts(drgevent) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            drgevent.Effect = Accepts(drgevent) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// With AllowDropTextOnly false, any data is accepted; when true, only data offered as
        /// plain or Unicode text passes.
        /// </summary>
        private bool Accepts(DragEventArgs e)
        {
            return !AllowDropTextOnly || e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.UnicodeText);
        }
    }
}
