/*
 * Backs a Word task pane that shows the document's structure as a WinForms tree and forwards user
 * actions to the host through events. The model is a linked tree of ITreeElem items in which Child
 * points to the first child and Next, with GetNextElems, walks the siblings. DrawTree rebuilds
 * everything from that model, while the AddNode and RefreshNode families patch single nodes in
 * place. SetNodeText decides each node's label and colours from the element's error flags. The
 * legal-basis tab only relays its pane's events outward, and SetLegalBasis and GetLegalBasis read
 * or write the event arguments passed back by handlers.
 */
using Solmeren.Common;
using Solmeren.Recognition.LegalBasis;
using Aspose.Words;
using Aspose.Words.Rendering;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Meltaza;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Document.UserControlsAndForms.Controls;
using LegislatorWord.MeltazaIntegration.Common;
using LegislatorWord.MeltazaIntegration.Controls;
using LegislatorWord.Xml;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LegislatorWord.Configuration;
using LegislatorWord.Document.Main;
using static LegislatorWord.DocTree.Logic.StructureElement;
using LegislatorWord.Document.UserControls.Views;

namespace LegislatorWord.Document.UserControls {
	public partial class LTree : UserControl, ILTreeView {
		/// <summary>
		/// The three legal-basis events wrap the pane's own event arguments in an object payload.
		/// The host reads that payload through GetLegalBasis and writes results back through
		/// SetLegalBasis.
		/// </summary>
		public event EventHandler<DocTree.Utils.EventArgs<object>> AddLegalBasis;
		public event EventHandler<DocTree.Utils.EventArgs<object>> RecognizeLegalBasis;
		public event EventHandler<DocTree.Utils.EventArgs<object>> RebuiltLegalBasis;

		/// <summary>
		/// Node click events carry the clicked node's Tag, the model element, not the TreeNode
		/// itself.
		/// </summary>
		public event EventHandler<DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>> NodeMouseClick;
		public event EventHandler<DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>> NodeMouseDblClick;
		public event EventHandler<EventArgs> RefreshAllTree;
		public event EventHandler<EventArgs> RemoveEmptyParagraphs;
		public event EventHandler<EventArgs> SetVisibilityOfErrorPanel;

		public event EventHandler<EventArgs> CreateXML;

		public event EventHandler<EventArgs> AutoRefreshCheckedChanged;
		/// <summary>
		/// The bool in the payload is true when the binary-attachment menu item was chosen.
		/// </summary>
		public event EventHandler<DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>, bool>> Node_MouseDown;
		public event EventHandler<DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>> ShowAttachmentProperties;
		/// <summary>
		/// Raised by CreateNode with the new TreeNode as sender, but only outside a full redraw, so
		/// incremental additions can be tracked.
		/// </summary>
		public event EventHandler<DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>> TreeNodeAdded;
		
		/// <summary>
		/// Holds the non-breaking space U+00A0 as a string; SetNodeText strips it when deciding
		/// whether a line is truly empty.
		/// </summary>
		string _space2 = Char.ConvertFromUtf32(Char.ConvertToUtf32("\u00A0", 0));
		private IWordMain wMain;

		private bool documentProtected;
		/// <summary>
		/// True only while DrawTree runs. CreateNode uses it to suppress TreeNodeAdded and to find
		/// the node that should be reselected.
		/// </summary>
		private bool drawing;
		private Color lastSelectedNodeBackColor = Color.Empty;
		public bool autoAnalysis;
		/// <summary>
		/// Deepest level seen so far; it only grows, and every increase rebuilds the numbered level
		/// buttons.
		/// </summary>
		private int maxLevel;
		/// <summary>
		/// The element that was selected before the last full redraw, matched again by
		/// ParagraphNumberOnTree because the redraw creates new TreeNode objects.
		/// </summary>
		private ITreeElem<IDocumentElement> lastSelNodeelem;
		private TreeNode lastSelectedNode;
		/// <summary>
		/// Set on every mouse-down while auto analysis is on; the context menu and double-click
		/// handlers act on this element rather than on the selected node.
		/// </summary>
		private ITreeElem<IDocumentElement> mouseDownNode;

		/// <summary>
		/// Both timers tick every 500 ms on the UI thread and make their button blink between white
		/// and a light blue.
		/// </summary>
		Timer timerEmptyLines = new Timer();
		Timer timerErrors = new Timer();

		Color treeBackColor = Color.White;
		string analysisOff = "WŁĄCZ ANALIZĘ TEKSTU";
		string analysisOn = "Wyłącz automatyczną analizę tekstu";

		public LTree() {
			InitializeComponent();
			timerEmptyLines.Interval = 500;
			timerEmptyLines.Enabled = false;
			timerEmptyLines.Tick += timerEmptyLines_Tick;

			timerErrors.Interval = 500;
			timerErrors.Enabled = false;
			timerErrors.Tick += timerErrors_Tick;

			btnSwitchGenerateTree.Text = "Tworzenie\nstruktury\nwłączone";
			btnRemEmptyLines.Text = "Usuń\npuste linie";
			btnRemoveErrors.Text = "Usuń\nbłędy ZTP";

		}

		/// <summary>
		/// The order matters here: the host must hold this control as FormTree before InitTree
		/// runs.
		/// </summary>
		public LTree(IWordMain main) : this() {

			wMain = main;
			main.FormTree = this;
			main.InitTree();

			// AutoAnalysis depends on this flag, so it starts as true; otherwise mouse handling
			// would stay off.
			TaskPaneFromWordVisible = true;

			meltazaProductListPane.LegislatorDirectory = LegislatorInfo.GetLegislatorDirectory();
		}

		public LegislatorWord.Configuration.LegislatorInfo LegislatorInfo { get; private set; }

		public bool TreeNodeAddedEventAssigned
		{
			// Lets the host check whether anyone listens before it relies on per-node
			// notifications.
			get { return TreeNodeAdded.IsNotNull(); }
		}
		
		public bool DocumentProtected {
			set {
				documentProtected = value;
				// When the document is protected, the big toolbar and the refresh button are
				// hidden. SetRemovingErors and SetRemovingEmptyLines also do nothing in that
				// state.
				toolStripBig.Visible = btnRefreshAllTree.Visible = !documentProtected;
				if (meltazaProductListPane.IsNotNull()) {
					meltazaProductListPane.IsDocumentProtected = value;
				}
			}
		}

