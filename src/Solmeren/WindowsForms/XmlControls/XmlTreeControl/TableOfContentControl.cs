/*
 * Shows the XML of a legal act as a table-of-contents tree and turns selections and context-menu
 * commands into events for the host. Populate merges incoming XML into the kept Xml through
 * MergeXml. It then walks that Xml with AddUnits, AddTabUnits and IsValidUnit to build a flat list
 * of TableOfContentTreeElement objects, each linked to its parent, and hands the list to the inner
 * TableOfContentTreeControl. Selecting a node raises Navigate. Right-clicking selects the node and
 * opens a popup menu whose buttons each raise one event for the node held in currentNode. The menu
 * opens only when a BeforePopup subscriber leaves Cancel false.
 */
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.TreeFramework;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Solmeren.WindowsForms.XmlControls.XmlTreeControl
{

    public class TableOfContentControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// In full mode, IsValidUnit compares an amendment marker's trimmed text with this
        /// constant, and a marker with exactly this text gets no node.
        /// </summary>
        private const String END_OF_AMENDMENTS = "[Zakończenie nowelizacji aktu]";

        /// <summary>
        /// Reset by each Populate and incremented only in AddTabUnits, so attachments accepted
        /// directly by AddUnits are not counted.
        /// </summary>
        private int m_AttachmentsCount;

        /// <summary>
        /// Set by both a mouse click and AfterSelect, and read by every popup button handler, so a
        /// command acts on the node that was last clicked or selected.
        /// </summary>
        private TreeNode currentNode;

        private System.ComponentModel.IContainer components;
        private TableOfContentTreeControl treeView;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem btnSetAreaName;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnNewContentProposion;
        private DevExpress.XtraBars.BarButtonItem btnRepealProposion;
        private DevExpress.XtraBars.BarButtonItem btnAppendProposion;
        private DevExpress.XtraBars.BarButtonItem btnAddComment;
        private DevExpress.XtraBars.BarButtonItem btnTrackingChangesReport;

        #region Zdarzenia i atrybuty

        /// <summary>
        /// Raised through DoNavigate with this control as sender, unlike the menu events, which
        /// pass the bar item as sender.
        /// </summary>
        public event EventHandler<EventArgs<TableOfContentTreeElement>> Navigate;

        public event EventHandler<System.EventArgs> RefreshContent;

        public event EventHandler<EventArgs<TableOfContentTreeElement>> SetAreaName;

        public event EventHandler<EventArgs<TableOfContentTreeElement>> AddComment;

        public event EventHandler<EventArgs<TableOfContentTreeElement>> AppendProposion;

        public event EventHandler<EventArgs<TableOfContentTreeElement>> RepealProposion;

        public event EventHandler<EventArgs<TableOfContentTreeElement>> NewContentProposion;

        public event EventHandler<EventArgs<TableOfContentTreeElement>> TrackingChangesReport;

        /// <summary>
        /// When nothing subscribes, popupMenu_BeforePopup cancels the menu, so the context menu
        /// only appears once a host handles this event.
        /// </summary>
        public event CancelEventHandler BeforePopup;

        /// <summary>
        /// IsValidUnit reads this only while Populate walks the XML, so a change shows up only
        /// after the next Populate.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public bool PopulateOnlyAmendmentsUnits { get; set; }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean CheckBoxes
        {
            get { return treeView.CheckBoxes; }
            set { treeView.CheckBoxes = value; }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean ShowRefreshButton
        {
            get
            {
                // treeView is created in IntializeTreeView, so this getter and the setter below
                // check it for null before touching it.
                return treeView.IsNotNull() && treeView.ShowRefreshButton;
            }
            set
            {
                if (treeView.IsNotNull())
                {
                    treeView.ShowRefreshButton = value;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Holds the flat list that Populate builds; the nesting exists only through each element's
        /// parent link.
        /// </summary>
        public List<ITree<TableOfContentTreeElement, TableOfContentTreeElement>> Entities
        {
            get
            {
                return treeView.Entities;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<TableOfContentTreeElement> CheckedEntities
        {
            get
            {
                return treeView.CheckedEntities;
            }
        }

        public int AttachmentsCount
        {
            get
            {
                return m_AttachmentsCount;
            }
        }

        /// <summary>
        /// Reads the Tag of the inner tree's selected node; the result is null when the Tag is not
        /// a TableOfContentTreeElement.
        /// </summary>
        public TableOfContentTreeElement SelectedNode
        {
            get
            {
                return treeView.treeView.SelectedNode.Tag as TableOfContentTreeElement;
            }
        }

        public TreeView InnerControl
        {
            get
            {
                return treeView.treeView;
            }
        }

        /// <summary>
        /// Kept between Populate calls so that MergeXml can combine partial updates, such as one
        /// attachment, with the document already shown.
        /// </summary>
        public XElement Xml
        {
            get;
            private set;
        }

        #endregion

        #region Konstruktor

        public TableOfContentControl()
        {
            InitializeComponent();
            IntializeTreeView();
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Passing clearXml true drops the kept document, so MergeXml adopts xml as a whole.
        /// Otherwise xml is merged into what is already shown, and the tree is rebuilt from the
        /// merged result.
        /// </summary>
        public void Populate(XElement xml, Boolean clearXml = false)
        {
            if (clearXml)
            {
                Xml = null;
            }

            // Reset here because AddTabUnits only increments it while the tree is rebuilt below.
            m_AttachmentsCount = 0;

            MergeXml(xml);

            List<TableOfContentTreeElement> entities = new List<TableOfContentTreeElement>();

            if (Xml != null)
            {
                // Root-level units get a null parent and a null id. A "zalaczniki" child is handed
                // on to AddTabUnits, and other elements that are not valid units are skipped
                // together with their subtrees.
                AddUnits(Xml.Elements(), entities, null, null);

                // "osr" and "uzasadnienie" children of the root fail IsValidUnit, so AddUnits
                // skips them. They are added here, after everything else, so they always end the
                // list, "osr" before "uzasadnienie".
                PopulateTabUnit(entities, "osr");
                PopulateTabUnit(entities, "uzasadnienie");
            }

            // OfType keeps only elements that implement the tree interface the inner control
            // expects.
            treeView.Entities = entities.
                OfType<ITree<TableOfContentTreeElement, TableOfContentTreeElement>>().
                ToList();

            treeView.ExpandAll();
            if (treeView.treeView.Nodes.Count > 0)
            {
                // Scrolls back to the first node after ExpandAll, which may have left the view
                // scrolled elsewhere.
                treeView.treeView.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Only direct children of the root that have the given name and a non-empty "nazwa"
        /// attribute are added, so an unnamed tab gets no node.
        /// </summary>
        private void PopulateTabUnit(List<TableOfContentTreeElement> entities, String elementName)
        {
            IEnumerable<XElement> xml = Xml.Elements().Where(x => x.Name.LocalName == elementName && x.Attribute("nazwa").Value().IsNotNullOrEmpty());

            if (xml.Count() > 0)
            {
                AddTabUnits(xml, entities, null);
            }
        }

        /// <summary>
        /// Searches the flat list in order and returns the first element whose UnitId matches. It
        /// returns null when nothing matches or before the first Populate.
        /// </summary>
        public TableOfContentTreeElement GetTableOfContentTreeElement(String unitId)
        {           
            if (treeView.Entities != null)
            {
                return treeView.Entities.Find(x => x is TableOfContentTreeElement && (x as TableOfContentTreeElement).UnitId == unitId) as TableOfContentTreeElement;
            }

            return null;
        }

        /// <summary>
        /// Both the paragraph index and Id must match. With the default null attachmentId, only
        /// elements whose Id is null match, which is what root-level units built by Populate
        /// receive as their id.
        /// </summary>
        public TableOfContentTreeElement GetTableOfContentTreeElementByParagraphIndex(Int32 paragraphIndex, String attachmentId = null)
        {
            if (treeView.Entities != null)
            {
                return treeView.Entities.Find(x => x is TableOfContentTreeElement && (x as TableOfContentTreeElement).ParagraphIndex == paragraphIndex && (x as TableOfContentTreeElement).Id == attachmentId) as TableOfContentTreeElement;
            }
            return null;
        }

        /// <summary>
        /// The change-history button is set first from the selected node's unit kind. The return
        /// value is false only when the document is unlocked and that button stays visible. For
        /// example, an article in an unlocked document returns false, an attachment in an unlocked
        /// document returns true, and any unit of a locked document returns true.
        /// </summary>
        public Boolean SetPopupButtonsVisibility(Boolean documentIsLockedOrSigned)
        {

            RedactionalUnit unit = SelectedNode.Unit;
            // Change history is hidden for attachment and justification units, whether or not the
            // document is locked.
            btnTrackingChangesReport.Visibility = unit == RedactionalUnit.Zalacznik || unit == RedactionalUnit.Uzasadnienie ? BarItemVisibility.Never : BarItemVisibility.Always;

            // A locked or signed document hides every editing command and keeps only the
            // change-history decision made above.
            if (documentIsLockedOrSigned)
            {
                btnAddComment.Visibility = BarItemVisibility.Never;
                btnAppendProposion.Visibility = BarItemVisibility.Never;
                btnNewContentProposion.Visibility = BarItemVisibility.Never;
                btnRepealProposion.Visibility = BarItemVisibility.Never;
                btnSetAreaName.Visibility = BarItemVisibility.Never;
            }
            else
            {
                btnAddComment.Visibility = BarItemVisibility.Always;
                btnAppendProposion.Visibility = BarItemVisibility.Always;
                btnNewContentProposion.Visibility = BarItemVisibility.Always;
                btnRepealProposion.Visibility = BarItemVisibility.Always;
                btnSetAreaName.Visibility = BarItemVisibility.Always;

                if (btnTrackingChangesReport.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Public so the host can trigger navigation itself. A null element or the absence of a
        /// Navigate subscriber makes it do nothing.
        /// </summary>
        public void DoNavigate(TableOfContentTreeElement e)
        {
            if (e.IsNotNull() && Navigate.IsNotNull())
            {
                Navigate(this, new EventArgs<TableOfContentTreeElement>(e));
            }
        }
        #endregion

        #region Metody Prywatne

        /// <summary>
        /// Null input leaves Xml unchanged. The branches are tried in order, and the first that
        /// matches decides how xml is combined with the kept Xml. The method returns the resulting
        /// Xml.
        /// </summary>
        private XElement MergeXml(XElement xml)
        {
            if (xml.IsNotNull())
            {
                if (Xml.IsNull())
                {
                    Xml = xml;
                }
                else if (xml.HasElement("metryka") && Xml.HasElement("zalaczniki") && xml.HasElement("zalaczniki") == false)
                {
                    // When a new main document carries "metryka" but no "zalaczniki", the kept
                    // "zalaczniki" and every sibling that follows it are carried over into a copy
                    // of the new document, so attachments and later tabs survive a body reload.
                    XElement newXml = xml.Clone();
                    newXml.Add(Xml.GetElement(false, "zalaczniki").Clone());

                    IEnumerable<XElement> elements = Xml.GetElement(false, "zalaczniki").ElementsAfterSelf();

                    if (elements.Count() > 0)
                    {
                        foreach (XElement element in elements)
                        {
                            newXml.Add(element.Clone());
                        }
                    }
                    Xml = newXml;
                }
                else if (xml.Name.LocalName.Equals(RedactionalUnit.Zalacznik.GetElementName()))
                {
                    if (Xml.HasElement("zalaczniki"))
                    {
                        XElement attachments = Xml.GetElement(false, "zalaczniki");
                        // Searches all descendants of "zalaczniki", not only its direct children,
                        // for an attachment whose "id" equals the incoming one.
                        XElement attachmentToReplace = attachments.Descendants().Where(x => x.Name.LocalName.Equals(RedactionalUnit.Zalacznik.GetElementName()) && x.Attribute("id").Value().Equals(xml.Attribute("id").Value())).FirstOrDefault();

                        if (attachmentToReplace.IsNotNull())
                        {
                            attachmentToReplace.ReplaceWith(xml);
                        }
                        else
                        {
                            // An attachment with an unknown id is appended after the existing
                            // ones.
                            attachments.Add(xml);
                        }
                    }
                    else
                    {
                        // Without a "zalaczniki" container, the attachment becomes a direct child
                        // of the root.
                        Xml.Add(xml);
                    }
                }
                else if (xml.Name.LocalName.Equals(RedactionalUnit.Uzasadnienie.GetElementName()))
                {
                    if (Xml.HasElement("uzasadnienie"))
                    {
                        // Only the last "uzasadnienie" is replaced, so any earlier ones stay in
                        // the document.
                        Xml.GetElements("uzasadnienie").Last().ReplaceWith(xml);
                    }
                    else
                    {
                        Xml.Add(xml);
                    }

                }
                else
                {
                    // Any other element replaces the whole kept document.
                    Xml = xml;
                }
            }
            return Xml;
        }

        /// <summary>
        /// Handles direct children of "zalaczniki" and top-level tab elements. Only the two
        /// attachment kinds, amendment markers and the "uzasadnienie" and "osr" tabs become nodes;
        /// anything else is skipped together with its subtree. Their own id is passed down so that
        /// nested units know which attachment they belong to.
        /// </summary>
        private void AddTabUnits(IEnumerable<XElement> elements, List<TableOfContentTreeElement> entities, TableOfContentTreeElement parent)
        {
            foreach (XElement element in elements)
            {
                String unit = element.Name.LocalName;
                if (unit == RedactionalUnit.Zalacznik.GetElementName() ||
                    unit == RedactionalUnit.ZalacznikBinarny.GetElementName() ||
                    unit == RedactionalUnit.ZnacznikNowelizacyjny.GetElementName() ||
                    unit == RedactionalUnit.Uzasadnienie.GetElementName() ||
                    unit == RedactionalUnit.Osr.GetElementName())
                {
                    if (unit == RedactionalUnit.Zalacznik.GetElementName() || unit == RedactionalUnit.ZalacznikBinarny.GetElementName())
                    {
                        // m_AttachmentsCount is reset at the start of each Populate, so it counts
                        // the attachments of the current document.
                        m_AttachmentsCount++;
                    }

                    // This id is handed to the tree element and to every nested unit, so units
                    // inside an attachment carry the id of that attachment.
                    String elementId = element.Attribute("id").Value();

                    TableOfContentTreeElement entity;
                    // A binary attachment flagged as "uzasadnienie" or "osr" is renamed to that
                    // tab name before the node is built. The "uzasadnienie" flag wins when both
                    // are set.
                    if (element.Name.LocalName == "zalacznik_bin" && element.Attribute("uzasadnienie").Value() == BooleanValues.True.GetDescription())
                    {
                        XElement xml = element.Clone().Rename("uzasadnienie");
                        entity = new TableOfContentTreeElement(parent, xml, elementId);
                    }
                    else if (element.Name.LocalName == "zalacznik_bin" && element.Attribute("osr").Value() == BooleanValues.True.GetDescription())
                    {
                        XElement xml = element.Clone().Rename("osr");
                        entity = new TableOfContentTreeElement(parent, xml, elementId);
                    }
                    else
                    {
                        entity = new TableOfContentTreeElement(parent, element, elementId);
                    }

                    entities.Add(entity);

                    // Recursion uses the original element, so the children of a renamed binary
                    // attachment are walked the same way as any other.
                    if (element.HasElements)
                    {
                        AddUnits(element.Elements(), entities, entity, elementId);
                    }
                }
            }
        }

        /// <summary>
        /// Walks elements recursively. Nodes are appended to entities in document order, parent
        /// before children, and id is passed through unchanged to every level.
        /// </summary>
        private void AddUnits(IEnumerable<XElement> elements, List<TableOfContentTreeElement> entities, TableOfContentTreeElement parent, String id)
        {
            foreach (XElement element in elements)
            {
                String unit = element.Name.LocalName;

                if (IsValidUnit(element, parent))
                {
                    TableOfContentTreeElement entity = new TableOfContentTreeElement(parent, element, id);
                    entities.Add(entity);

                    // Table nodes are shown, but their content is never walked, so units inside a
                    // table get no node.
                    if (element.HasElements && unit != "tabela" && unit != "tabela-word")
                    {
                        AddUnits(element.Elements(), entities, entity, id);
                    }
                }
                else if (unit == "zalaczniki" && element.HasElements)
                {
                    // "zalaczniki" gets no node of its own. Its attachments are attached to the
                    // current parent instead.
                    AddTabUnits(element.Elements(), entities, parent);
                }
            }
        }

        /// <summary>
        /// A null element is never a unit. Otherwise the decision rests on the element name and its
        /// value.
        /// </summary>
        private Boolean IsValidUnit(XElement x, TableOfContentTreeElement parent)
        {
            if (x.IsNotNull())
            {
                String name = x.Name.LocalName;

                return IsValidUnit(parent, name, x.Value());
            }
            return false;
        }

        /// <summary>
        /// Decides whether an element name is shown as a node. In the amendments-only mode, no
        /// attachment kinds are accepted. Amendment markers are accepted there even with the
        /// end-of-amendment marker text.
        /// </summary>
        private Boolean IsValidUnit(TableOfContentTreeElement parent, String name, String value)
        {
            // In full mode, an attachment is accepted when it has a parent or when its trimmed
            // value is empty. For example, a root-level attachment with text is rejected, while an
            // empty one is kept. Binary attachments are always accepted.
            if (PopulateOnlyAmendmentsUnits == false)
            {
                return
                    name == RedactionalUnit.Artykul.GetElementName() ||
                    name == RedactionalUnit.Czesc.GetElementName() ||
                    name == RedactionalUnit.Rozdzial.GetElementName() ||
                    name == RedactionalUnit.Dzial.GetElementName() ||
                    name == RedactionalUnit.Oddzial.GetElementName() ||
                    name == RedactionalUnit.Paragraf.GetElementName() ||
                    name == RedactionalUnit.Punkt.GetElementName() ||
                    name == RedactionalUnit.Litera.GetElementName() ||
                    name == RedactionalUnit.Tiret.GetElementName() ||
                    (name == RedactionalUnit.ZnacznikNowelizacyjny.GetElementName() && (value.Trim() != END_OF_AMENDMENTS)) ||
                    (parent != null && name == RedactionalUnit.Zalacznik.GetElementName()) ||      //wyświetl podzespoły tylko dla załączników
                    name == RedactionalUnit.ZalacznikBinarny.GetElementName() ||
                    (name == RedactionalUnit.Zalacznik.GetElementName() && value.Trim().IsNullOrEmpty()) ||       //pokaż wejścia poza załącznikiem jako linki kotwiczące
                    false;
            }
            else
            {
                return
                    name == RedactionalUnit.Artykul.GetElementName() ||
                    name == RedactionalUnit.Czesc.GetElementName() ||
                    name == RedactionalUnit.Rozdzial.GetElementName() ||
                    name == RedactionalUnit.Dzial.GetElementName() ||
                    name == RedactionalUnit.Oddzial.GetElementName() ||
                    name == RedactionalUnit.Paragraf.GetElementName() ||
                    name == RedactionalUnit.Punkt.GetElementName() ||
                    name == RedactionalUnit.Litera.GetElementName() ||
                    name == RedactionalUnit.Tiret.GetElementName() ||
                    name == RedactionalUnit.ZnacznikNowelizacyjny.GetElementName();
            }
        }

        #endregion

        #region Zdarzenia kontrolki

        /// <summary>
        /// A right click first makes the clicked node the selected one, so SelectedNode, which
        /// SetPopupButtonsVisibility reads, matches the node under the cursor. The menu position is
        /// converted with this control's PointToScreen.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            currentNode = e.Node;
            if (currentNode.IsNotNull())
            {
                if (e.Button == MouseButtons.Right)
                {
                    treeView.treeView.SelectedNode = currentNode;
                    popupMenu.ShowPopup(this.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Passes the inner control's refresh request on with this control as sender.
        /// </summary>
        private void treeView_RefreshContent(object sender, System.EventArgs e)
        {
            if (RefreshContent != null)
            {
                RefreshContent(this, e);
            }
        }

        /// <summary>
        /// Each selection of a node with a TableOfContentTreeElement tag raises Navigate.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                currentNode = e.Node;
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    DoNavigate(entity);
                }
            }
        }

        private void treeView_AfterChecked(object sender, TreeViewEventArgs e)
        {
        }

        private void treeView_AfterTreePopulate(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region Popup

        /// <summary>
        /// The host decides through BeforePopup whether the menu opens. A cancel from the host is
        /// copied onto the menu's own event, and with no host subscriber the menu is always
        /// cancelled.
        /// </summary>
        private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if (BeforePopup.IsNotNull())
            {
                CancelEventArgs args = new CancelEventArgs(false);
                BeforePopup(sender, args);
                if (args.Cancel)
                {
                    e.Cancel = args.Cancel;
                    return;
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Each menu button handler follows this pattern: it needs a subscriber, a current node and
        /// a TableOfContentTreeElement tag, and otherwise does nothing.
        /// </summary>
        private void btnSetAreaName_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SetAreaName.IsNotNull() && currentNode.IsNotNull())
            {
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    SetAreaName(sender, new EventArgs<TableOfContentTreeElement>(entity));
                }
            }
        }

        /// <summary>
        /// Same pattern as btnSetAreaName_ItemClick, raising AddComment.
        /// </summary>
        private void btnAddComment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (AddComment.IsNotNull() && currentNode.IsNotNull())
            {
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    AddComment(sender, new EventArgs<TableOfContentTreeElement>(entity));
                }
            }
        }

        /// <summary>
        /// Same pattern, raising AppendProposion.
        /// </summary>
        private void btnAppendProposion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (AppendProposion.IsNotNull() && currentNode.IsNotNull())
            {
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    AppendProposion(sender, new EventArgs<TableOfContentTreeElement>(entity));
                }
            }
        }

        /// <summary>
        /// Same pattern, raising NewContentProposion.
        /// </summary>
        private void btnNewContentProposion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (NewContentProposion.IsNotNull() && currentNode.IsNotNull())
            {
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    NewContentProposion(sender, new EventArgs<TableOfContentTreeElement>(entity));
                }
            }
        }

        /// <summary>
        /// Same pattern, raising RepealProposion.
        /// </summary>
        private void btnRepealProposion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (RepealProposion.IsNotNull() && currentNode.IsNotNull())
            {
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    RepealProposion(sender, new EventArgs<TableOfContentTreeElement>(entity));
                }
            }
        }

        /// <summary>
        /// Same pattern, raising TrackingChangesReport for the node the menu was opened on.
        /// </summary>
        private void btnTrackingChangesReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (TrackingChangesReport.IsNotNull() && currentNode.IsNotNull())
            {
                if (currentNode.Tag is TableOfContentTreeElement entity)
                {
                    TrackingChangesReport(sender, new EventArgs<TableOfContentTreeElement>(entity));
                }
            }
        }

        #endregion

        #region Inicjalizacja Kontrolki

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the popup menu with its six buttons, their captions, icons, shortcut and tooltip,
        /// and the bar manager that owns them. BeginInit and EndInit bracket the setup so both
        /// components apply it together. The tree itself is not created here but in
        /// IntializeTreeView, which the constructor calls afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu();
            this.btnSetAreaName = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewContentProposion = new DevExpress.XtraBars.BarButtonItem();
            this.btnRepealProposion = new DevExpress.XtraBars.BarButtonItem();
            this.btnAppendProposion = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddComment = new DevExpress.XtraBars.BarButtonItem();
            this.btnTrackingChangesReport = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.btnSetAreaName),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnNewContentProposion, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnRepealProposion),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnAppendProposion),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnAddComment),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnTrackingChangesReport)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.MenuCaption = "Adnotacje i komentarze";
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.ShowCaption = true;
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
            // 
            // btnSetAreaName
            // 
            this.btnSetAreaName.Caption = "Wpisz nazwę obszaru";
            this.btnSetAreaName.Glyph = Properties.Resources.splinearea_16x16;
            this.btnSetAreaName.Id = 0;
            this.btnSetAreaName.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control);
            this.btnSetAreaName.LargeGlyph = Properties.Resources.splinearea_32x32;
            this.btnSetAreaName.Name = "btnSetAreaName";
            toolTipTitleItem.Text = "Wpisz nazwę obszaru";
            toolTipItem.Appearance.Image = Properties.Resources.splinearea_32x32;
            toolTipItem.Appearance.Options.UseImage = true;
            toolTipItem.Image = Properties.Resources.splinearea_32x32;
            toolTipItem.LeftIndent = 6;
            toolTipItem.Text = "Pozwala na wstawienie nazwy obszaru i adnotacji do wskazanej jednostki redakcyjnej";
            superToolTip.Items.Add(toolTipTitleItem);
            superToolTip.Items.Add(toolTipItem);
            this.btnSetAreaName.SuperTip = superToolTip;
            this.btnSetAreaName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetAreaName_ItemClick);
            // 
            // btnNewContentProposion
            // 
            this.btnNewContentProposion.Caption = "Propozycja nowego brzmienia";
            this.btnNewContentProposion.Glyph = Properties.Resources.textbox_16x16;
            this.btnNewContentProposion.Id = 1;
            this.btnNewContentProposion.LargeGlyph = Properties.Resources.textbox_32x32;
            this.btnNewContentProposion.Name = "btnNewContentProposion";
            this.btnNewContentProposion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewContentProposion_ItemClick);
            // 
            // btnRepealProposion
            // 
            this.btnRepealProposion.Caption = "Propozycja uchylenia";
            this.btnRepealProposion.Glyph = Properties.Resources.deletelist2_16x16;
            this.btnRepealProposion.Id = 2;
            this.btnRepealProposion.LargeGlyph = Properties.Resources.deletelist2_32x32;
            this.btnRepealProposion.Name = "btnRepealProposion";
            this.btnRepealProposion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRepealProposion_ItemClick);
            // 
            // btnAppendProposion
            // 
            this.btnAppendProposion.Caption = "Propozycja dodania";
            this.btnAppendProposion.Glyph = Properties.Resources.insert_16x16;
            this.btnAppendProposion.Id = 3;
            this.btnAppendProposion.LargeGlyph = Properties.Resources.insert_32x32;
            this.btnAppendProposion.Name = "btnAppendProposion";
            this.btnAppendProposion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAppendProposion_ItemClick);
            // 
            // btnAddComment
            // 
            this.btnAddComment.Caption = "Komentarz";
            this.btnAddComment.Glyph = Properties.Resources.comment_16x16;
            this.btnAddComment.Id = 4;
            this.btnAddComment.LargeGlyph = Properties.Resources.comment_32x32;
            this.btnAddComment.Name = "btnAddComment";
            this.btnAddComment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddComment_ItemClick);
            // 
            // btnTrackingChangesReport
            // 
            this.btnTrackingChangesReport.Caption = "Historia zmian";
            this.btnTrackingChangesReport.Glyph = Properties.Resources.trackingchangesreport_16x16;
            this.btnTrackingChangesReport.Id = 5;
            this.btnTrackingChangesReport.Name = "btnTrackingChangesReport";
            this.btnTrackingChangesReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTrackingChangesReport_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.btnSetAreaName,
                this.btnNewContentProposion,
                this.btnRepealProposion,
                this.btnAppendProposion,
                this.btnAddComment,
                this.btnTrackingChangesReport});
            this.barManager.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
            this.barDockControlBottom.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(150, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
            // 
            // TableOfContentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TableOfContentControl";
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Inicjalizuje kontrolkę TreeView
        /// </summary>
        private void IntializeTreeView()
        {
            // The tree is read-only, unfiltered and without drag and drop; it only displays and
            // selects units.
            treeView = new TableOfContentTreeControl();
            treeView.BorderStyle = BorderStyle.None;
            treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView.IsEditable = false;
            treeView.ShowFilter = false;
            treeView.ShowPlusMinus = true;
            treeView.AllowDragAndDrop = false;
            treeView.AllowDragAndDropRoots = false;

            // Routes the inner control's click, refresh, populate, select and check events to the
            // handlers of this control, which turn them into its public events.
            treeView.NodeMouseClick += new EventHandler<TreeNodeMouseClickEventArgs>(treeView_NodeMouseClick);
            treeView.RefreshContent += new EventHandler<System.EventArgs>(treeView_RefreshContent);
            treeView.AfterTreePopulate += new System.EventHandler(treeView_AfterTreePopulate);
            treeView.AfterSelect += new System.EventHandler<System.Windows.Forms.TreeViewEventArgs>(treeView_AfterSelect);
            treeView.AfterChecked += new System.Windows.Forms.TreeViewEventHandler(treeView_AfterChecked);

            treeView.HorizontalScroll.Visible = false;

            // The tree is added after the bar dock controls created by InitializeComponent, which
            // have no size, so the tree fills the control.
            this.Controls.Add(treeView);
        }

        #endregion
    }
}
