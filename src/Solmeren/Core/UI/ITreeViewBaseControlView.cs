/*
 * Describes a tree control view whose nodes T implement ITree<T,V> and carry values of type V.
 * Entities are set through write-only properties, and node clicks, selection, checking, filtering
 * and drag-drop are raised as WinForms events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;
using Solmeren.Core.TreeFramework;

namespace Solmeren.Core.UI
{
    public interface ITreeViewBaseControlView<T,V> where T:class, ITree<T,V> where V:class
    {
        bool CheckBoxes { set; }
        IEnumerable<V> CheckedEntities { get; set; }
        void CollapseAll();
        List<ITree<T,V>> Entities { set; }
        void ExpandAll();
        bool ShowPlusMinus { set; }

        event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseClick;
        event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseDoubleClick;
        event EventHandler<TreeViewEventArgs> AfterSelect;
        /// <summary>
        /// This event uses the TreeViewEventHandler delegate, not the generic EventHandler used by
        /// the events around it.
        /// </summary>
        event TreeViewEventHandler AfterChecked;
        /// <summary>
        /// TreeViewCancelEventArgs has a Cancel flag that handlers can set.
        /// </summary>
        event EventHandler<TreeViewCancelEventArgs> BeforeCheck;
        event EventHandler<EventArgs<string>> AfterFilter;
        event EventHandler<DragEventArgs> TreeViewDragDrop;


    }
}