		public IWordMain WordMain {
			get {
				return wMain;
			}
		}
		public bool TaskPaneFromWordVisible { get; set; }

		public bool AutoAnalysis {
			get {
				// Both flags must be true. If the pane is hidden, mouse-down handling stops even
				// while analysis is switched on.
				return autoAnalysis && TaskPaneFromWordVisible;
			}
			set {
				autoAnalysis = value;
			}
		}
		public Microsoft.Office.Interop.Word.Window WordWindow { get; set; }


		public bool AutoRefreshTree {
			get {
				// The toggle button's checked state is the single source of truth. Setting this
				// property also updates the button caption and, when off, stops both blinking
				// buttons.
				return btnSwitchGenerateTree.Checked;
			}
			set {
				btnSwitchGenerateTree.Checked = value;
				SetAutoRefreshingButton(value);
			}
		}




		#region needed by way for grouping
		public TreeView TreeView {
			get {
				return treeView;
			}
		}

		public bool HasAttachments() {
			// True if any node at any depth has an attachment symbol.
			return treeView.IsNotNull() && FindNodesBySymbol(treeView.Nodes, "zalacznik", "zalacznik_zalacznika").Count() > 0;
		}


		/// <summary>
		/// Metoda znajduje wszystkie węzły na drzewie, które w określonym symbolu mają przypisaną daną wartość
		/// </summary>
		/// <param name="nodes">Kolekcja węzłów</param>
		/// <param name="symbols">Tablica symboli</param>
		/// <returns>Lista węzłów spełniających warunek wyszukiwania</returns>
		private IEnumerable<ITreeElem<IDocumentElement>> FindNodesBySymbol(TreeNodeCollection nodes, params string[] symbols) {
			// Walks depth-first in display order. A node that lacks a model element, Key or
			// StructureElem is not matched, but its children are still searched.
			List<ITreeElem<IDocumentElement>> lst = new List<ITreeElem<IDocumentElement>>();
			if (nodes.IsNotNull()) {
				foreach (TreeNode node in nodes) {
					//sprawdzenie czy obiekt spełnia warunki
					if (((node.Tag as ITreeElem<IDocumentElement>).IsNotNull()) && ((node.Tag as ITreeElem<IDocumentElement>).Key.IsNotNull()) && ((node.Tag as ITreeElem<IDocumentElement>).Key.StructureElem.IsNotNull())) {
						if ((node.Tag as ITreeElem<IDocumentElement>).Key.StructureElem.Symbol.ContainsInTable(true, symbols)) {
							lst.Add(node.Tag as ITreeElem<IDocumentElement>);
						}
					}
					//przeszukanie dzieci tego węzła
					if (node.Nodes.IsNotNull()) {
						lst.AddRange(FindNodesBySymbol(node.Nodes, symbols));
					}
				}
			}
			return lst;
		}

		public void OnDocumentSave(LegislatorInfo info) {
			
			if (info.IsNotNull()) {
				// The path and directory must be set before SaveToZipx runs; the same order
				// applies before LoadFromZipx on load.
				meltazaProductListPane.ZipxFilePath = info.ZipxFilePath;
				meltazaProductListPane.LegislatorDirectory = info.LegislatorDirectory;
				meltazaProductListPane.SaveToZipx();

				LegislatorInfo = info;
			}
			

		}
		public void OnDocumentLoad(LegislatorInfo info) {
			if (info.IsNotNull()) {
				meltazaProductListPane.ZipxFilePath = info.ZipxFilePath;
				meltazaProductListPane.LegislatorDirectory = info.LegislatorDirectory;
				meltazaProductListPane.LoadFromZipx();

				LegislatorInfo = info;

			}

			// Runs even when info is null, so the pane always reflects the current protection
			// state.
			meltazaProductListPane.IsDocumentProtected = documentProtected;
			
		}

		public TreeNode AddNode(ITreeElem<IDocumentElement> n) {
			TreeNode node = CreateNode(n);
			TreeView.Nodes.Add(node);

			return node;
		}

		/// <summary>
		/// Builds the TreeNodes for one sibling list and, through AddChilds, for each whole
		/// subtree. A failure is rethrown with the paragraph number, or "pusty" when the element is
		/// null, wrapped around the original exception.
		/// </summary>
		private void AddNodes(TreeNode parent, List<ITreeElem<IDocumentElement>> nodes) {
			foreach (var node in nodes) {
				try {
					var num = node.ParagraphNumberOnTree;

					TreeNode newNode = CreateNode(node);
					if (parent != null) {

						parent.Nodes.Add(newNode);
						// With a parent, both nodes go through ExpandNode, so saved expansion and
						// error flags open the branch while it is being built.
						ExpandNode(parent);
						ExpandNode(newNode);

					} else {
						treeView.Nodes.Add(newNode);
					}


					// Recursion continues through AddChilds, which turns Child and its Next chain
					// into this node's children.
					AddChilds(newNode, node.Child);
				} catch (Exception e) {
					throw (new Exception("AddNodes: " + (node != null ? node.ParagraphNumberOnTree.ToString() : "pusty") + ", " + e.Message, e));
				}

			}
		}

		private void AddChilds(TreeNode parent, ITreeElem<IDocumentElement> child) {
			if (child.IsNotNull()) {
				try {
					List<ITreeElem<IDocumentElement>> childs = new List<ITreeElem<IDocumentElement>>();
					childs.Add(child);
					// The sibling list is the first child followed by everything GetNextElems
					// returns, in order.
					childs = childs.Concat(child.GetNextElems()).ToList();

					AddNodes(parent, childs);
				} catch (Exception e) {
					throw (new Exception("AddChilds: " + (child != null ? child.ParagraphNumberOnTree.ToString() : "pusty"), e));
				}
			}
		}

		private void AddChildNodeOfNode(TreeNode node, ITreeElem<IDocumentElement> n) {
			if (n != null) {
				node.Nodes.Add(CreateNode(n));
			}
		}


		public void DrawTreeOnForm() {
			wMain.DrawTreeOnForm();
		}

		public TreeNode AddNode(ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> n) {
			// BeginUpdate and EndUpdate wrap the search and insertion so the TreeView repaints
			// once.
			treeView.BeginUpdate();
			TreeNode node = AddNode(TreeView.Nodes, parent, n);
			treeView.EndUpdate();
			return node;
		}

