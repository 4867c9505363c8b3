/*
 * Extension methods that flatten a TreeView into a pre-order list of every node, using the
 * recursive populateNodes. They then save or restore expansion by node name, or search by text or
 * tag. Each call rebuilds the list, so results reflect the tree at that moment.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace System.Windows.Forms
{
    public static class TreeViewExtensions
    {
       public static Dictionary<string, bool> SaveTreeState(this TreeView tree)
       {
           Dictionary<string, bool> treeState = new Dictionary<string, bool>();
           foreach (TreeNode node in tree.GetNodes())
           {
               // Add throws ArgumentException when two nodes share a Name, including two unnamed
               // nodes.
               treeState.Add(node.Name, node.IsExpanded);
           }
           return treeState;
       }
       public static void RestoreTreeState(this TreeView tree, Dictionary<string, bool> treeState)
       {
           foreach (TreeNode node in tree.GetNodes())
           {
               // Nodes whose names are absent from the saved state keep their current expansion.
               if (treeState.ContainsKey(node.Name))
               {
                    if (treeState[node.Name])
                       node.Expand();
                   else
                       node.Collapse();
               }
           }
       }
        public static IEnumerable<TreeNode> GetNodes(this TreeView tv)
        {
            var prop = new Collection<TreeNode>();
            foreach (TreeNode node in tv.Nodes)
            {
                prop.Add(node);
                populateNodes(node, prop);
            }

            return prop.Select(xe => xe);
        }

        public static IEnumerable<TreeNode> FindNodesByText(this TreeView tv, string text)
        {
            var prop = new Collection<TreeNode>();
            foreach (TreeNode node in tv.Nodes)
            {
                prop.Add(node);
                populateNodes(node, prop);
            }

            // Surrounding whitespace and case are ignored, so " Root " matches Text "root"; a null
            // text throws when the filter runs.
            return prop.Where(xe => xe.Text.Trim().ToLower() == text.Trim().ToLower());
        }

        public static TreeNode FindNode<T>(this TreeView tv, T tag)
        {
            var prop = new Collection<TreeNode>();
            foreach (TreeNode node in tv.Nodes)
            {
                prop.Add(node);
                populateNodes(node, prop);
            }

            // Returns the first node in pre-order whose Tag is a T equal to tag, or null.
            return
                prop.Where(x => x.Tag.IsNotNull() && x.Tag is T 
                    && x.Tag.Equals(tag)).FirstOrDefault();
        }

        public static TreeNode FindNode(this TreeView tv, object Tag)
        {
            if (Tag != null)
            {
                var nodes = new Collection<TreeNode>();
                if (tv.Nodes != null)
                {
                    foreach (TreeNode node in tv.Nodes)
                    {
                        // Roots are tested first and return at once; descendants are compared
                        // after all roots are gathered, so Tag 7 matches a TreeNodeTag with Id
                        // "7".
                        if (node.Tag != null && node.Tag is TreeNodeTag && ((TreeNodeTag)node.Tag).Id == Tag.ToString())
                            return node;
                        else
                        {
                            nodes.Add(node);
                            populateNodes(node, nodes);
                        }
                    }
                    var qNodes =
                        nodes.Where(xe => xe.Tag != null && xe.Tag is TreeNodeTag && ((TreeNodeTag)xe.Tag).Id == Tag.ToString());
                    if (qNodes.Count<TreeNode>() > 0)
                        return qNodes.First();
                }
            }
            return null;
        }

        private static void populateNodes(TreeNode parent, Collection<TreeNode> nodes)
        {
            foreach (TreeNode node in parent.Nodes)
            {
                nodes.Add(node);
                populateNodes(node, nodes);
            }
        }

    }    
}
