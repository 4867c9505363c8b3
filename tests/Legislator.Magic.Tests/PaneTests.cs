/*
 * Drives Word with the add-in through the Word helper to check the two panes beside an act. It
 * checks the structure pane's tree after a refresh, the styles pane's groups and the style a
 * double-click gives the paragraph, and that hiding both panes with their ribbon buttons is
 * written to Legislator.Data.conf and holds for the next new act. The pane trees are reached
 * through their non-public fields by reflection and read only inside Do, on Word's thread, which
 * owns the controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Legislator.Magic.Document.Model.Styles;
using Legislator.Magic.WordAddin.Controls;
using Xunit;
using WordApi = Microsoft.Office.Interop.Word;

namespace Legislator.Magic.Tests
{
    /// <summary>The structure pane (the act's units) and the styles pane (every style of the act's template) beside the act.</summary>
    public class PaneTests
    {
        /// <summary>
        /// Flattens the tree depth-first, each node before its children, so the order is the order
        /// the tree shows: a chapter, then its articles, then an article's points.
        /// </summary>
        private static IEnumerable<TreeListNode> Nodes(IEnumerable nodes) =>
            nodes.Cast<TreeListNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        /// <summary>The tree that the pane shows (its designer's field).</summary>
        private static TreeList Tree(Control pane, string name) =>
            (TreeList)pane.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);

        /// <summary>
        /// Each test starts its own Word and creates a simple act from the ribbon; the caller
        /// disposes it, which closes a Word still running and deletes its folders.
        /// </summary>
        private static Word NewAct()
        {
            var word = new Word();
            word.Start();
            word.Press("btnCreateSimpleLegalAct");
            return word;
        }

        [Fact]
        public void StructurePane_AfterRefresh_ListsTheUnitsOfTheAct()
        {
            using (var word = NewAct())
            {
                // Each press inserts a unit at the cursor, so the expected list below depends on
                // this order and count: a chapter, two articles, a point.
                foreach (var unit in new[] { "btnChapter", "btnArticle", "btnArticle", "btnPoint" })
                    word.Press(unit);

                // The tree is read only after the pane's refresh button is clicked.
                word.Click("Odśwież");

                var pane = word.Pane<NavigationControl>();
                string[] units = null;
                // Each title is indented by its node's level, but the assertion trims that off, so
                // only the order and text of the units are checked, not their nesting.
                word.Do(() => units = Nodes(Tree(pane, "documentStructureTreeList").Nodes).Select(n => new string(' ', n.Level) + n.GetDisplayText(0).Trim()).ToArray());
                Assert.Equal(new[] { "Rozdział 1.", "Art. 1.", "Art. 2.", "1)" }, units.Select(u => u.Trim()));
            }
        }

        [Fact]
        public void StylesPane_ListsTheTemplatesStylesByGroup_AndADoubleClickedStyleIsGivenToTheParagraph()
        {
            using (var word = NewAct())
            {
                word.Press("btnArticle");
                word.Do(() => word.App.Selection.TypeText("Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia."));
                var pane = word.Pane<StylesTreeControl>();
                string style = null, text = null;
                string[] groups = null;

                word.Do(() =>
                {
                    var tree = Tree(pane, "treeList");
                    groups = tree.Nodes.Cast<TreeListNode>().Select(n => n.GetDisplayText(0)).ToArray();
                    // Picks the first node, in the order shown, whose tag is a style configuration
                    // whose name starts with NIEART_TEKST; if none matches, First throws, and Do
                    // rethrows it as the test's failure.
                    tree.FocusedNode = Nodes(tree.Nodes).First(n => (n.Tag as StyleConfiguration)?.Name?.StartsWith("NIEART_TEKST") == true);
                    // Invokes Control's protected OnDoubleClick, raising the tree's DoubleClick as
                    // a user's double-click would, so the pane gives the focused style to the
                    // paragraph at the cursor.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });
                    // Read in the same Do, so the style and text are those of the paragraph right
                    // after the double-click.
                    style = ((WordApi.Style)word.App.Selection.Paragraphs.First.get_Style()).NameLocal;
                    text = word.App.Selection.Paragraphs.First.Range.Text;
                });

                // The groups are the top-level nodes only; the styles are their children.
                Assert.Contains("Projekt aktu", groups);
                Assert.Contains("Jednostki wyższego stopnia", groups);
                Assert.StartsWith("NIEART_TEKST", style);
                // The paragraph still begins with the article's number before the typed sentence,
                // so taking the style did not replace its content.
                Assert.Equal("Art. 1. Ustawa wchodzi w życie po upływie 14 dni od dnia ogłoszenia.", text.Trim());
            }
        }

        [Fact]
        public void Panes_ClosedByTheirButtons_StayClosedForTheNextAct()
        {
            using (var word = NewAct())
            {
                Assert.NotNull(word.Pane<NavigationControl>());
                Assert.NotNull(word.Pane<StylesTreeControl>());

                // Each button toggles its pane; pressed once with both panes shown, they hide
                // them.
                word.Press("btnShowTree");
                word.Press("ShowAllStyles");

                Assert.Null(word.Pane<NavigationControl>());
                Assert.Null(word.Pane<StylesTreeControl>());
                // Hiding is written to the user's Legislator.Data.conf at once, replacing the true
                // values that Word's constructor wrote there.
                var settings = XElement.Load(Path.Combine(word.Legislator, "Legislator.Data.conf")).Element("EditorSettings");
                Assert.False((bool)settings.Element("StructurePaneVisibility"));
                Assert.False((bool)settings.Element("AllStylesPaneVisibility"));

                // The second act opens with both panes still hidden, as those settings say.
                word.Press("btnCreateSimpleLegalAct");

                Assert.Null(word.Pane<NavigationControl>());
                Assert.Null(word.Pane<StylesTreeControl>());

                // Pressing the structure button again shows only its pane and writes true back,
                // while the styles pane stays hidden.
                word.Press("btnShowTree");

                Assert.NotNull(word.Pane<NavigationControl>());
                Assert.True((bool)XElement.Load(Path.Combine(word.Legislator, "Legislator.Data.conf")).Element("EditorSettings").Element("StructurePaneVisibility"));
            }
        }
    }
}