		public TreeNode AddFirstChildNode(ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> n) {
			treeView.BeginUpdate();
			TreeNode node = AddFirstChildNode(TreeView.Nodes, parent, n);
			treeView.EndUpdate();
			return node;
		}

		public TreeNode AddNodeAfterNode(ITreeElem<IDocumentElement> previousNode, ITreeElem<IDocumentElement> n) {
			treeView.BeginUpdate();
			TreeNode node = AddNodeAfterNode(previousNode, null, TreeView.Nodes, n, false);
			treeView.EndUpdate();
			return node;
		}

		public TreeNode AddNodeAfterNode(ITreeElem<IDocumentElement> previousNode, ITreeElem<IDocumentElement> newParent, ITreeElem<IDocumentElement> n, bool levelUp) {
			treeView.BeginUpdate();

			TreeNode node = AddNodeAfterNode(previousNode, newParent, TreeView.Nodes, n, levelUp);

			treeView.EndUpdate();
			return node;
		}

		/// <summary>
		/// Searches one level at a time. Every node in the collection is compared by reference
		/// before any subtree is searched. The result is null if parent is not in the tree.
		/// </summary>
		private TreeNode AddNode(TreeNodeCollection nodes, ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> n) {
			foreach (TreeNode node in nodes) {
				//jeżeli znaleziony został wezeł, to jego dzieci nie będą sprawdzane przez dalszą część metody
				if ((ITreeElem<IDocumentElement>)node.Tag == parent) {
					TreeNode newNode = CreateNode(n);
					node.Nodes.Add(newNode);
					ExpandNode(node);
					ExpandNode(newNode);
					return newNode;
				}
			}

			//jeżeli w tej gałęzi nie ma szukanego wezła, to szukaj w gałęziach wewnątrz węzła
			foreach (TreeNode node in nodes) {
				TreeNode result = AddNode(node.Nodes, parent, n);
				if (result != null)
					return result;
			}

			return null;
		}

		/// <summary>
		/// If the element is already marked expanded, the node opens and the flag is pushed up
		/// through every ancestor. An element with any error flag is marked expanded the same way,
		/// so errors are never hidden inside collapsed branches. Exceptions, for example from a Tag
		/// that is not a model element, are ignored.
		/// </summary>
		private void ExpandNode(TreeNode node) {
			try {
				IDocumentElement elem = ((ITreeElem<IDocumentElement>)node.Tag).Key;
				if (elem.ExpandedOnTree) {
					node.Expand();

					if (node.Parent != null) {
						((ITreeElem<IDocumentElement>)node.Parent.Tag).Key.ExpandedOnTree = true;
						ExpandNode(node.Parent);
					}
				} else if (elem.MultiSpacesError || elem.NumberingError || elem.SyntacticError || elem.SyntacticErrorFromRegEx || elem.IsUndefinedElement() || elem.Error_CorrectEndChar != null || elem.Error != null) {
					elem.ExpandedOnTree = true;
					if (node.Parent != null) {
						((ITreeElem<IDocumentElement>)node.Parent.Tag).Key.ExpandedOnTree = true;
						ExpandNode(node.Parent);
					}
					node.Expand();
				}
			} catch {

			}
		}

		/// <summary>
		/// Like AddNode, but the new node becomes the parent's first child, and only the parent is
		/// passed to ExpandNode.
		/// </summary>
		private TreeNode AddFirstChildNode(TreeNodeCollection nodes, ITreeElem<IDocumentElement> parent, ITreeElem<IDocumentElement> n) {
			foreach (TreeNode node in nodes) {
				//jeżeli znaleziony został wezeł, to jego dzieci nie będą sprawdzane przez dalszą część metody
				if ((ITreeElem<IDocumentElement>)node.Tag == parent) {
					TreeNode newNode = CreateNode(n);
					node.Nodes.Insert(0, newNode);
					ExpandNode(node);
					return newNode;
				}
			}

			//jeżeli w tej gałęzi nie ma szukanego wezła, to szukaj w gałęziach wewnątrz węzła
			foreach (TreeNode node in nodes) {

				TreeNode result = AddFirstChildNode(node.Nodes, parent, n);
				if (result != null) {
					return result;
				}
			}

			return null;
		}
		/// <summary>
		/// Without levelUp, n is inserted directly after previousNode among its siblings. With
		/// levelUp, n goes under newParent after previousNode, and the children that followed
		/// previousNode are cloned under n. The tree holds two TreeView clone copies of each of
		/// those children.
		/// </summary>
		private TreeNode AddNodeAfterNode(ITreeElem<IDocumentElement> previousNode, ITreeElem<IDocumentElement> newParent, TreeNodeCollection nodes, ITreeElem<IDocumentElement> n, bool levelUp) {
			foreach (TreeNode node in nodes) {

				if (levelUp == false) {
					//jeżeli znaleziony został wezeł, to jego dzieci nie będą sprawdzane przez dalszą część metody
					if ((ITreeElem<IDocumentElement>)node.Tag == previousNode) {
						TreeNode newNode = CreateNode(n);
						nodes.Insert(node.Index + 1, newNode);
						return newNode;
					}
				} else {
					if ((ITreeElem<IDocumentElement>)node.Tag == newParent) {
						TreeNode newNode = CreateNode(n);
						bool prevNodefound = false;
						int i = 1;
						int count = node.Nodes.Count;
						foreach (TreeNode child in node.Nodes) {
							if (prevNodefound == false) {
								if ((ITreeElem<IDocumentElement>)child.Tag == previousNode) {
									prevNodefound = true;
									// The counter i is the 1-based position of the current child.
									// If previousNode is the last of 3 children, i equals count,
									// so nothing is inserted here and the fallback below applies.
									if (i < count) {
										node.Nodes.Insert(child.Index + 1, newNode);
									}
								}
							} else {
								newNode.Nodes.Add(child.Clone() as TreeNode);
							}
							i++;
						}

						// newNode has no parent yet when previousNode was the last child, or was not found
						// among newParent's children. In that case n is placed right after
						// newParent in the same collection.
						if (newNode.Parent == null) {
							nodes.Insert(node.Index + 1, newNode);
						}
					}
				}
			}

			//jeżeli w tej gałęzi nie ma szukanego wezła, to szukaj w gałęziach wewnątrz węzła
			foreach (TreeNode node in nodes) {
				TreeNode result = AddNodeAfterNode(previousNode, newParent, node.Nodes, n, levelUp);
				if (result != null)
					return result;
			}

			return null;
		}
		public void AddFirstNodeToTree(ITreeElem<IDocumentElement> node) {
			treeView.Nodes.Insert(0, CreateNode(node));
		}

