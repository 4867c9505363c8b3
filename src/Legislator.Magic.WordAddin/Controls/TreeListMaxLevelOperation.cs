/*
 * A TreeList node operation that records the deepest node Level it visits. Because it starts at 1,
 * the result is never below 1, even when only root-level nodes (level 0) are visited.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace Legislator.Magic.WordAddin.Controls
{
    public class TreeListMaxLevelOperation : TreeListOperation
    {
        public TreeListMaxLevelOperation()
        {
            MaxLevel = 1;
        }

        public int MaxLevel { get; private set; }

        public override void Execute(TreeListNode node)
        {
            if (node.Level > MaxLevel)
                MaxLevel = node.Level;
        }
    }
}
