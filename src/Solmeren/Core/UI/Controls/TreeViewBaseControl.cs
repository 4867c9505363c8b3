/*
 * Builds a Windows Forms tree from a flat list of ITree entities and links each node to its entity
 * through the node's Tag. Assigning Entities clears the tree and rebuilds it: roots are the
 * entities without a parent, children are found by scanning the whole list, siblings are ordered
 * by Sort, and AfterTreePopulated then rebuilds the depth buttons on the DevExpress toolbar,
 * reapplies SelectedNode and raises HeightChanged. Later edits (AppendNode, DeleteNode, DropNode,
 * EditNode) change the entities list and the node collections together and keep the Deep count in
 * step, calling AfterTreePopulated again whenever Deep changes. Filtering, checkbox cascading,
 * drag and drop behind a confirmation box, and suppression of expand or collapse on double click
 * all work through the shared fields below, and subclasses customise behaviour through the virtual
 * hooks.
 */
using Solmeren.Core.TreeFramework;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.Interfeces;

namespace Solmeren.Core.UI.Controls
{
	/// <summary>
	/// T is the concrete tree entity and V is the payload reached through the entity's Tag. The
	/// constraint on T lets the code cast an ITree&lt;T, V&gt; back to T when it builds nodes.
	/// </summary>
	public class TreeViewBaseControl<T, V> : DevExpress.XtraEditors.XtraUserControl, ITreeViewBaseControlView<T, V> where T : class, ITree<T, V> where V : class
	{
		/// <summary>
		/// Lets PopulateTree pass itself to Control.Invoke, so a call made from another thread is
		/// rerun on the UI thread.
		/// </summary>
		private delegate void HandlePopulateTreeDelegate(List<ITree<T, V>> entities);

		#region Fields

		/// <summary>
		/// Pobiera lub ustawia wartość określającą, czy elementy w kontrolce powinny być przenoszone metodą 
		/// przeciągnij i upuść. Ustawieniem domyślnym jest true.
		/// </summary>
		private bool allowDragAndDropNodes = true;
		/// <summary>
		/// Set by the Before-expand and Before-collapse handlers and cleared by the matching After
		/// handlers, but only when the control is editable. While it is set,
		/// treeView_NodeMouseClick returns early, so a click that expands or collapses a node
		/// neither changes SelectedTreeNode nor opens the popup menu.
		/// </summary>
		private bool isExpandCollaps;

		/// <summary>
		/// Element, który chcemy przenieść.
		/// </summary>
		private System.Windows.Forms.TreeNode sourceNode;

		/// <summary>
		/// Element docelowy.
		/// </summary>
		protected System.Windows.Forms.TreeNode targetNode;

		/// <summary>
		/// When false, Sort returns its input unchanged, so siblings keep the order they have in
		/// the entity list.
		/// </summary>
		private bool sortTree = true;

		/// <summary>
		/// Full, unfiltered list. Search builds its filtered view from it and the clear button
		/// rebuilds the tree from it. AppendNode, DeleteNode and ReplaceEntity keep it matched to
		/// the nodes.
		/// </summary>
		private List<ITree<T, V>> entities;
		/// <summary>
		/// When true, clicks, drags and drops are ignored, the toolbar is hidden and every rebuild
		/// expands the whole tree.
		/// </summary>
		private bool isReadOnly;
		/// <summary>
		/// Last click position on the control surface, recorded by TreeViewBaseControl_MouseClick
		/// and passed on to AppendRootNode.
		/// </summary>
		private int mouseX;
		private int mouseY;
		/// <summary>
		/// Set when Return is pressed in the filter box and cleared only by Search, so leaving the
		/// box runs a filter only if Enter was pressed since the last search.
		/// </summary>
		private bool enterPressed;

		/// <summary>
		/// Określa czy istnieje możliwość przeciągania i upuszczania korzeni.
		/// </summary>
		private bool allowDragAndDropRoots;

		/// <summary>
		/// Worked out on each mouse press in treeView_MouseDown, and read and cleared by the expand
		/// and collapse handlers when double-click suppression is on.
		/// </summary>
		private bool isDoubleClick = false;
		/// <summary>
		/// Position of the previous mouse press in tree coordinates. The next press is compared
		/// against it, and the expand and collapse handlers test it against the node bounds.
		/// </summary>
		private System.Drawing.Point mDown;
		/// <summary>
		/// Time of the previous press in DateTime ticks. Resetting it to 0 stops the next press
		/// from pairing with an earlier one.
		/// </summary>
		private long firstMouseDownTime;
		/// <summary>
		/// Chooses how expand and collapse are handled: when true, double-click toggles on a node
		/// label are cancelled; when false, the isExpandCollaps guard is used instead.
		/// </summary>
		private bool cancelExpandCollapseOnDblClick;

		#endregion

		#region Properties