		/// <summary>
		/// The element is stored in Tag; every lookup in this class compares Tag with the model
		/// element by reference.
		/// </summary>
		public TreeNode CreateNode(ITreeElem<IDocumentElement> n) {
			TreeNode node = new TreeNode();
			node.BackColor = Color.Empty;

			SetNodeText(node, n);
			node.Tag = n;
			if (drawing && lastSelNodeelem != null && n.ParagraphNumberOnTree == lastSelNodeelem.ParagraphNumberOnTree) {
				lastSelectedNode = node; //to musi być po SetNodeText bo w SetNodeText node.ForeColor jest fałszywe
			}
			if (!drawing && TreeNodeAdded.IsNotNull()) {
				TreeNodeAdded(node, new DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>(n));
			}
			return node;
		}


		/// <summary>
		/// Sets the label and colours for one node and stores the label in n.TextOnTreeNode. It
		/// returns false when the element has no Key or no StructureElem. In that case it may
		/// instead update the next node from n.Next. It can also return the result for the next
		/// node when this node's numbering-error state changed.
		/// </summary>
		bool SetNodeText(TreeNode node, ITreeElem<IDocumentElement> n) {
			IDocumentElement doc = n.Key;
			if (doc.IsNull()) {
				return false;
			}

			if (doc.StructureElem.IsNull()) {
				if (n.TextOnTreeNode.IsNotNullOrEmpty()) {
					node.Text = n.TextOnTreeNode;
				}

				try {
					if (n.Next != null) return SetNodeText(node.NextNode, n.Next);
				} catch {
				}
				return false;
			}
			// A new depth beyond maxLevel adds level buttons. For example, the first node at depth
			// 4 rebuilds the toolbar with buttons 1 through 4.
			int nodeLevel = n.GetLevelOfNode() + 1;
			if (nodeLevel > maxLevel) {
				maxLevel = nodeLevel;
				SetLevels(maxLevel);
			}
			// This records whether the node was already pink, so a change in numbering-error state
			// can be spotted further down.
			bool lastNodeBackColor = node.BackColor == Color.LightPink;
			bool setTreeNodeText = true;
			bool binaryFile = false;
			node.ForeColor = Color.Black;
			try {
				binaryFile = n.Key.ParagraphTextInWord.BinaryFile;
			} catch { }
			if (n != null) {
				n.EmptyLine = false;
				if (n.Key.IsUndefinedElement()) {
					bool isEmptyLine = false;
					if (!string.IsNullOrEmpty(n.Key.Text.Text)) {
						// Whitespace-only text counts as an empty line for display. The check
						// below then removes spaces, non-breaking spaces and carriage returns.
						// Text such as "\t" still shows as "[pusta linia]", but EmptyLine ends up
						// false because the tab remains.
						isEmptyLine = Regex.IsMatch(n.Key.Text.Text, @"^\s*$");
					} else {
						isEmptyLine = true;
					}
					n.EmptyLine = isEmptyLine;
					if (isEmptyLine) {
						try {
							string s = n.Key.Text.Text;
							s = s.Replace(" ", "");
							s = s.Replace(_space2, "");
							s = s.Replace("\r", "");
							n.EmptyLine = string.IsNullOrEmpty(s);
						} catch {
						}
						node.ForeColor = Color.LightBlue;
						node.Text = binaryFile ? "plik binarny" : "[pusta linia]";
						setTreeNodeText = false;
					} else {
						if (n.SemanticErrorElement != null) {
							doc = n.SemanticErrorElement;
						} else {
							string attributes = null;
							foreach (var att in n.Key.Attributes) {
								// Each attribute contributes its value when it is a document-type
								// attribute, otherwise its upper-cased name. The parts are joined
								// with "/", so two attributes give "A/B".
								attributes += (attributes != null ? "/" : "") + (att.Attribute.DocumentTypeAttribute ? att.Value : att.Attribute.Name.ToUpper()) + (binaryFile ? " - plik binarny" : "");
							}

							if (attributes != null) {
								bool binAtag = false;
								if (binaryFile) {
									try {
										binAtag = doc.StructureElem.BaseStructureElem.ElemType == StructureElementType.binaryFile;
									} catch { }
								}
								node.Text = attributes + ((binaryFile && !binAtag) ? " - plik binarny" : "");
								setTreeNodeText = false;
							}
						}
						node.ForeColor = Color.Red;
						// An undefined element stays black only when it has no Error and no
						// parent; otherwise it is red.
						if (n.Key.Error == null && n.Parent == null) {
							node.ForeColor = Color.Black;
						}
					}
				} else if (n.Key.ErrorDescription != null && n.Key.Error != null) {
					// A punctuation error shows red; other described errors show black when unit
					// text is allowed and blue otherwise.
					node.ForeColor = n.Key.Error.Type == ErrorType.punctuation ? Color.Red : wMain.GlobalFormattingSettings.AllowUnitText ? Color.Black : Color.Blue;
				} else if (n.Key.SyntacticError || n.Key.SyntacticErrorFromRegEx || n.Key.Error_CorrectEndChar != null) {
					if (n.Key.Error != null) {
						node.ForeColor = Color.Blue;
					}
				} else {
					node.ForeColor = Color.Black;
				}
			}
			if (setTreeNodeText) {
				string unicodeVerticalTab = Char.ConvertFromUtf32(11);

				// An undefined element shown in red gets the " *" marker. Vertical tab, Word's
				// manual line break, becomes a space so the label stays on one line.
				string processed_nodeText = doc.GetTreeDisplayValue(n).Text
									   + (n.Key.IsUndefinedElement() ? (node.ForeColor == Color.Red ? " *" : "") : "")
									   + (binaryFile ? " - plik binarny" : "");

				processed_nodeText = processed_nodeText.Replace(unicodeVerticalTab, " ");
				if (string.IsNullOrWhiteSpace(processed_nodeText) && doc.TextInWord != null && doc.TextInWord.Length > 0) {
					// A blank label falls back to the first 30 characters of the Word text, so a
					// 45-character paragraph shows its first 30.
					processed_nodeText = doc.TextInWord.Substring(0, (doc.TextInWord.Length > 30 ? 30 : doc.TextInWord.Length));
				}
				node.Text = processed_nodeText;
			}

			if (n.Key.DocumentAttributesExists()) {
				node.ForeColor = Color.Black;
			} else if (!n.Key.HasTable) {
				node.BackColor = Color.Empty;
			}


			try {
				// A label containing "/", such as an attribute list, on a paragraph with images is
				// replaced by "obraz".
				if (node.Text.Contains("/") && doc.ParagraphTextInWord.HasImages) {
					node.Text = "obraz";
				}
			} catch { }


			try {
				if (n.Key.HasTable) {
					bool hasSignature = false;
					try {
						// Only the first content control in the table is examined; the loop breaks
						// after it either way. A table whose first control's Tag contains "podpis"
						// is labelled " - podpis", and every other table " - tabela".
						foreach (ContentControl ctr in n.Key.Table.WordTable.Range.ContentControls) {
							try {
								if (ctr.Tag.Contains("podpis")) {
									hasSignature = true;
									break;
								} else {
									break;
								}
							} catch {
							}
						}
						if (hasSignature) {
							hasSignature = true;
							node.Text = node.Text + " - podpis";
						}
					} catch {
					}
					if (!hasSignature) {
						node.Text = node.Text + " - tabela";
					}
				}
			} catch { }

			n.TextOnTreeNode = node.Text;

			// Pink marks a numbering error unless the node already carries the green or the
			// pale-yellow highlight.
			if (node.BackColor != Color.LightGreen && node.BackColor != "FFF6C9".FromHex() && n.Key.NumberingError) {
				node.BackColor = Color.LightPink;
			}

            try {
				// If the pink state flipped, the next sibling's numbering display may be stale
				// too, so it is recomputed. That recursion's result is returned, and the
				// multi-space and bold steps below are skipped for this node.
				if (lastNodeBackColor != n.Key.NumberingError && n.Next != null) {
					return SetNodeText(node.NextNode, n.Next);
				}
            } catch {
            }

			try {
				// Only an uncoloured or gray background is changed, so pink and highlight colours
				// set earlier survive. A multi-space error turns it light gray.
				if (node.BackColor == Color.Empty || node.BackColor == Color.Gray) {
					if (n.Key.MultiSpacesError) {
						node.BackColor = Color.LightGray;
					} else {
						node.BackColor = Color.Empty;
					}
				}
			} catch { }
			if (n.Key.StructureElem.Symbol == "srodtytul") {
				node.NodeFont = new System.Drawing.Font(treeView.Font, FontStyle.Bold);
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the numbered buttons that toolStripLevels_ItemClicked turns into
		/// expand-to-level commands. The items are collected first and removed afterwards because
		/// the Items collection cannot change while being indexed.
		/// </summary>
		private void SetLevels(int levelCount) {
			try {

				List<ToolStripItem> lstToRemove = new List<ToolStripItem>();
				for (int i = 0; i < toolStrip.Items.Count; i++) {
					// Only text and image-and-text items are treated as level buttons. The
					// image-only refresh, expand and collapse buttons stay, and levels 1..levelCount are
					// appended after them.
					if (toolStrip.Items[i].DisplayStyle == ToolStripItemDisplayStyle.ImageAndText || toolStrip.Items[i].DisplayStyle == ToolStripItemDisplayStyle.Text) {
						lstToRemove.Add(toolStrip.Items[i]);
					}
				}
				while (lstToRemove.Count > 0) {
					toolStrip.Items.Remove(lstToRemove[0]);
					lstToRemove.RemoveAt(0);
				}
				for (int i = 1; i <= levelCount; i++) {
					toolStrip.Items.Add(i.ToString());
				}
			} catch {
			}
		}

		/// <summary>
		/// Walks the whole Next chain recursively, one call per sibling. Each sibling whose symbol
		/// or base symbol equals symbol is relabelled; elements without a TreeNode are skipped.
		/// </summary>
		public void RefreshNextElemsOfNode(ITreeElem<IDocumentElement> n, string symbol) {
			if (n.Next != null) {
				if (n.Next.Key.StructureElem.Symbol == symbol || n.Next.Key.StructureElem.BaseElementSymbol == symbol) {
					TreeNode node = GetNode(TreeView.Nodes, n.Next);
					if (node != null)
						RefreshNode(node);
				}
				RefreshNextElemsOfNode(n.Next, symbol);
			}
		}

		public void RefreshNode(ITreeElem<IDocumentElement> n) {
			// Does nothing while automatic structure building is switched off.
			if (AutoRefreshTree) {
				TreeNode node = GetNode(TreeView.Nodes, n);
				if (node != null) {
					RefreshNode(node);

					ExpandNode(node);
				}
			}
		}

		public void RefreshNode(TreeNode n) {
			SetNodeText(n, (ITreeElem<IDocumentElement>)n.Tag);
			// Each single-node refresh also re-evaluates whether the error button should blink.
			SetRemovingErrorsButton();
		}

		/// <summary>
		/// Rebuilds the whole tree from the root and its siblings. The previously selected element
		/// is remembered, and CreateNode picks out the new node with the same paragraph number.
		/// Selection is restored only after EndUpdate, so EnsureVisible can scroll correctly.
		/// </summary>
		public void DrawTree(ITreeElem<IDocumentElement> tree) {
			treeView.BeginUpdate();
			drawing = true;

			if (lastSelectedNode != null) {
				lastSelNodeelem = (ITreeElem<IDocumentElement>)lastSelectedNode.Tag;
			}
			lastSelectedNode = null;

			treeView.Nodes.Clear();
			List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();
			nodes.Add(tree);
			nodes = nodes.Concat(tree.GetNextElems()).ToList();

			AddNodes(null, nodes);

			treeView.EndUpdate();

			if (lastSelectedNode != null) {
				treeView.SelectedNode = lastSelectedNode;
				if (treeView.SelectedNode != null)
					treeView.SelectedNode.EnsureVisible();
			}

			drawing = false;
			SetRemovingErrorsButton();
		}

		public void SetRemovingErrorsButton() {
			try {
				// The error button blinks only when the error panel is hidden and reports at least
				// one error. Any exception turns it off.
				if (WordMain.ErrorPanel.TaskPaneFromWordVisible) {
					SetRemovingErors(false);
				} else if (WordMain.ErrorPanel.ErrorsCount > 0) {
					SetRemovingErors(true);
				} else {
					SetRemovingErors(false);
				}
			} catch {
				SetRemovingErors(false);
			}
			SetEmptyLinesButton();
		}
		public void SetEmptyLinesButton() {
			try {
			} catch {
				SetRemovingErors(false);
			}
		}
		/// <summary>
		/// Replaces the listed root nodes in place. Each root is matched by paragraph number and
		/// recreated, then placed after the previously rebuilt root, or at its old index for the
		/// first. Its GetNextElems list is attached beneath it through AddNodes. Elements with no
		/// matching root node are skipped.
		/// </summary>
		public void DrawRootNodes(List<ITreeElem<IDocumentElement>> rootNodes) {
			if (rootNodes.Count > 0) {
				ITreeElem<IDocumentElement> newFirstNode = rootNodes[0];
				ITreeElem<IDocumentElement> newLastNode = rootNodes[rootNodes.Count - 1];

				TreeNode firstNode = null;
				foreach (TreeNode n in treeView.Nodes) {
					if (((ITreeElem<IDocumentElement>)n.Tag).ParagraphNumberOnTree == newFirstNode.ParagraphNumberOnTree) {
						firstNode = n;
						break;
					}
				}
				TreeNode lastNode = null;
				foreach (TreeNode n in treeView.Nodes) {
					if (((ITreeElem<IDocumentElement>)n.Tag).ParagraphNumberOnTree == newLastNode.ParagraphNumberOnTree) {
						lastNode = n;
						break;
					}
				}

				TreeNode prevNode = null;
				if (firstNode != null) {
					prevNode = firstNode.PrevNode;
				}
				TreeNode nextNode = null;
				if (lastNode != null) {
					nextNode = lastNode.NextNode;
				}

				TreeNode prevRootNode = prevNode;
				foreach (ITreeElem<IDocumentElement> tn in rootNodes) {
					TreeNode node = null;
					foreach (TreeNode n in treeView.Nodes) {
						if (((ITreeElem<IDocumentElement>)n.Tag).ParagraphNumberOnTree == tn.ParagraphNumberOnTree) {
							node = n;
							break;
						}
					}
					if (node != null) {
						TreeNode newNode = CreateNode(tn);
						int index = node.Index;
						treeView.Nodes.Remove(node);
						if (prevRootNode != null) {
							treeView.Nodes.Insert(prevRootNode.Index + 1, newNode);
						} else {
							treeView.Nodes.Insert(index, newNode);
						}
						List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();
						nodes = tn.GetNextElems().ToList();

						AddNodes(newNode, nodes);
						prevRootNode = newNode;
					}
				}
			}
		}

		public void RefreshNodes(TreeNodeCollection nodes) {
			foreach (TreeNode n in nodes) {
				RefreshNode(n);
			}
		}
		/// <summary>
		/// Same search order as AddNode: the whole level first, then each subtree. Matching is by
		/// reference, not by paragraph number.
		/// </summary>
		TreeNode GetNode(TreeNodeCollection nodes, ITreeElem<IDocumentElement> node) {
			foreach (TreeNode n in nodes) {
				if (n.Tag == node) {
					return n;
				}
			}
			foreach (TreeNode n in nodes) {
				TreeNode n1 = GetNode(n.Nodes, node);
				if (n1 != null) {
					return n1;
				}
			}
			return null;
		}

		public TreeNode GetNode(ITreeElem<IDocumentElement> node) {
			return GetNode(TreeView.Nodes, node);
		}
		public void SelectNode(ITreeElem<IDocumentElement> n) {
			try {
				TreeNode node = GetNode(TreeView.Nodes, n);
				if (node != null) {
					// Reuses the click handler so highlighting, lastSelectedNode and the
					// NodeMouseClick event behave as for a real left click.
					treeView1_NodeMouseClick(TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
					n.Key.ExpandedOnTree = true;
					ExpandNode(node);
					node.EnsureVisible();
				}
			} catch { }
		}
		void SetDocElemExpanded(TreeNode node, bool expanded) {
			ITreeElem<IDocumentElement> doc = (ITreeElem<IDocumentElement>)node.Tag;
			if (doc != null) {
				doc.Key.ExpandedOnTree = expanded;
			}
		}
		/// <summary>
		/// A node is expanded when its 1-based depth is below levelToExpand and collapsed
		/// otherwise; every child is visited either way. With level 2, a root at depth 1 opens, its
		/// children at depth 2 close, so only the first two levels are visible.
		/// </summary>
		void SetNodeExpanded(TreeNode n, int parentsCount, int levelToExpand) {
			try {
				if (parentsCount + 1 < levelToExpand) {
					n.Expand();
				} else {
					n.Collapse();
				}
				if (n.IsExpanded && parentsCount + 1 < levelToExpand) {
					foreach (TreeNode node in n.Nodes) {
						SetNodeExpanded(node, parentsCount + 1, levelToExpand);
					}
				} else {
					foreach (TreeNode node in n.Nodes) {
						SetNodeExpanded(node, parentsCount + 1, levelToExpand);
					}
				}
			} catch {
			}
		}

		public bool Template {
			set
			{
				// Template documents get a steel-blue background. Otherwise the background is
				// white when structure building is on and gray when it is off. treeBackColor keeps
				// the choice for SetTreeBackColor.
				treeView.BackColor = value ? Color.LightSteelBlue : btnSwitchGenerateTree.Checked ? Color.White : Color.LightGray;
				treeBackColor = value ? Color.LightSteelBlue : Color.White;
			}
		}
		public void SetTreeBackColor() {
			treeView.BackColor = btnSwitchGenerateTree.Checked ? treeBackColor : Color.LightGray;
		}

		public void SetRemovingErors(bool on) {
			if (documentProtected) {
				return;
			}
			// Both branches reset the colour to white so a stopped blink never leaves the button
			// tinted.
			if (on) {
				timerErrors.Start();
				btnRemoveErrors.Visible = true;
				btnRemoveErrors.BackColor = Color.White;
			} else {
				timerErrors.Stop();
				btnRemoveErrors.Visible = false;
				btnRemoveErrors.BackColor = Color.White;
			}
		}
		private void SetAutoRefreshingButton(bool autorefreshingOn) {
			if (autorefreshingOn) {
				btnSwitchGenerateTree.Text = "Tworzenie\nstruktury\nwłączone";
			} else {
				btnSwitchGenerateTree.Text = "Tworzenie\nstruktury\nwyłączone";
				// Turning automatic building off also stops and hides both blinking buttons.
				SetRemovingEmptyLines(false);
				SetRemovingErors(false);
				
			}
		}

		public void SetRemovingEmptyLines(bool on) {
			if (documentProtected) {
				return;
			}
			if (on) {
				// Switching on only starts the timer; the button becomes visible on the first
				// tick, about 500 ms later.
				timerEmptyLines.Start();
			} else  {
				timerEmptyLines.Stop();
				btnRemEmptyLines.Visible = false;
				btnRemEmptyLines.BackColor = Color.White;
			}
		}

		#endregion

		#region events

		private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			// Clicks on the expand glyph only toggle the branch and leave the selection alone.
			if (treeView.HitTest(e.Location).Location != TreeViewHitTestLocations.PlusMinus) {
				if (lastSelectedNode != null) {
					// The previous node gets back the colour it had before it was highlighted, and
					// the new node's colour is saved before it is painted light blue.
					lastSelectedNode.BackColor = lastSelectedNodeBackColor;
					try {
						ITreeElem<IDocumentElement> elem = (ITreeElem<IDocumentElement>)lastSelectedNode.Tag;
					} catch { }
				}
				lastSelectedNodeBackColor = e.Node.BackColor;
				e.Node.BackColor = Color.LightBlue;
				lastSelectedNode = e.Node;
				if (NodeMouseClick != null)
					NodeMouseClick(sender, new DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>((ITreeElem<IDocumentElement>)e.Node.Tag));
			}
		}

		private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e) {
			ITreeElem<IDocumentElement> node = (ITreeElem<IDocumentElement>)e.Node.Tag;

			if (node != null) {
				if (node.Key.IsUndefinedElement()) {
					e.Node.ForeColor = Color.Red;
				} else {
					e.Node.ForeColor = Color.Black;
				}
			}
		}
		private void btnRefresh_Click(object sender, EventArgs e) {
			string volumesAttsJoinAttrTest;
			List<IDocGroupAttribute> attrgrps = Templates.AttributesController.GetAttributesOfTemplate("C:\\Users\\jan.nowak\\Documents\\szablon_uchwala.docx", out volumesAttsJoinAttrTest, false);
			
			int ii = 1;
			foreach (var attgrp in attrgrps) {
				attgrp.ValueFromTemplate = ii.ToString();
				ii++;
			}
			
		}


		private void treeView1_AfterExpand(object sender, TreeViewEventArgs e) {
			SetDocElemExpanded(e.Node, true);
		}

		private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e) {
			SetDocElemExpanded(e.Node, false);
		}

