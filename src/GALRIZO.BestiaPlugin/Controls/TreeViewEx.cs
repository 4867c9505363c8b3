/*
 * A TreeView whose Add, Insert and Remove helpers place nodes tagged with a PlanningDocument
 * either under a given parent or at the root. Each helper raises NodesCountChanged after it
 * changes the tree. Changes made directly through Nodes do not go through these helpers and raise
 * no event.
 */
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Controls
{
	public class TreeViewEx : TreeView
	{
		private Font tagFont = new Font("Helvetica", 8, FontStyle.Bold);

		public event EventHandler NodesCountChanged;

		public TreeViewEx()
		{

		}

		public TreeNode Add(string value, PlanningDocument tag, TreeNode parent)
		{
			var node = new TreeNode(value) { Tag = tag };
			// A null parent puts the new node at the root.
			if (parent != null)
			{
				parent.Nodes.Add(node);
			}
			else
			{
				this.Nodes.Add(node);
			}
			if (NodesCountChanged != null)
				NodesCountChanged(this, EventArgs.Empty);

			return node;
		}

		/// <summary>
		/// The index goes straight to the node collection, so it must lie between zero and that
		/// collection's count.
		/// </summary>
		public TreeNode Insert(string value, PlanningDocument tag, TreeNode parent, int index)
		{
			var node = new TreeNode(value) { Tag = tag };
			if (parent != null)
			{
				parent.Nodes.Insert(index, node);
			}
			else
			{
				this.Nodes.Insert(index, node);
			}
			if (NodesCountChanged != null)
				NodesCountChanged(this, EventArgs.Empty);

			return node;
		}

		public void Remove(TreeNode node)
		{
			// A null node is ignored and raises no event.
			if (node != null)
			{
				if (node.Parent == null)
				{
					this.Nodes.Remove(node);
				}
				else
				{
					node.Remove();
				}
				if (NodesCountChanged != null)
					NodesCountChanged(this, EventArgs.Empty);
			}
		}
	}
}