		/// <summary>
		/// Pobiera lub ustawia widoczność przycisku zarządzaj.
		/// </summary>
		public bool ManageButtonVisibility
		{
			get
			{
				// True only for BarItemVisibility.Always, so any other visibility reads back as
				// false.
				return btnManage.Visibility == BarItemVisibility.Always;
			}
			set
			{
				if (value)
				{
					btnManage.Visibility = BarItemVisibility.Always;
				}
				else
				{
					btnManage.Visibility = BarItemVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Write-only switch for the double-click suppression mode used by treeView_BeforeExpand
		/// and treeView_BeforeCollapse.
		/// </summary>
		public bool CancelExpandCollapseOnDblClick
		{
			set
			{
				this.cancelExpandCollapseOnDblClick = value;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia wartość określającą, czy lista ma być sortowana. Ustawieniem domyślnym jest true.
		/// </summary>
		public bool SortTree
		{
			set { this.sortTree = value; }
		}

		/// <summary>
		/// Wybrany element.
		/// </summary>
		protected System.Windows.Forms.TreeNode SelectedTreeNode { get; set; }

		/// <summary>
		/// Określia czy istnieje możliwość przeciągania i upszczania korzeni.
		/// </summary>
		public bool AllowDragAndDropRoots
		{
			// Read only by CanDrag. When false, root nodes cannot start a drag.
			set { this.allowDragAndDropRoots = value; }
		}

		/// <summary>
		/// Pobiera lub ustawia wartość określajacą czy elementy w kontrolce powinny być przenoszone metodą przeciągnij i upuść.
		/// </summary>
		public bool AllowDragAndDropNodes
		{
			set { this.allowDragAndDropNodes = value; }
			get { return this.allowDragAndDropNodes; }
	}

		/// <summary>
		/// Wskazuje wybrany element, na widoku kontrolki jak i w drzewie po zmianie wartości.
		/// </summary>
		public V SelectedNode { protected get; set; }

		/// <summary>
		/// Pobiera lub ustawia zaznaczone elementy w kontrolce.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<V> CheckedEntities
		{
			set
			{
				// Each root is handed to SetCheckedNodes, which recurses through the whole
				// subtree. A node whose payload is in the value is checked, and its ancestors are
				// checked and expanded. Every other node is unchecked. Parents are visited before
				// their children, so an ancestor checked because of a descendant stays checked.
				foreach (System.Windows.Forms.TreeNode node in this.TreeView.Nodes)
				{
					this.SetCheckedNodes(node, value);
				}
			}

			get
			{
				List<V> entities = new List<V>();
				// Walks the tree depth first and keeps descending under unchecked nodes, so a
				// checked grandchild is reported even when its parent is unchecked.
				GetCheckedNodes(entities, this.TreeView.Nodes);
				return entities;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia zaznaczone elementy w kontrolce.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<V> AllCheckedEntities
		{
			set
			{
				foreach (System.Windows.Forms.TreeNode node in this.TreeView.Nodes)
				{
					// Same walk as CheckedEntities, except that SetAllCheckedNodes only expands
					// ancestors and does not check them, so the check marks match the given set
					// exactly.
					this.SetAllCheckedNodes(node, value);
				}
			}

			get
			{
				List<V> entities = new List<V>();
				// Unlike GetCheckedNodes, this reads each payload through the ITree Tag and makes
				// no direct check for a V.
				GetAllCheckedNodes(entities, this.TreeView.Nodes);
				return entities;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia listę w drzewie.
		/// </summary>
		public List<ITree<T, V>> Entities
		{
			get
			{
				return this.entities;
			}

			set
			{
				// Assigning any list, even the current one, clears and rebuilds every node, which
				// drops an active filter and any check marks.
				this.entities = value;
				this.PopulateTree(this.entities);
			}
		}

		/// <summary>
		/// Pobiera głębokość drzewa,
		/// </summary>
		protected int Deep { get; set; }

		/// <summary>
		/// Menu wywoływane po wcisnięciu prawego przycisku myszki.
		/// </summary>
		protected ContextMenuStrip PopupMenu { get; set; }

		/// <summary>
		/// Drzewo.
		/// </summary>
		protected System.Windows.Forms.TreeView TreeView
		{
			get
			{
				// Returns the same instance as RealTreeView, typed as the base TreeView.
				return this.treeView;
			}
		}

		/// <summary>
		/// DragDropTreeView
		/// </summary>
		protected DragDropTreeView RealTreeView
		{
			get
			{
				return this.treeView;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia wyświetlanie pól wyboru w drzewie.
		/// </summary>
		public bool CheckBoxes
		{
			set
			{
				// Turning checkboxes on or off also shows or hides the check-all and uncheck-all
				// toolbar buttons.
				this.treeView.CheckBoxes = value;

				if (value)
				{
					this.btnUncheck.Visibility = this.btnCheck.Visibility = BarItemVisibility.Always;
				}
				else
				{
					this.btnUncheck.Visibility = this.btnCheck.Visibility = BarItemVisibility.Never;
				}
			}

			get
			{
				return this.treeView.CheckBoxes;
			}
		}

		/// <summary>
		/// Pobiera sugerowaną wysokość kontrolki.
		/// </summary>
		public int PreferredHeight
		{
			get
			{
				// Worked out on each read from the nodes currently visible; see
				// GetPreferredHeight.
				return this.GetPreferredHeight();
			}
		}

		/// <summary>
		/// Pobiera lub ustawia, czy przeciąganie i upuszczanie obiektu jest włączone.
		/// </summary>
		public bool AllowDragAndDrop
		{
			// Sets the tree's AllowDrop, which decides whether drops reach treeView_DragDrop. It
			// is separate from AllowDragAndDropNodes, which CanDrag and CanDrop check.
			set { this.treeView.AllowDrop = value; }
		}

		/// <summary>
		/// Pobiera lub ustawia wyświetlanie plusa i minusa.
		/// </summary>
		public bool ShowPlusMinus
		{
			set { this.treeView.ShowPlusMinus = value; }
		}

		/// <summary>
		/// Pobiera lub ustawia styl obramowania.
		/// </summary>
		public BorderStyle BorderStyle
		{
			set
			{
				this.treeView.BorderStyle = value;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia właściwość dostępności edycji drzewa.
		/// </summary>
		public bool IsReadOnly
		{
			set
			{
				this.isReadOnly = value;
				// Read-only mode hides the whole menu bar and the plus/minus glyphs, and through
				// IsEditable it also hides the add-root button. IsEditable is virtual, so a
				// subclass override runs as part of this assignment.
				this.menuBar.Visible = this.treeView.ShowPlusMinus = IsEditable = !value;
				// Hides the filter box and the filter and clear buttons when read-only.
				this.ShowFilter = !value;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia właściwość dostępności dodawania nowego korzenia.
		/// </summary>
		public bool IsRootAddableble
		{
			set
			{
				// Writes the same button as IsEditable and IsReadOnly, so whichever of these is
				// set last decides whether add-root is visible.
				this.btnAddRoot.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
			}
		}

		/// <summary>
		/// Pobiera lub ustawia filtrowanie w drzewie
		/// </summary>
		public bool ShowFilter
		{
			set
			{
				// Shows or hides the filter text box together with its filter and clear buttons.
				this.btnSearch.Visibility = this.btnClear.Visibility = this.btnFilterText.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
			}
		}
		
	public virtual bool IsEditable
		{
			set
			{
				// The base version toggles only the add-root button. Overrides can hide further
				// editing items.
				this.btnAddRoot.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Występuje przy upuszczeniu obiektu na drzewo, zastępując domyślną obsługę upuszczenia.
		/// </summary>
		public event EventHandler<System.Windows.Forms.DragEventArgs> TreeViewDragDrop;

		/// <summary>
		/// Występuje po podwójnym kliknięciu elementu drzewa.
		/// </summary>
		public event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseDoubleClick;
		/// <summary>
		/// Raised for both left and right clicks. On a right click it is raised before the popup
		/// menu opens.
		/// </summary>
		public event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseClick;
		
		/// <summary>
		/// Występuje kiedy zostanie upuszczony element podczas przenoszenia metoda przeciągnij i upuść.
		/// </summary>
		public event EventHandler<Common.Interfeces.EventArgs<ITree<T, V>, ITree<T, V>, ITree<T, V>>> NodeDragDrop;
		
		/// <summary>
		/// Występuje po wybraniu elementu z drzewa.
		/// </summary>
		public event EventHandler<System.Windows.Forms.TreeViewEventArgs> AfterSelect;
		
		/// <summary>
		/// Wystepuje kiedy zmienimy właściwość zaznaczania checkboxów
		/// </summary>
		public event System.Windows.Forms.TreeViewEventHandler AfterChecked;

		/// <summary>
		/// Wystepuje kiedy wywoymy ogolny guzik zarzdzania.
		/// </summary>
		public event EventHandler GlobalManage;

		/// <summary>
		/// Występuje przed zaznaczeniem hasł w drzewie
		/// </summary>
		public event EventHandler<TreeViewCancelEventArgs> BeforeCheck;

		/// <summary>
		/// Występuje kiedy zmieni się wysokość kontrolki.
		/// </summary>
		public event EventHandler<Common.Interfeces.EventArgs<int>> HeightChanged;

		/// <summary>
		/// Występuje po filtrowaniu.
		/// </summary>
		public event EventHandler<Common.Interfeces.EventArgs<string>> AfterFilter;

		/// <summary>
		/// Występuje po ustawieniu kolorów dla drzewa w widoku.
		/// </summary>
		public event EventHandler<EventArgs> SetAppearance;

		/// <summary>
		/// Występuje po zbudowaniu całego drzewa.
		/// </summary>
		public event EventHandler AfterTreePopulate;

		/// <summary>
		/// Występuje przed zaznaczeniem wezła
		/// </summary>
		public event EventHandler<TreeViewCancelEventArgs> BeforeSelect;

		#endregion

		#region Constructors

		public TreeViewBaseControl()
		{
			// All child controls and event wiring are created in InitializeComponent.
			this.InitializeComponent();
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Rozwija całe drzewo
		/// </summary>
		private void btnExpand_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The wait cursor covers the whole expand and is set back to Default afterwards.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.ExpandAll();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Zaznacza wszystkie elementy drzewa
		/// </summary>
		private void btnCheck_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Each root is checked and then CheckChildren checks every descendant. The resulting
			// AfterCheck events carry a non-user action, so OnNodeCheck does not cascade them
			// again, although any AfterChecked subscriber still receives each one.
			foreach (System.Windows.Forms.TreeNode node in this.treeView.Nodes)
			{
				node.Checked = true;
				this.CheckChildren(node);
			}
		}

		/// <summary>
		/// Odznacza wszystkie elementy drzewa
		/// </summary>
		private void btnUncheck_ItemClick(object sender, ItemClickEventArgs e)
		{
			foreach (System.Windows.Forms.TreeNode node in this.treeView.Nodes)
			{
				node.Checked = false;
				// UncheckChildren descends only into nodes that were checked, so a checked
				// grandchild under an unchecked child keeps its mark.
				UncheckChildren(node);
			}
		}

		/// <summary>
		/// Zamyka całe drzewo.
		/// </summary>
		private void btnCollaps_ItemClick(object sender, ItemClickEventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.CollapseAll();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void btnCustomExpand_Click(object sender, ItemClickEventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// The Tag is the depth number stored by AfterTreePopulated. Example with Deep 4 and
			// the "3" button: roots are expanded, ExpandChildNodes expands the level-2 nodes and
			// collapses the level-3 nodes, so three levels are shown.
			int deep = (int)e.Item.Tag;
			if (deep > 0)
			{
				// The deepest button expands everything and the "1" button collapses everything,
				// which skips the per-node walk.
				if (deep == this.Deep)
				{
					this.ExpandAll();
				}
				else if (deep == 1)
				{
					this.CollapseAll();
				}
				else
				{
					// Hiding the tree during many expand calls avoids a repaint for each node.
					this.TreeView.Visible = false;
					foreach (System.Windows.Forms.TreeNode node in this.treeView.Nodes)
					{
						node.Expand();
						this.ExpandChildNodes(node, deep);
					}

					this.TreeView.Visible = true;
				}
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Dodaje nowy korzeń.
		/// </summary>
		protected void btnAddRoot_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Uses the last position clicked on the control surface, not a position inside the
			// tree.
			this.AppendRootNode(e, this.mouseX, this.mouseY);
		}

		/// <summary>
		/// Filtruje hasła.
		/// </summary>
		private void btnSearch_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Search rebuilds the nodes, so SetAppearance is raised afterwards to let subscribers
			// restyle them.
			this.Search();

			if (this.SetAppearance != null)
			{
				this.SetAppearance(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Czyści filtr i ustawia wszystkie hasła.
		/// </summary>
		private void btnClear_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Does nothing when the filter box is already empty. Otherwise it clears the box,
			// rebuilds from the full list and raises SetAppearance.
			if (this.btnFilterText.EditValue != null)
			{
				this.btnFilterText.EditValue = null;
				this.PopulateTree(this.entities);

				if (this.SetAppearance != null)
				{
					this.SetAppearance(this, new System.EventArgs());
				}
			}
		}

		/// <summary>
		/// Filtruje po opuszczeniu kontrolki, jesli wcisnieto Enter;
		/// </summary>
		private void repositoryItemTextEdit3_Leave(object sender, System.EventArgs e)
		{
			// Leaving the filter box filters only if Return was pressed in it first. Search clears
			// the flag again.
			if (this.enterPressed)
			{
				this.Search();
			}
		}

		private void repositoryItemTextEdit3_KeyDown(object sender, KeyEventArgs e)
		{
			// Only Return sets the flag. Other keys leave it as it is.
			if (e.KeyCode == Keys.Return)
			{
				this.enterPressed = true;
			}
		}

		/// <summary>
		/// Empty hook reached from the toolbar save button through btnSave_ItemClick.
		/// </summary>
		protected virtual void btnSave_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Empty hook reached from the manage check item through btnManage_CheckedChanged.
		/// </summary>
		protected virtual void cbxManage_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Wywala nam w tym momencie zdarzenie naciśnięcia prawego przycisku myszki
		/// </summary>
		private void treeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			// Read-only mode ignores every click, so SelectedTreeNode is not changed.
			if (this.isReadOnly)
			{
				return;
			}

			// Ignores the click that belongs to an expand or collapse still in progress; see
			// isExpandCollaps.
			if (this.isExpandCollaps)
			{
				return;
			}

			// SelectedTreeNode decides where AppendNode and AppendNodes insert and which node
			// EditNode and DeleteNode act on.
			SelectedTreeNode = e.Node;

			if (e.Button == MouseButtons.Right)
			{
				if (this.NodeMouseClick != null)
				{
					this.NodeMouseClick(this, e);
				}

				// The popup opens after the subscribers have run, so they can adjust PopupMenu
				// first.
				this.PopupContextMenu(e.Node, e.X, e.Y);
			}
			else
			{
				if (this.NodeMouseClick != null)
				{
					this.NodeMouseClick(this, e);
				}
			}
		}

		/// <summary>
		/// Sprawdzamy czy checkBoxy maja byc zaznaczane.
		/// </summary>
		private void treeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Routed through the virtual OnNodeCheck so subclasses can replace the cascade.
			this.OnNodeCheck(sender, e);
		}

		/// <summary>
		/// Wywala nam w tym zdarzenie na doublClick, same zaznaczymy czy chcemy na innych wrzuta dac.
		/// </summary>
		private void treeView_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			// Read-only mode does not forward double clicks.
			if (this.isReadOnly)
			{
				return;
			}

			if (this.NodeMouseDoubleClick != null)
			{
				this.NodeMouseDoubleClick(this, e);
			}
		}

		/// <summary>
		/// Najpierw jest MouseDown wiec sprawdzamy czy przycisk byl wcisniety w miejscu takim samym jak nastepne podklikniecie
		/// oraz sprawdzamy czy upłynął mniej niż średni czas podwójnego klikniecia.
		/// </summary>
		private void treeView_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// A press counts as the second half of a double click only if it lands on exactly
				// the same pixel and comes within SystemInformation.DoubleClickTime milliseconds
				// of the previous press. Ticks are 100 ns, hence the factor of 10000. Example:
				// with DoubleClickTime 500 the limit is 5,000,000 ticks, so a second press at the
				// same point 300 ms later sets the flag, while moving even one pixel clears it.
				this.isDoubleClick = (this.mDown.X.Equals(e.X) && this.mDown.Y.Equals(e.Y)) && !(DateTime.Now.Ticks - this.firstMouseDownTime > System.Windows.Forms.SystemInformation.DoubleClickTime * 10000L);
				this.mDown = new Point(e.X, e.Y);
				this.firstMouseDownTime = DateTime.Now.Ticks;
			}
			catch
			{
				// Any failure during detection treats the press as a single click.
				isDoubleClick = false;
			}
		}

		/// <summary>
		/// Tutaj blokujemy zwijanie elementu jak podklikaliśmy w plusiku.
		/// </summary>
		private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			// Example for the check below: for a node whose bounds start at X 40, the threshold is
			// 21, so a press at X 30 cancels the toggle and a press at X 15 lets it go through.
			if (this.cancelExpandCollapseOnDblClick)
			{
				if (this.isDoubleClick && e.Action.Equals(System.Windows.Forms.TreeViewAction.Collapse))
				{
					// Jeśli pracujemy w trybie podglądu
					// to anulowanie następuje zawsze,
					// gdy podwójne kliknięcie lewym przyciskiem myszy
					// następuje na etykiecie węzła. W
					// przciwnym wypadku (drugie kliknięcie
					// w plusiku lub w pustym miejscu na
					// linii) kliknięcie jest uznawane za
					// pojedyncze i anulowanie nie następuje.
					e.Cancel = (this.mDown.X > (e.Node.Bounds.X - 19));
				}
				else
				{
					// Forgets the earlier press so it cannot pair with the next one.
					this.firstMouseDownTime = 0;
				}

				// Cleared after every toggle, so one double click cancels at most one expand or
				// collapse.
				this.isDoubleClick = false;
			}
			else
			{
				if (!this.isReadOnly)
				{
					// Marks an expand or collapse as in progress; treeView_AfterCollapse clears
					// the mark.
					this.isExpandCollaps = true;
				}
			}
		}

		/// <summary>
		/// Sprawdzamy czy po zwinieci nie ustawic na trybie edycji bo nam zostanie po zwinieciu zaznaczony element.
		/// </summary>
		private void treeView_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			// The preferred height depends on how many nodes are visible, so it is reported after
			// every collapse.
			this.OnHeightChanged();

			if (!this.isReadOnly)
			{
				this.isExpandCollaps = false;
			}
		}

		/// <summary>
		/// Tutaj blokujemy rozwijanie elementu jak podklikaliśmy w plusiku.
		/// </summary>
		private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Same suppression rule as treeView_BeforeCollapse, applied to expand actions.
			if (this.cancelExpandCollapseOnDblClick)
			{
				if (this.isDoubleClick && e.Action.Equals(System.Windows.Forms.TreeViewAction.Expand))
				{
					// Jeśli pracujemy w trybie podglądu
					// to anulowanie następuje zawsze,
					// gdy podwójne kliknięcie lewym przyciskiem myszy
					// następuje na etykiecie węzła. W
					// przciwnym wypadku (drugie kliknięcie
					// w plusiku lub w pustym miejscu na
					// linii) kliknięcie jest uznawane za
					// pojedyncze i anulowanie nie następuje.
					e.Cancel = (this.mDown.X > (e.Node.Bounds.X - 19));
				}
				else
				{
					this.firstMouseDownTime = 0;
				}

				this.isDoubleClick = false;
			}
			else
			{
				if (!this.isReadOnly)
				{
					this.isExpandCollaps = true;
				}
			}
		}

		/// <summary>
		/// Sprawdzamy czy po rozwinieciu nie ustawic na trybie edycji bo nam zostanie po rozwinieciu zaznaczony element.
		/// </summary>
		private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// Reports the new height after each expand and clears the in-progress mark set in
			// treeView_BeforeExpand.
			this.OnHeightChanged();

			if (!this.isReadOnly)
			{
				this.isExpandCollaps = false;
			}
		}

		private void treeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// If the dragged item is not a TreeNode, the cast gives null and DragItem returns
			// without starting a drag.
			this.DragItem(e.Item as System.Windows.Forms.TreeNode);
		}

		private void treeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// When TreeViewDragDrop has subscribers, they replace the default drop handling
			// completely.
			if (this.TreeViewDragDrop != null)
			{
				this.TreeViewDragDrop(sender, e);
				return;
			}

			// DragEventArgs carries screen coordinates, so they are converted to tree coordinates
			// before hit testing. Dropping on empty space gives a null target, which DragDropItem
			// treats as a request to make the node a root.
			Point clientPoint = this.treeView.PointToClient(new Point(e.X, e.Y));
			System.Windows.Forms.TreeNode target = this.treeView.GetNodeAt(clientPoint);
			this.DragDropItem(target);
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (this.AfterSelect != null)
			{
				this.AfterSelect(sender, e);
			}
		}

		private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (this.BeforeSelect != null)
			{
				this.BeforeSelect(sender, e);
			}
		}

		private void treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if (this.BeforeCheck != null)
			{
				this.BeforeCheck(sender, e);
			}
		}

		private void TreeViewBaseControl_MouseClick(object sender, MouseEventArgs e)
		{
			// Only clicks on the control itself, outside the tree, are recorded here.
			this.mouseX = e.X;
			this.mouseY = e.Y;
		}

		#endregion

		#region Metody

		protected virtual void OnNodeCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// An AfterChecked subscriber replaces the built-in parent and child cascade.
			if (this.AfterChecked != null)
			{
				this.AfterChecked(sender, e);
				return;
			}

			// Only changes made by mouse or keyboard cascade. The Checked assignments made by the
			// cascade itself raise AfterCheck with another action, which stops the recursion here.
			if ((e.Action == TreeViewAction.ByMouse) || (e.Action == TreeViewAction.ByKeyboard))
			{
				if (e.Node.Checked)
				{
					// Checking a node checks all its descendants and all its ancestors.
					this.CheckChildren(e.Node);
					this.CheckParent(e.Node);
				}
				else
				{
					// Unchecking a node unchecks an ancestor only when none of that ancestor's
					// children is still checked, and it also unchecks the descendants that were
					// checked.
					this.UncheckParent(e.Node);
					TreeViewBaseControl<T, V>.UncheckChildren(e.Node);
				}
			}
		}

		/// <summary>
		/// Upuszczamy węzeł.
		/// </summary>
		protected void DragDropItem(System.Windows.Forms.TreeNode target)
		{
			if (this.isReadOnly)
			{
				return;
			}

			// Needs DragItem to have stored the source node first.
			if (sourceNode.IsNull())
			{
				return;
			}

			targetNode = target;

			// Dropping a node on itself or on its current parent would not move it, so nothing
			// happens.
			if (sourceNode != targetNode && sourceNode.Parent != targetNode)
			{
				if (!this.CanDrop(sourceNode, targetNode))
				{
					return;
				}

				// Asks for confirmation in an XtraMessageBox titled with Application.ProductName.
				// Any answer other than Yes cancels the move.
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this.MoveConfirmationMessage(sourceNode, targetNode), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
				{
					return;
				}

				if (targetNode != null)
				{
					if (this.NodeDragDrop != null)
					{
						// No node is moved here. NodeDragDrop receives the dragged entity, its
						// parent's entity (null for a root) and the target entity. DropNode can
						// then apply the move with the updated entities, using the sourceNode and
						// targetNode fields set here.
						this.NodeDragDrop(this, new Common.Interfeces.EventArgs<ITree<T, V>, ITree<T, V>, ITree<T, V>>(sourceNode.Tag as ITree<T, V>, sourceNode.Parent != null ? sourceNode.Parent.Tag as ITree<T, V> : null, targetNode.Tag as ITree<T, V>));
					}
				}
				else
				{
					// Dropping on empty space moves the node to the root level directly, without
					// raising NodeDragDrop.
					this.SetNodeAsRoot();
				}
			}
		}

		public void DragItem(System.Windows.Forms.TreeNode node)
		{
			if (this.isReadOnly)
			{
				return;
			}

			if (node.IsNull())
			{
				return;
			}

			// The source is stored before CanDrag is checked and is kept even when the drag is
			// refused.
			this.sourceNode = node;
			if (this.CanDrag(this.sourceNode))
			{
				// The drag carries the node's text as a string and allows either Move or Copy.
				this.DoDragDrop(node.ToString(), System.Windows.Forms.DragDropEffects.Move | System.Windows.Forms.DragDropEffects.Copy);
			}
		}

		protected void SetSelectedTreeNode(ITree<T, V> entity)
		{
			// The recursive overload uses null as its "not found yet" signal, so the field must be
			// cleared first.
			this.SelectedTreeNode = null;
			this.SetSelectedTreeNode(entity, this.treeView.Nodes);
		}

		private void OnHeightChanged()
		{
			if (this.HeightChanged != null)
			{
				// The event carries the height worked out by GetPreferredHeight at this moment.
				this.HeightChanged(this, new Common.Interfeces.EventArgs<int>(this.PreferredHeight));
			}
		}

		private void SetSelectedTreeNode(ITree<T, V> entity, System.Windows.Forms.TreeNodeCollection nodes)
		{
			// Depth-first search that compares each node's Tag with the entity by reference and
			// stops at the first match.
			foreach (System.Windows.Forms.TreeNode node in nodes)
			{
				if (node.Tag == entity)
				{
					this.SelectedTreeNode = node;
					return;
				}
				else
				{
					this.SetSelectedTreeNode(entity, node.Nodes);
					if (this.SelectedTreeNode != null)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// The base version only clears SelectedTreeNode, so the next AppendNode goes to the root
		/// level. Overrides can create the entity.
		/// </summary>
		protected virtual void AppendRootNode(ItemClickEventArgs e, int mouseX, int mouseY)
		{
			//Zostawiamy na pozycji wskazanej przez usera ale nie na węźle.
			this.SelectedTreeNode = null;
		}

		/// <summary>
		/// Looks only at the given collection, not at deeper levels, and collects checked nodes
		/// that have no children, casting each Tag to T.
		/// </summary>
		private static void GetCheckedLeafs(List<T> entities, System.Windows.Forms.TreeNodeCollection nodes)
		{
			foreach (System.Windows.Forms.TreeNode node in nodes)
			{
				if (node.Checked && (node.Nodes.Count == 0))
				{
					entities.Add((T)node.Tag);
				}
			}
		}

		private static void GetCheckedNodes(List<V> entities, System.Windows.Forms.TreeNodeCollection nodes)
		{
			foreach (System.Windows.Forms.TreeNode node in nodes)
			{
				if (node.Checked)
				{
					// A Tag that is already a V is added as it is. Any other Tag is read as an
					// ITree and its payload is added.
					if (node.Tag is V)
					{
						entities.Add(node.Tag as V);
					}
					else
					{
						entities.Add((node.Tag as ITree<T, V>).Tag);
					}
				}

				TreeViewBaseControl<T, V>.GetCheckedNodes(entities, node.Nodes);
			}
		}

		private static void GetAllCheckedNodes(List<V> entities, System.Windows.Forms.TreeNodeCollection nodes)
		{
			foreach (System.Windows.Forms.TreeNode node in nodes)
			{
				if (node.Checked)
				{
					entities.Add((node.Tag as ITree<T, V>).Tag);
				}

				TreeViewBaseControl<T, V>.GetAllCheckedNodes(entities, node.Nodes);
			}
		}

		/// <summary>
		/// Rekurencyjnie zaznaczemy wskazane i jego dzieci
		/// </summary>
		protected virtual void SetCheckedNodes(System.Windows.Forms.TreeNode node, IEnumerable<V> checkedNodes)
		{
			// Membership is decided by Contains with V's default equality.
			if (checkedNodes.Contains((node.Tag as ITree<T, V>).Tag))
			{
				node.Checked = true;
				node.Expand();
				for (var parent = node.Parent; parent != null; parent = parent.Parent)
				{
					parent.Checked = true;
					parent.Expand();
				}
			}
			else
			{
				node.Checked = false;
			}

			foreach (System.Windows.Forms.TreeNode child in node.Nodes)
			{
				SetCheckedNodes(child, checkedNodes);
			}
		}

		/// <summary>
		/// Rekurencyjnie zaznaczemy wskazane i jego dzieci
		/// </summary>
		protected virtual void SetAllCheckedNodes(System.Windows.Forms.TreeNode node, IEnumerable<V> checkedNodes)
		{
			if (checkedNodes.Contains((node.Tag as ITree<T, V>).Tag))
			{
				node.Checked = true;
				node.Expand();

				for (var parent = node.Parent; parent != null; parent = parent.Parent)
				{
					parent.Expand();
				}
			}
			else
			{
				node.Checked = false;
			}

			foreach (System.Windows.Forms.TreeNode child in node.Nodes)
			{
				SetAllCheckedNodes(child, checkedNodes);
			}
		}

		/// <summary>
		/// Nie używać - używać AppendNodes lub AppendNode.
		/// </summary>
		protected virtual void PopulateTree(List<ITree<T, V>> entities)
		{
			// Calls from a worker thread are marshalled to the UI thread, where this method runs
			// again and does the work.
			if (this.treeView.InvokeRequired)
			{
				this.treeView.Invoke(new HandlePopulateTreeDelegate(this.PopulateTree), entities);
				return;
			}

			this.treeView.BeginUpdate();
			// The nodes are cleared before the null check, so a null list leaves an empty tree and
			// skips AfterTreePopulated, which means the depth buttons and AfterTreePopulate are
			// not updated.
			this.treeView.Nodes.Clear();

			if (entities == null)
			{
				this.treeView.EndUpdate();
				return;
			}

			this.AddRoots(entities);

			this.AfterTreePopulated();

			this.treeView.EndUpdate();
		}

		/// <summary>
		/// Dodaje wszystkie nowe hasła.
		/// </summary>
		protected void AddRoots(List<ITree<T, V>> entities)
		{
			// Deep is rebuilt from scratch: 0 for an empty list, 1 once there is at least one
			// root, and AddChildren raises it further.
			this.Deep = 0;

			int deep = 1;
			var query = entities.Where(v => v.GetParent == null);
			if (query.Count() > 0)
			{
				if (this.Deep < deep)
				{
					this.Deep++;
				}

				query = this.Sort(query);
				foreach (var item in query)
				{
					// The cast to T selects the GetTreeNode(T) overload and fails for an item that
					// is not a T.
					T temp = (T)item;
					System.Windows.Forms.TreeNode node = this.GetTreeNode(temp);
					this.TreeView.Nodes.Add(node);
					AfterNodeAdded(node);
					// Children of a root are at depth 2.
					this.AddChildren(entities, node, temp, deep + 1);
				}
			}

			// Adds 5 pixels of height on every rebuild.
			this.Height += 5;
		}

		protected virtual void AddChildren(List<ITree<T, V>> entities, System.Windows.Forms.TreeNode parent, T child, int deep)
		{
			// Finds children by comparing each entity's parent with this entity across the whole
			// list, so building n entities scans the list about n times.
			var query = entities.Where(v => v.GetParent == child);
			if (query.Count() == 0)
			{
				return;
			}

			query = this.Sort(query);

			// Raises Deep by at most one per call. A child sits one level below a parent that has
			// already been counted, so Deep ends up as the maximum depth. Example: root, child,
			// grandchild gives Deep 3.
			if (this.Deep < deep)
			{
				this.Deep++;
			}

			foreach (var item in query)
			{
				T temp = (T)item;
				System.Windows.Forms.TreeNode node = this.GetTreeNode(temp);
				parent.Nodes.Add(node);
				AfterNodeAdded(node);
				this.AddChildren(entities, node, temp, deep + 1);
			}
		}

		protected virtual void AfterTreePopulated()
		{
			// Edits to the bar manager are batched between BeginInit and EndInit.
			this.barManager.BeginInit();

			List<BarItem> itemsToRemove = new List<BarItem>();

			int numberOfItems = 0;
			foreach (BarItem item in barManager.Items)
			{
				// Items whose Name contains "btn" are kept and counted. All other items, such as
				// the earlier "deepN" depth buttons, are removed, so any item added by a subclass
				// must have a name containing "btn" to survive a rebuild.
				if (item.Name.Contains("btn"))
				{
					numberOfItems++;
					continue;
				}

				itemsToRemove.Add((item as BarItem));
			}

			foreach (var deleteItem in itemsToRemove)
			{
				barManager.Items.Remove(deleteItem);
			}

			// Creates one button per depth level, captioned with its number and tagged with it for
			// btnCustomExpand_Click. With the ten designer items and Deep 3, the links go in at
			// indices 10, 11 and 12.
			for (int i = 1; i < this.Deep + 1; i++)
			{
				var item = new BarButtonItem(barManager, i.ToString());
				item.Name = "deep" + i.ToString();
				item.Tag = i;
				item.ItemClick += new ItemClickEventHandler(this.btnCustomExpand_Click);
				this.menuBar.LinksPersistInfo.Insert(numberOfItems - 1 + i, new LinkPersistInfo(item));
			}

			this.barManager.EndInit();
			// Applies any pending SelectedNode by expanding down to it, then expands everything in
			// read-only mode, then reports the height, and finally raises AfterTreePopulate with
			// the tree view as sender.
			this.SelectNode();

			if (this.isReadOnly)
			{
				this.ExpandAll();
			}

			OnHeightChanged();

			if (this.AfterTreePopulate != null)
			{
				this.AfterTreePopulate(this.treeView, EventArgs.Empty);
			}
		}

		protected virtual void PopupContextMenu(System.Windows.Forms.TreeNode node, int x, int y)
		{
			// Without a PopupMenu, right clicks only raise NodeMouseClick.
			if (this.PopupMenu == null)
			{
				return;
			}

			// Tworzymy punkt wyznaczajacy punkt w ktorym bedzie wyswietlane menu podreczne.
			Point point = new System.Drawing.Point(x, y);

			// Ustawiamy klasy dziecięce odpowiedzialne za poszczegolne pozycje w menu.
			foreach (ToolStripItem item in this.PopupMenu.Items)
			{
				// Each top-level menu item gets the clicked node in its Tag, so its click handler
				// can get the node back through GetTag. Separators and other item types are left
				// unchanged.
				if (item is ToolStripMenuItem)
				{
					item.Tag = node;
				}
			}

			// Wyswietlamy menu podreczne w miejscu wskazanym od polecenia wywolania, czyli w systemie.
			this.PopupMenu.Show(this.treeView, point);
		}

		/// <summary>
		/// Zwraca wartość Tag 
		/// </summary>
		protected virtual U GetTag<U>(object sender) where U : class
		{
			// Expects the sender to be a ToolStripMenuItem; any other sender makes the cast null.
			return (sender as ToolStripMenuItem).Tag as U;
		}

		/// <summary>
		/// Dodaje przycisk na pasku z przyciskami bardManago i zarazem w listę.
		/// Uwaga, kolejność ma znaczenie.
		/// </summary>
		protected void AddCustomButton(BarButtonItem btn)
		{
			// Counts the bar manager items whose names contain "btn". The new button is named
			// after that count and its link is inserted at one less. With the ten designer items,
			// it is named btn_10 and placed at index 9, before the last designer link.
			int numberOfItems = 0;
			foreach (BarItem item in barManager.Items)
			{
				if (item.Name.Contains("btn"))
				{
					numberOfItems++;
				}
			}

			btn.Name = "btn_" + numberOfItems.ToString();
			this.menuBar.LinksPersistInfo.Insert(numberOfItems - 1, new LinkPersistInfo(btn));
		}

		/// <summary>
		/// Rozwija dzieci do wskazanej głębokości w drzewie.
		/// </summary>
		private void ExpandChildNodes(System.Windows.Forms.TreeNode node, int deep)
		{
			// Works out the node's 1-based level by walking up to its root.
			int level = 1;
			var currentNode = node;
			while (currentNode.Parent != null)
			{
				currentNode = currentNode.Parent;
				level++;
			}

			// Nodes above the requested depth are expanded and the walk continues into their
			// children. Nodes at that depth are collapsed, which hides everything below them. A
			// node with no children is not expanded.
			if (level < deep)
			{
				foreach (System.Windows.Forms.TreeNode child in node.Nodes)
				{
					node.Expand();
					this.ExpandChildNodes(child, deep);
				}
			}
			else
			{
				node.Collapse();
			}
		}

		private void SelectNode()
		{
			// Searches only while a pending SelectedNode is set, and stops at the first root
			// subtree that contains it.
			if (this.SelectedNode != null)
			{
				foreach (System.Windows.Forms.TreeNode child in this.treeView.Nodes)
				{
					if (this.SelectNode(child))
					{
						break;
					}
				}
			}
		}

		private bool SelectNode(System.Windows.Forms.TreeNode node)
		{
			// Compares the payload by reference. On a match, the node and its ancestors are
			// expanded and SelectedNode is cleared, so it applies to one rebuild only. The tree's
			// own selection is not changed.
			if ((node.Tag as ITree<T, V>).Tag == this.SelectedNode)
			{
				this.ExpandParents(node);
				this.SelectedNode = default(V);
				return true;
			}

			foreach (System.Windows.Forms.TreeNode child in node.Nodes)
			{
				if (this.SelectNode(child))
				{
					return true;
				}
			}

			return false;
		}

		private void ExpandParents(System.Windows.Forms.TreeNode node)
		{
			this.TreeView.Visible = false;
			// Starts at the node itself, so the match is expanded as well as its ancestors.
			for (var parent = node; parent != null; parent = parent.Parent)
			{
				parent.Expand();
			}
			this.TreeView.Visible = true;
		}

		protected virtual void ExpandNodes(List<ITree<T, V>> list)
		{
			// Hides the tree while the recursive overload expands nodes, then shows it again.
			this.TreeView.Visible = false;
			foreach (System.Windows.Forms.TreeNode child in this.treeView.Nodes)
			{
				this.ExpandNodes(list, child);
			}
			this.TreeView.Visible = true;
		}

		private void ExpandNodes(List<ITree<T, V>> list, System.Windows.Forms.TreeNode node)
		{
			this.TreeView.Visible = false;
			// Expands only the ancestors of a listed node, not the node itself, so filter matches
			// become visible without opening their own children.
			if (list.Contains(node.Tag as ITree<T, V>))
			{
				for (var parent = node.Parent; parent != null; parent = parent.Parent)
				{
					parent.Expand();
				}
			}

			foreach (System.Windows.Forms.TreeNode child in node.Nodes)
			{
				this.ExpandNodes(list, child);
			}

			this.TreeView.Visible = true;
		}

		/// <summary>
		/// Rozwija całe drzewo.
		/// </summary>
		public void ExpandAll()
		{
			// Hiding the tree while every node expands avoids repeated repaints.
			this.TreeView.Visible = false;
			
			foreach (System.Windows.Forms.TreeNode child in this.treeView.Nodes)
			{
				child.ExpandAll();
			}

			this.TreeView.Visible = true;
		}

		/// <summary>
		/// Zamyka całe drzewo.
		/// </summary>
		public void CollapseAll()
		{
			// Collapses each root node, which leaves only the roots visible.
			this.TreeView.Visible = false;
			foreach (System.Windows.Forms.TreeNode child in this.treeView.Nodes)
			{
				child.Collapse();
			}

			this.TreeView.Visible = true;
		}


		/// <summary>
		/// Filtruje hasła.
		/// </summary>
		private void Search()
		{
			// PopulateTree creates new nodes, so the checked payloads are saved here and reapplied
			// after the rebuild.
			var entities = this.CheckedEntities;
			this.enterPressed = false;
			// An empty filter rebuilds the full list, raises AfterFilter with an empty string and
			// restores the check marks.
			if ((this.btnFilterText.EditValue == null) || string.IsNullOrEmpty(this.btnFilterText.EditValue.ToString()))
			{
				this.PopulateTree(this.entities);
				if (this.AfterFilter != null)
				{
					this.AfterFilter(this, new Common.Interfeces.EventArgs<string>(string.Empty));
				}

				this.CheckedEntities = entities;
				return;
			}

			// Matching ignores case. A semicolon separates alternative groups of words. Within
			// each group, runs of spaces are reduced to single spaces so that splitting gives no
			// empty words in the middle; a leading or trailing space still gives an empty word,
			// which every name contains.
			string filter = this.btnFilterText.EditValue.ToString().ToLower();

			string[] groupsOfAllWords = filter.Split(';');
			for (int i = 0; i < groupsOfAllWords.Length; i++)
			{
				while (groupsOfAllWords[i].Contains("  "))
				{
					groupsOfAllWords[i] = groupsOfAllWords[i].Replace("  ", " ");
				}
			}

			// An entity matches a group when its lowercased Name contains every word of that
			// group, and it only needs to match one group. Example: "abc def;xyz" matches names
			// containing both "abc" and "def", or containing "xyz". Entities already found are
			// skipped.
			List<ITree<T, V>> found = new List<ITree<T, V>>();
			foreach (var words in groupsOfAllWords)
			{
				var splitWords = words.Split(' ');
				foreach (var item in this.entities)
				{
					if (found.Contains(item))
					{
						continue;
					}

					bool isFound = false;
					for (int i = 0; i < splitWords.Count(); i++)
					{
						if (!item.Name.ToLower().Contains(splitWords[i]))
						{
							isFound = false;
							break;
						}

						isFound = true;
					}

					if (isFound)
					{
						found.Add(item);
					}
				}
			}

			// Each match is added together with its whole parent chain so the rebuilt tree has a
			// path from a root down to it. Descendants of a match appear only if they match
			// themselves.
			List<ITree<T, V>> children = new List<ITree<T, V>>();
			foreach (var item in found)
			{
				children.Add(item);
				this.AddParent(children, item);
			}

			children = children.Distinct().ToList();
			children = this.Sort(children).ToList();
			// Rebuilds the tree from the filtered set, expands down to the matches and highlights
			// them.
			this.PopulateTree(children);
			this.ExpandNodes(found);
			this.SetEntitiesBackground(this.TreeView.Nodes, found, Color.Yellow);
			if (this.AfterFilter != null)
			{
				// Here the sender is the filtered list, not the control.
				this.AfterFilter(children, new Common.Interfeces.EventArgs<string>(this.btnFilterText.EditValue.ToString()));
			}

			this.CheckedEntities = entities;
		}

		/// <summary>
		/// Zmienia kolor tła, wyszukanych elementów.
		/// </summary>
		public void SetEntitiesBackground(System.Windows.Forms.TreeNodeCollection nodes, List<ITree<T, V>> list, Color color)
		{
			// Walks every node and highlights those whose Tag is, by reference, one of the listed
			// entities.
			foreach (System.Windows.Forms.TreeNode node in nodes)
			{
				foreach (var item in list)
				{
					if (node.Tag == item)
					{
						node.BackColor = Color.Yellow;
					}
				}

				this.SetEntitiesBackground(node.Nodes, list, color);
			}
		}

		protected static void UncheckChildren(System.Windows.Forms.TreeNode parent)
		{
			// Stops at children that are already unchecked and does not look below them.
			foreach (System.Windows.Forms.TreeNode node in parent.Nodes)
			{
				if (node.Checked)
				{
					node.Checked = false;
					UncheckChildren(node);
				}
			}
		}

		protected virtual void CheckChildren(System.Windows.Forms.TreeNode parent)
		{
			// Checks every descendant without looking at its current state.
			foreach (System.Windows.Forms.TreeNode node in parent.Nodes)
			{
				node.Checked = true;
				this.CheckChildren(node);
			}
		}

		protected virtual void UncheckParent(System.Windows.Forms.TreeNode node)
		{
			if (node.Parent == null)
			{
				return;
			}

			// If any child of the parent is still checked, including the node itself, the climb
			// stops. Otherwise the parent is unchecked and the check repeats one level up.
			// Example: A has checked children B and C; unchecking B leaves A checked, and then
			// unchecking C unchecks A.
			var parent = node.Parent;
			foreach (System.Windows.Forms.TreeNode childNode in parent.Nodes)
			{
				if (childNode.Checked)
				{
					return;
				}
			}

			parent.Checked = false;
			this.UncheckParent(parent);
		}

		protected virtual void CheckParent(System.Windows.Forms.TreeNode node)
		{
			if (node.Parent == null)
			{
				return;
			}

			var parent = node.Parent;
			// Stops climbing at the first ancestor that is already checked.
			if (!parent.Checked)
			{
				parent.Checked = true;
				this.CheckParent(parent);
			}
		}

		/// <summary>
		/// Bubble sort
		/// </summary>
		public IEnumerable<ITree<T, V>> Sort(IEnumerable<ITree<T, V>> input)
		{
			// With sorting off, the input is returned as it is, even when it is null.
			if (!this.sortTree)
			{
				return input;
			}

			var temp = new List<ITree<T, V>>();
			if (input != null)
			{
				// Bubble sort on a copy. Two neighbours swap only when CompareTo returns exactly
				// 1, so equal items keep their order. Example: B, A, C becomes A, B, C after the
				// first pass. A null input gives an empty list.
				var items = input.ToArray();
				int n = items.Length;
				for (int i = n - 1; i >= 0; i--)
				{
					for (int j = 1; j <= i; j++)
					{
						if (items[j - 1].CompareTo(items[j]) == 1)
						{
							var aTemp = items[j - 1];
							items[j - 1] = items[j];
							items[j] = aTemp;
						}
					}
				}

				foreach (var item in items)
				{
					temp.Add(item);
				}
			}

			return temp;
		}

		/// <summary>
		/// Dodaje nowy element do drzewa.
		/// </summary>
		public void AppendNode(ITree<T, V> entity)
		{
			// Adds the entity to the list, then inserts its node in sorted position under
			// SelectedTreeNode, expanding that node, or at the root level when nothing is
			// selected.
			this.treeView.BeginUpdate();

			this.entities.Add(entity);
			var node = this.GetTreeNode(entity);

			if (this.SelectedTreeNode != null)
			{
				this.InsertNode(this.SelectedTreeNode.Nodes, node);
				this.SelectedTreeNode.Expand();
			}
			else
			{
				this.InsertNode(this.treeView.Nodes, node);
				this.treeView.Invalidate();
			}

			this.AfterNodeAdded(node);

			// A node deeper than any before it raises Deep and rebuilds the depth buttons.
			// Example: added under a selected depth-3 node while Deep is 3, the new node is at
			// depth 4, so Deep becomes 4 and a "4" button appears.
			int currentDeep = GetCurrentDeep(node);
			if (currentDeep > this.Deep)
			{
				this.Deep = currentDeep;
				this.AfterTreePopulated();
			}

			this.treeView.EndUpdate();
		}

		/// <summary>
		/// Dodaje nowe elementy do węzła, na którym stoi kursor.
		/// </summary>
		public void AppendNodes(IEnumerable<ITree<T, V>> entities)
		{
			// Every entity goes under the same SelectedTreeNode, in sorted position. Without a
			// selection, nodes are appended to the roots in the given order and AfterNodeAdded is
			// called for each of them.
			if (entities != null && entities.Count() > 0)
			{
				this.treeView.BeginUpdate();
				this.entities.AddRange(entities);
				System.Windows.Forms.TreeNode node;
				foreach (var entity in entities)
				{
					node = this.GetTreeNode(entity);

					if (this.SelectedTreeNode != null)
					{
						this.InsertNode(this.SelectedTreeNode.Nodes, node);
						SelectedTreeNode.Expand();
					}
					else
					{
						this.treeView.Nodes.Add(node);
						this.AfterNodeAdded(node);
						this.treeView.Invalidate();
					}
				}

				node = this.GetTreeNode(entities.First());
				int currentDeep = GetCurrentDeep(node);
				if (currentDeep > this.Deep)
				{
					this.Deep = currentDeep;
					this.AfterTreePopulated();
				}

				this.treeView.EndUpdate();
			}
		}

		/// <summary>
		/// Called after a node is placed or changed by the build, append, edit and move methods.
		/// The base version does nothing.
		/// </summary>
		protected virtual void AfterNodeAdded(System.Windows.Forms.TreeNode node)
		{
		}

		/// <summary>
		/// The ITree overload is used by AppendNode and similar methods. The T overload is chosen
		/// when the argument is typed as T, as in AddRoots.
		/// </summary>
		protected virtual System.Windows.Forms.TreeNode GetTreeNode(ITree<T, V> entity)
		{
			return new System.Windows.Forms.TreeNode(this.GetDispalyName(entity)) { Tag = entity };
		}

		protected virtual System.Windows.Forms.TreeNode GetTreeNode(T item)
		{
			return new System.Windows.Forms.TreeNode(this.GetDispalyName(item)) { Tag = item };
		}

		/// <summary>
		/// Each node's text comes from one of these overloads, so an override changes the label of
		/// every node.
		/// </summary>
		protected virtual string GetDispalyName(ITree<T, V> entity)
		{
			return entity.Name;
		}

		protected virtual string GetDispalyName(T item)
		{
			return item.Name;
		}

		/// <summary>
		/// Edytuje nazwę elementu.
		/// </summary>
		public virtual void EditNode(ITree<T, V> entity)
		{
			// Requires SelectedTreeNode to be set. The entity is swapped in the list and in the
			// node, then the hook runs.
			this.ReplaceEntity(this.SelectedTreeNode, entity);
			this.SelectedTreeNode.Text = this.GetDispalyName(entity);
			this.AfterNodeAdded(this.SelectedTreeNode);
		}

		/// <summary>
		/// Usuwa wezeł łacznie ze wszystkimi znajdującymi się poniżej.
		/// </summary>
		public void DeleteNode()
		{
			// Acts on SelectedTreeNode, which must be set.
			var tag = this.SelectedTreeNode.Tag;

			this.entities.Remove(tag as ITree<T, V>);

			// Checked before removal: if the node is at the current maximum depth and no other
			// leaf is at that depth, Deep drops by one and the depth buttons are rebuilt. Example:
			// deleting the only node at depth 4 gives Deep 3.
			int currentDeep = GetCurrentDeep(SelectedTreeNode);
			if (currentDeep == this.Deep && !IsNodeSameDeep())
			{
				this.Deep -= 1;
				this.AfterTreePopulated();
			}

			this.SelectedTreeNode.Remove();
		}

		/// <summary>
		/// Wkleja dwa obiekty lub jeden w wybrane miejsce na drzewie.
		/// </summary>
		public void DropNode(ITree<T, V> sourceTag, ITree<T, V> parentTag, ITree<T, V> targetTag)
		{
			//Update sorse entity
			this.ReplaceEntity(sourceNode.Parent, parentTag);
			// Uses the sourceNode and targetNode stored by the last drag and drop. The updated
			// entities replace the old ones in the list and in the old parent, source and target
			// nodes. A null node is skipped.
			this.ReplaceEntity(sourceNode, sourceTag);
			this.ReplaceEntity(targetNode, targetTag);

			//Remove node
			int sourceDeep = GetCurrentDeep(sourceNode.Parent);
			// A null parent or target counts as depth 1. Deep is shifted by the difference.
			// Example: an old parent at depth 2 and a target at depth 4 raise Deep by 2.
			int targetDeep = GetCurrentDeep(targetNode);
			// Detaches the node from whichever collection holds it before reinserting it in sorted
			// order.
			if (sourceNode.Parent == null)
			{
				this.treeView.Nodes.Remove(sourceNode);
			}
			else
			{
				sourceNode.Parent.Nodes.Remove(sourceNode);
			}

			//Add node
			if (targetNode == null)
			{
				this.InsertNode(this.treeView.Nodes, sourceNode);
			}
			else
			{
				this.InsertNode(targetNode.Nodes, sourceNode);
			}

			this.AfterNodeAdded(sourceNode);

			// Expanding the target shows the moved node.
			if (targetNode != null)
			{
				targetNode.Expand();
			}

			this.treeView.Invalidate();
			if (sourceDeep != targetDeep)
			{
				this.Deep = this.Deep + targetDeep - sourceDeep;
				this.AfterTreePopulated();
			}
		}

		private void InsertNode(System.Windows.Forms.TreeNodeCollection nodes, System.Windows.Forms.TreeNode node)
		{
			// Sorted insert: the node goes before the first sibling whose CompareTo against the
			// new entity returns 1, or at the end otherwise. Example: with siblings A and C,
			// inserting B puts it at index 1.
			var entity = node.Tag as ITree<T, V>;
			if (nodes.Count > 0)
			{
				for (int i = 0; i < nodes.Count; i++)
				{
					ITree<T, V> item = nodes[i].Tag as ITree<T, V>;
					if (item.CompareTo(entity) == 1)
					{
						nodes.Insert(i, node);
						break;
					}
					else if (i == nodes.Count - 1)
					{
						nodes.Add(node);
						break;
					}
				}
			}
			else
			{
				nodes.Add(node);
			}
		}

		/// <summary>
		/// Pobiera komunikat wyświetlany podczas przenoszenia elementu metodą przeciągnij i upuść.
		/// </summary>
		protected virtual string MoveConfirmationMessage(System.Windows.Forms.TreeNode source, System.Windows.Forms.TreeNode target)
		{
			// The text comes from the ToString of the Tags on the stored dragged and target nodes.
			// A null target asks whether to make the node a root.
			if (target != null)
			{
				return string.Format("Czy chcesz przenieść: \n{0}, \n\njako potomek: \n{1}?", this.sourceNode.Tag.ToString(), this.targetNode.Tag.ToString());
			}
			else
			{
				return string.Format("Czy chcesz ustawić jako hasło główne: {0}?", this.sourceNode.Tag.ToString());
			}
		}

		/// <summary>
		/// Podmienia objekty we wšzle oraz w słowniku.
		/// </summary>
		protected virtual void ReplaceEntity(System.Windows.Forms.TreeNode node, ITree<T, V> entity)
		{
			// Removes the old entity from the list and appends the new one, then updates the
			// node's Tag and label.
			if (node != null)
			{
				var temp = node.Tag as ITree<T, V>;
				this.entities.Remove(temp);
				this.entities.Add(entity);
				node.Tag = entity;
				node.Text = this.GetDispalyName(entity);
			}
		}

		private bool IsNodeSameDeep()
		{
			// Looks for any leaf at depth Deep other than SelectedTreeNode, with roots counted as
			// depth 1.
			foreach (System.Windows.Forms.TreeNode node in this.treeView.Nodes)
			{
				if (this.IsNodeSameDeep(node, 1))
				{
					return true;
				}
			}

			return false;
		}

		private bool IsNodeSameDeep(System.Windows.Forms.TreeNode node, int deep)
		{
			if (node.Nodes.Count == 0)
			{
				// Only leaves are tested, and the selected node is excluded because it is about to
				// be removed.
				if ((deep == this.Deep) && !node.Equals(this.SelectedTreeNode))
				{
					return true;
				}
			}

			foreach (System.Windows.Forms.TreeNode child in node.Nodes)
			{
				if (this.IsNodeSameDeep(child, deep + 1))
				{
					return true;
				}
			}

			return false;
		}

		private static int GetCurrentDeep(System.Windows.Forms.TreeNode node)
		{
			// TreeNode.Level is 0-based, so 1 is added. A null node counts as 1. Example: a child
			// of a root has Level 1, so its depth is 2.
			return node == null ? 1 : node.Level + 1;
		}

		/// <summary>
		/// Sprawdza możliwość przeciągania i upuszczania korzeni.
		/// </summary>
		protected virtual bool CanDrop(System.Windows.Forms.TreeNode sourceNode, System.Windows.Forms.TreeNode targetNode)
		{
			// Checks only the global drag and drop switch; subclasses can add their own rules.
			if (!this.allowDragAndDropNodes)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sprawdza możliwość przeciągania i upuszczania korzeni.
		/// </summary>
		protected virtual bool CanDrag(System.Windows.Forms.TreeNode sourceNode)
		{
			if (!this.allowDragAndDropNodes)
			{
				return false;
			}

			// Roots can be dragged only when AllowDragAndDropRoots is set.
			return this.allowDragAndDropRoots || !(sourceNode.Parent == null);
		}

		/// <summary>
		/// Dodaje dzieci z wyfiltrowanej dzieci.
		/// </summary>
		private void AddChildren(List<ITree<T, V>> list, ITree<T, V> entity)
		{
			if (entity != null)
			{
				// Adds every descendant from GetChildren, casting each to T, and keeps descending
				// even when a child is already in the list.
				foreach (var child in entity.GetChildren)
				{
					ITree<T, V> temp = (T)child;
					if (!list.Contains(temp))
					{
						list.Add(temp);
					}

					this.AddChildren(list, temp);
				}
			}
		}

		/// <summary>
		/// Dodaje ojca do wyfiltrowanego dziecka.
		/// </summary>
		private void AddParent(List<ITree<T, V>> list, ITree<T, V> entity)
		{
			if (entity != null)
			{
				// Climbs the parent chain and stops at the first ancestor already in the list,
				// since its own ancestors were added together with it.
				if (entity.GetParent != null)
				{
					var parent = entity.GetParent;
					if (!list.Contains(parent))
					{
						list.Add(parent);
						this.AddParent(list, parent);
					}
				}
			}
		}

		/// <summary>
		/// Pobiera sugerowaną wysokość kontrolki.
		/// </summary>
		private int GetPreferredHeight()
		{
			// An empty tree needs 0 in read-only mode, or only the space above the tree when
			// editable.
			if (this.TreeView.Nodes.Count == 0)
			{
				return isReadOnly ? 0 : this.TreeView.Location.Y;
			}

			// Example: editable, with the tree at Y 24, three roots with one expanded holding two
			// children, and an ItemHeight of 16: the counter reaches 6, so the result is 34 + 96 =
			// 130.
			int constHeight = 0;
			if (!this.isReadOnly)
			{
				constHeight = this.TreeView.Location.Y + 10;
			}

			// liczba widocznych węzłów, na 1 jest węzeł główny
			int visibleNodesNumber = 1;
			GetVisibleNodesNumber(this.TreeView.Nodes, ref visibleNodesNumber);

			return constHeight + (visibleNodesNumber * this.TreeView.ItemHeight);
		}

		private static void GetVisibleNodesNumber(System.Windows.Forms.TreeNodeCollection nodes, ref int counter)
		{
			foreach (System.Windows.Forms.TreeNode child in nodes)
			{
				// Every node in the collection is counted, but the walk goes below a node only
				// when it is expanded, so children of collapsed nodes are not counted.
				counter++;
				if (child.IsExpanded)
				{
					GetVisibleNodesNumber(child.Nodes, ref counter);
				}
			}
		}

		public void SetNullSelectedNode()
		{
			// The next AppendNode then goes to the root level.
			this.SelectedTreeNode = null;
		}

		protected void SetNodeAsRoot()
		{
			// Only a node that has a parent is moved. It is appended to the roots without sorting,
			// and neither the entity list nor Deep is changed.
			if (this.sourceNode.Parent != null)
			{
				this.sourceNode.Parent.Nodes.Remove(this.sourceNode);
				this.treeView.Nodes.Add(this.sourceNode);
				this.AfterNodeAdded(this.sourceNode);
				this.treeView.Invalidate();
			}
		}

		protected void MoveRootNode(ITree<T, V> sourceTag, ITree<T, V> targetTag)
		{
			//Update sorse entity
			this.ReplaceEntity(sourceNode, sourceTag);
			// Like DropNode, but the source is removed from the roots and appended to the target
			// without sorting, so targetNode must not be null.
			this.ReplaceEntity(targetNode, targetTag);

			//Remove node
			int sourceDeep = GetCurrentDeep(sourceNode.Parent);
			int targetDeep = GetCurrentDeep(targetNode);

			treeView.Nodes.Remove(sourceNode);
			targetNode.Nodes.Add(sourceNode);

			this.AfterNodeAdded(sourceNode);

			targetNode.Expand();
			this.treeView.Invalidate();
			if (sourceDeep != targetDeep)
			{
				this.Deep = this.Deep + targetDeep - sourceDeep;
				this.AfterTreePopulated();
			}
		}

		public void AppendMergedNode(ITree<T, V> entity, T selecdetNode)
		{
			// Finds the node for the given entity and also makes it the tree's visible selection,
			// which raises the selection events that are forwarded to BeforeSelect and AfterSelect
			// subscribers.
			this.treeView.BeginUpdate();

			this.entities.Add(entity);
			var node = this.GetTreeNode(entity);
			this.SetSelectedTreeNode(selecdetNode);
			var nodeToSelect = this.SelectedTreeNode;
			this.treeView.Refresh();
			this.treeView.SelectedNode = nodeToSelect;
			this.SelectedTreeNode = nodeToSelect;
			// The new node goes under that node in sorted position, or among the roots if it was
			// not found. Deep is updated as in AppendNode.
			if (this.SelectedTreeNode != null)
			{
				this.InsertNode(this.SelectedTreeNode.Nodes, node);
				nodeToSelect.Expand();
			}
			else
			{
				this.InsertNode(this.treeView.Nodes, node);
				this.treeView.Invalidate();
			}
			this.AfterNodeAdded(node);

			var currentDeep = GetCurrentDeep(node);
			if (currentDeep > this.Deep)
			{
				this.Deep = currentDeep;
				this.AfterTreePopulated();
			}

			this.treeView.EndUpdate();
		}

		public void AppendMergedNode2(ITree<T, V> entity, T selecdetNode)
		{
			// Same as AppendMergedNode, except that it does not refresh the tree or change its
			// visible selection.
			this.treeView.BeginUpdate();
			this.entities.Add(entity);
			var node = this.GetTreeNode(entity);
			this.SetSelectedTreeNode(selecdetNode);
			var nodeToSelect = this.SelectedTreeNode;
			if (nodeToSelect != null)
			{
				this.InsertNode(nodeToSelect.Nodes, node);
				this.SelectedTreeNode.Expand();
			}
			else
			{
				this.InsertNode(this.treeView.Nodes, node);
				this.treeView.Invalidate();
			}
			this.AfterNodeAdded(node);

			var currentDeep = GetCurrentDeep(node);
			if (currentDeep > this.Deep)
			{
				this.Deep = currentDeep;
				this.AfterTreePopulated();
			}

			this.treeView.EndUpdate();
		}

		#endregion

		/// <summary>
		/// Forwards the toolbar check item event to the virtual hook.
		/// </summary>
		private void btnManage_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// Dodane to load z menu.
			this.cbxManage_CheckedChanged(sender, e);
		}

		/// <summary>
		/// Forwards the toolbar save click to the virtual hook.
		/// </summary>
		private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Dodane to load z menu.
			this.btnSave_Click(sender, e);
		}

		private void cbxGlobalManage_CheckedChanged(object sender, System.EventArgs e)
		{
			// Raised when the global manage checkbox changes, with that checkbox as sender.
			if (GlobalManage != null)
			{
				GlobalManage(sender, e);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container when disposing is true.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5_1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5_1_1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5_1_1_1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5_1 = new DevExpress.Utils.ToolTipItem();
			this.treeView = new Solmeren.Core.UI.Controls.DragDropTreeView();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.menuBar = new DevExpress.XtraBars.Bar();
			this.btnAddRoot = new DevExpress.XtraBars.BarButtonItem();
			this.btnCheck = new DevExpress.XtraBars.BarButtonItem();
			this.btnUncheck = new DevExpress.XtraBars.BarButtonItem();
			this.btnExpand = new DevExpress.XtraBars.BarButtonItem();
			this.btnCollaps = new DevExpress.XtraBars.BarButtonItem();
			this.btnManage = new DevExpress.XtraBars.BarCheckItem();
			this.btnSave = new DevExpress.XtraBars.BarButtonItem();
			this.btnFilterText = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.btnSearch = new DevExpress.XtraBars.BarButtonItem();
			this.btnClear = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.cbxGlobalManage = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.AllowDropTextOnly = true;
			this.treeView.BackColor = System.Drawing.SystemColors.Window;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Location = new System.Drawing.Point(0, 24);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(1037, 150);
			this.treeView.TabIndex = 7;
			this.treeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeCheck);
			this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
			this.treeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeCollapse);
			this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCollapse);
			this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
			this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
			this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.menuBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnExpand,
            this.btnCollaps,
            this.btnCheck,
            this.btnUncheck,
            this.btnAddRoot,
            this.btnSearch,
            this.btnClear,
            this.btnFilterText,
            this.btnSave,
            this.btnManage});
			this.barManager.MainMenu = this.menuBar;
			this.barManager.MaxItemId = 22;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit1});
			// 
			// menuBar
			// 
			this.menuBar.BarName = "Main menu";
			this.menuBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Floating | DevExpress.XtraBars.BarCanDockStyle.Top | DevExpress.XtraBars.BarCanDockStyle.Right | DevExpress.XtraBars.BarCanDockStyle.Bottom | DevExpress.XtraBars.BarCanDockStyle.Standalone;
			this.menuBar.DockCol = 0;
			this.menuBar.DockRow = 0;
			this.menuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.menuBar.FloatLocation = new System.Drawing.Point(123, 108);
			this.menuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddRoot),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUncheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExpand, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCollaps),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnManage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFilterText),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClear)});
			this.menuBar.OptionsBar.AllowQuickCustomization = false;
			this.menuBar.OptionsBar.DrawDragBorder = false;
			this.menuBar.OptionsBar.UseWholeRow = true;
			this.menuBar.Text = "Main menu";
			// 
			// btnAddRoot
			// 
			this.btnAddRoot.Caption = "btnAddRoot";
			this.btnAddRoot.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_dodaj_root;
			this.btnAddRoot.Id = 4;
			this.btnAddRoot.LargeGlyph = global::Solmeren.Core.UI.Properties.Resources._32x32_dodaj_root;
			this.btnAddRoot.Name = "btnAddRoot";
			superToolTip5.Items.Add(toolTipItem5);
			toolTipItem5.Text = "Dodaje nowy element główny";
			this.btnAddRoot.SuperTip = superToolTip5;
			this.btnAddRoot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddRoot_ItemClick);
			// 
			// btnCheck
			// 
			this.btnCheck.Caption = "check";
			this.btnCheck.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_check_all;
			this.btnCheck.Id = 2;
			this.btnCheck.Name = "btnCheck";
			superToolTip6.Items.Add(toolTipTitleItem5);
			toolTipTitleItem5.Text = "Zaznacz wyszystkie";
			this.btnCheck.SuperTip = superToolTip6;
			this.btnCheck.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCheck_ItemClick);
			// 
			// btnUncheck
			// 
			this.btnUncheck.Caption = "uncheck";
			this.btnUncheck.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_check_none;
			this.btnUncheck.Id = 3;
			this.btnUncheck.Name = "btnUncheck";
			superToolTip3.Items.Add(toolTipTitleItem5_1);
			toolTipTitleItem5_1.Text = "Odznacz wyszystkie";
			this.btnUncheck.SuperTip = superToolTip3;
			this.btnUncheck.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnUncheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUncheck_ItemClick);
			// 
			// btnExpand
			// 
			this.btnExpand.Caption = "Expand";
			this.btnExpand.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_rozwin_wszystko;
			this.btnExpand.Id = 0;
			this.btnExpand.Name = "btnExpand";
			superToolTip4.Items.Add(toolTipTitleItem5_1_1);
			toolTipTitleItem5_1_1.Text = "Rozwiń wszystkie";
			this.btnExpand.SuperTip = superToolTip4;
			this.btnExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpand_ItemClick);
			// 
			// btnCollaps
			// 
			this.btnCollaps.Caption = "collaps";
			this.btnCollaps.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_zwin_wszystko;
			this.btnCollaps.Id = 1;
			this.btnCollaps.Name = "btnCollaps";
			superToolTip1.Items.Add(toolTipTitleItem5_1_1_1);
			toolTipTitleItem5_1_1_1.Text = "Zwiń wszystkie";
			this.btnCollaps.SuperTip = superToolTip1;
			this.btnCollaps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollaps_ItemClick);
			// 
			// btnManage
			// 
			this.btnManage.Caption = "Zarządzaj wyświetlaniem haseł";
			this.btnManage.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_zarzadaj;
			this.btnManage.Id = 19;
			this.btnManage.ItemInMenuAppearance.Pressed.BackColor = System.Drawing.Color.DarkRed;
			this.btnManage.ItemInMenuAppearance.Pressed.Options.UseBackColor = true;
			this.btnManage.Name = "btnManage";
			this.btnManage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnManage.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btnManage_CheckedChanged);
			// 
			// btnSave
			// 
			this.btnSave.Caption = "Zapisz";
			this.btnSave.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_zapisz;
			this.btnSave.Id = 18;
			this.btnSave.Name = "btnSave";
			this.btnSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
			// 
			// btnFilterText
			// 
			this.btnFilterText.Edit = this.repositoryItemTextEdit3;
			this.btnFilterText.Id = 12;
			this.btnFilterText.Name = "btnFilterText";
			this.btnFilterText.Width = 200;
			// 
			// repositoryItemTextEdit3
			// 
			this.repositoryItemTextEdit3.AutoHeight = false;
			this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
			this.repositoryItemTextEdit3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemTextEdit3_KeyDown);
			this.repositoryItemTextEdit3.Leave += new System.EventHandler(this.repositoryItemTextEdit3_Leave);
			// 
			// btnSearch
			// 
			this.btnSearch.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.btnSearch.Caption = "Filtruj";
			this.btnSearch.Id = 7;
			this.btnSearch.ItemAppearance.Normal.BackColor = System.Drawing.Color.Silver;
			this.btnSearch.ItemAppearance.Normal.Options.UseBackColor = true;
			this.btnSearch.ItemAppearance.Normal.Options.UseBorderColor = true;
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSearch_ItemClick);
			// 
			// btnClear
			// 
			this.btnClear.Caption = "Wyszyść";
			this.btnClear.Glyph = global::Solmeren.Core.UI.Properties.Resources._16x16_wyczysc_filtr;
			this.btnClear.Id = 8;
			this.btnClear.Name = "btnClear";
			superToolTip2.Items.Add(toolTipItem5_1);
			toolTipItem5_1.Text = "Wyczyść filtr";
			this.btnClear.SuperTip = superToolTip2;
			this.btnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClear_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(1037, 24);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 174);
			this.barDockControlBottom.Size = new System.Drawing.Size(1037, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(1037, 24);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// cbxGlobalManage
			// 
			this.cbxGlobalManage.AutoSize = true;
			this.cbxGlobalManage.Location = new System.Drawing.Point(683, 1);
			this.cbxGlobalManage.Name = "cbxGlobalManage";
			this.cbxGlobalManage.Size = new System.Drawing.Size(118, 17);
			this.cbxGlobalManage.TabIndex = 22;
			this.cbxGlobalManage.Text = "Zarządzaj globalnie";
			this.cbxGlobalManage.UseVisualStyleBackColor = true;
			this.cbxGlobalManage.Visible = false;
			this.cbxGlobalManage.CheckedChanged += new System.EventHandler(this.cbxGlobalManage_CheckedChanged);
			// 
			// TreeViewBaseControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.cbxGlobalManage);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "TreeViewBaseControl";
			this.Size = new System.Drawing.Size(1037, 174);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeViewBaseControl_MouseClick);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Components

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion Components

		#region Controls

		/// <summary>
		/// Subclasses can add their own items, but AfterTreePopulated removes every item whose Name
		/// lacks "btn".
		/// </summary>
		protected DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarButtonItem btnExpand;
		private DevExpress.XtraBars.BarButtonItem btnCollaps;
		/// <summary>
		/// Protected so subclasses can control the check-all button, whose visibility the
		/// CheckBoxes property also sets.
		/// </summary>
		protected DevExpress.XtraBars.BarButtonItem btnCheck;
		protected DevExpress.XtraBars.BarButtonItem btnUncheck;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem btnClear;
		private DevExpress.XtraBars.BarButtonItem btnSearch;
		private DevExpress.XtraBars.BarEditItem btnFilterText;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraBars.BarButtonItem btnAddRoot;
		protected DevExpress.XtraBars.BarButtonItem btnSave;
		protected DevExpress.XtraBars.BarCheckItem btnManage;

		/// <summary>
		/// The tree field is public, so code outside this control can read and change it directly.
		/// </summary>
		public DragDropTreeView treeView;
		/// <summary>
		/// The order of this bar's links matters: AfterTreePopulated and AddCustomButton insert at
		/// positions worked out from the number of "btn" items.
		/// </summary>
		public DevExpress.XtraBars.Bar menuBar;
		protected System.Windows.Forms.CheckBox cbxGlobalManage;

		#endregion Controls
	}
}