		private void btnRemoveEmptyLines_Click(object sender, EventArgs e) {
		}
		
		private void btnAuto_Click(object sender, EventArgs e) {
		}

		private void btnXML_Click(object sender, EventArgs e) {
			if (CreateXML != null) {
				CreateXML(this, EventArgs.Empty);
			}
		}

		private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
			try {
				// Reports mouseDownNode, which is updated only while AutoAnalysis is true.
				if (NodeMouseDblClick != null) 
					NodeMouseDblClick(sender, new DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>(mouseDownNode));
			} catch {
			}
		}


		#endregion

		private void btnRefreshAllTree_Click(object sender, EventArgs e) {
			if (RefreshAllTree != null) {
				RefreshAllTree(sender, EventArgs.Empty);
			}
		}

		private void treeView_MouseDown(object sender, MouseEventArgs e) {
			// While auto analysis is off, the node under the mouse is not recorded and no context
			// menu opens.
			if (!AutoAnalysis) {
				return;
			}
			TreeNode node = treeView.GetNodeAt(e.X, e.Y);
			bool isAttachment = false;
			bool containsErrors = false;
			if (node != null) {
				ITreeElem<IDocumentElement> element = node.Tag as ITreeElem<IDocumentElement>;
				mouseDownNode = element;
				if (element != null && element.Key.StructureElem != null && (element.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik" || element.Key.StructureElem.GetMainBaseElementSymbol() == "zalacznik_zalacznika")) {
					isAttachment = true;
				}
				// The first error decides the special case. A structure error while unit text is
				// allowed is cleared on the model element itself, and the error list is rebuilt.
				List<IErrorObject> errList = element != null ? element.GetAllErrors() : null;
				if (element != null && errList.Count > 0) {
					if (errList[0].Type == ErrorType.structure && wMain.GlobalFormattingSettings.AllowUnitText) {
						element.Key.Error = null;
						errList = element.GetAllErrors();
					}
					if (errList.Count > 0) {
						containsErrors = true;
					}
				}
			}
			if ((!documentProtected) && (isAttachment || containsErrors) && e.Button == MouseButtons.Right) {
				Point screenLocation = (sender as Control).PointToScreen(new Point(e.X, e.Y));
				// Item indexes follow the menu order: 0 add attachment, 1 add binary attachment, 2
				// attachment properties, 3 separator, 4 error details. The separator shows only
				// when both groups are visible.
				ToolStripItem itm = contextMenuStrip1.Items[0];
				contextMenuStrip1.Items[2].Visible = contextMenuStrip1.Items[1].Visible = itm.Visible = isAttachment;
                contextMenuStrip1.Items[4].Visible = containsErrors;
				contextMenuStrip1.Items[3].Visible = containsErrors && isAttachment;
				contextMenuStrip1.Show(screenLocation);
			}
		}

		private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			// Items are told apart by Name; the error-details item has its own Click handler and
			// is not dispatched here.
			bool binAttachment = (e.ClickedItem.Name == "mnuAddBinAttachment");
			if (e.ClickedItem.Name == "mnuAddAttachment" || e.ClickedItem.Name == "mnuAddBinAttachment") {
				if (Node_MouseDown != null) {
					Node_MouseDown(sender, new DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>, bool>(mouseDownNode, binAttachment));
				}
			} else if (e.ClickedItem.Name == "mnuAttProps") {
				if (ShowAttachmentProperties != null) {
					ShowAttachmentProperties(sender, new DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>(mouseDownNode));
				}
			}
		}

		private void superFlatButton2_Click(object sender, EventArgs e) {
			treeView.CollapseAll();
		}

		private void btnExpandAll_Click(object sender, EventArgs e) {
			treeView.ExpandAll();
		}

		private void toolStripLevels_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			try {
				// Every item on this strip raises this event, including the image buttons. Their
				// non-numeric Text makes the conversion throw, and the exception is swallowed, so
				// only numbered level buttons take effect.
				int level = System.Convert.ToInt16(e.ClickedItem.Text);
				if (level > 0) {
					int ii = 0;
					foreach (TreeNode n in treeView.Nodes) {
						SetNodeExpanded(n, ii, level);
					}
				}
			} catch {
			}
		}

		private void RefreshAllTree_Click(object sender, EventArgs e) {
			// The blinking stops before the host rebuilds; fresh button states come from DrawTree
			// through SetRemovingErrorsButton.
			timerEmptyLines.Stop();
			timerErrors.Stop();
			if (RefreshAllTree != null) {
				RefreshAllTree(sender, EventArgs.Empty);
			}
		}

		private void btnExpand_Click(object sender, EventArgs e) {
			treeView.ExpandAll();
		}

		private void btnCollapse_Click(object sender, EventArgs e) {
			treeView.CollapseAll();
		}

		private void mnuShowErrorDetailsForm_Click(object sender, EventArgs e) {
			if (NodeMouseDblClick != null) {
				// Uses mouseDownNode, the node under the right-click, not the selected node.
				NodeMouseDblClick(sender, new DocTree.Utils.EventArgs<ITreeElem<IDocumentElement>>(mouseDownNode));
			}
		}

		void btnSwitchGenerateTree_Click(object sender, EventArgs e) {
			ClickSwitchGenerateTree();
			return;
		}
		/// <summary>
		/// With CheckOnClick set, Checked has already flipped and CheckedChanged has already fired
		/// by the time Click runs. The new state therefore drives both the caption and the analysis
		/// flag.
		/// </summary>
		private void ClickSwitchGenerateTree() {
			timerEmptyLines.Stop();
			timerErrors.Stop();
			bool onOff = btnSwitchGenerateTree.Checked;
			SetAutoRefreshingButton(onOff);
			autoAnalysis = onOff;
		}

		private void btnRemEmptyLines_Click(object sender, EventArgs e) {
			if (RemoveEmptyParagraphs != null) {
				RemoveEmptyParagraphs(sender, EventArgs.Empty);
			}
		}

		private void btnRemoveErrors_Click(object sender, EventArgs e) {
			if (SetVisibilityOfErrorPanel != null) {
				SetVisibilityOfErrorPanel(sender, EventArgs.Empty);
			}
			// After the host shows or hides the error panel, this rechecks whether the button
			// should still blink.
			SetRemovingErrorsButton();
		}
		private void timerEmptyLines_Tick(object sender, EventArgs e) {
			try {
				if (btnRemEmptyLines.BackColor == Color.White) {
					// The empty-lines button is made visible on every tick, so it appears once the
					// timer starts.
					btnRemEmptyLines.Visible = true;
					btnRemEmptyLines.BackColor = "#D5E1F2".FromHex();
				} else {
					btnRemEmptyLines.Visible = true;
					btnRemEmptyLines.BackColor = Color.White;
				}
			} catch {
			}
		}

		private void timerErrors_Tick(object sender, EventArgs e) {
			try {
				if (btnRemoveErrors.BackColor == Color.White) {
					btnRemoveErrors.BackColor = "#D5E1F2".FromHex();
				} else {
					btnRemoveErrors.BackColor = Color.White;
				}
			} catch {
			}
		}

		private void btnSwitchGenerateTree_CheckedChanged(object sender, EventArgs e) {
			if (!btnSwitchGenerateTree.Checked) {
				// Gray marks the tree as not automatically maintained. The host is then notified
				// through AutoRefreshCheckedChanged.
				treeView.BackColor = Color.LightGray;
			} else {
				SetTreeBackColor();
			}
			if (AutoRefreshCheckedChanged != null) {
				AutoRefreshCheckedChanged(sender, EventArgs.Empty);
			}
		}

		private void meltazaProductListPane_RebuildLegalBasis(object sender, RebuildLegalBasisEventArgs e) {
			if (RebuiltLegalBasis != null) {
				RebuiltLegalBasis(sender, new DocTree.Utils.EventArgs<object>(e));				
			}
		}

		private void meltazaProductListPane_RecognizeLegalBasis(object sender, RecognizeLegalBasisEventArgs e) {
			if (RecognizeLegalBasis != null) {
				RecognizeLegalBasis(sender, new DocTree.Utils.EventArgs<object>(e));
			}
		}

		private void meltazaProductListPane_AddLegalBasis(object sender, LegalBasisFindDialogFormResult e) {
			if (AddLegalBasis != null) {
				AddLegalBasis(sender, new DocTree.Utils.EventArgs<object>(e));
			}
		}

		/// <summary>
		/// Lets a handler return recognized text: it is written into the pane's own event
		/// arguments, which the pane reads after the event returns. Payloads of any other type are
		/// ignored.
		/// </summary>
		public void SetLegalBasis(object e, string text) {
			if(e is RecognizeLegalBasisEventArgs) {				
				(e as RecognizeLegalBasisEventArgs).Text = text;
			}			
		}
		/// <summary>
		/// Returns the text held by any of the three legal-basis payload types, or null for any
		/// other object.
		/// </summary>
		public string GetLegalBasis(object ev) {			
			if (ev is RecognizeLegalBasisEventArgs) {
				return (ev as RecognizeLegalBasisEventArgs).Text;
			} else if (ev is RebuildLegalBasisEventArgs) {
				return (ev as RebuildLegalBasisEventArgs).Text;
			} else if (ev is LegalBasisFindDialogFormResult) {
				return (ev as LegalBasisFindDialogFormResult).GetOriginalString();
			} 
			return null;
		}

		public void DoRecognize() {
			meltazaProductListPane.DoRecognizeAndPopulateTree();
		}

	}
}
