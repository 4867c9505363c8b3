/*
 * A searchable tree of Word style groups and styles. PopulateGroups builds group nodes from the
 * StyleGroup enum: roots whose parent is None, plus their direct children. PopulateTreeView then
 * hangs each style from WordmlController under the node of its group. Each node's Tag holds either
 * its StyleGroup or its style object, and the tooltip and lookup code relies on that. SelectStyle
 * moves the focus to a style by name, except on the one call right after ClearFormatting, which is
 * skipped through a static flag.
 */
using CommonShared;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using Legislator.Magic.Document.Model.Controllers;
using Legislator.Magic.Document.Model.Enumerations;
using Legislator.Magic.Document.Model.Modifiers;
using Legislator.Magic.Document.Model.Styles;
using Legislator.Magic.Document.Model.Templates;
using Legislator.Magic.Document.Model.Wrappers;
using Microsoft.Office.Interop.Word;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Legislator.Magic.WordAddin.Controls
{
    public partial class StylesTreeControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Static, so it is shared by every instance. ClearFormatting sets it, and the next
        /// SelectStyle call clears it and returns without touching the tree.
        /// </summary>
        private static bool isSelectionFromCode;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.Utils.Layout.TablePanel tablePanel;
        private SolmerenTreeList treeList;
        private DevExpress.XtraEditors.SearchControl searchControl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private ToolTipController toolTipController;
        #endregion

        #region Constructors
        public StylesTreeControl()
        {
            InitializeComponent();
            PopulateTreeView();
            // The border and theme colours are applied only at runtime, not while the control is
            // open in the Visual Studio designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                tablePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                SetTabControlBackColor(OfficeTheme.None);
            }
        }
        /// <summary>
        /// None means the current theme is read from the add-in. Blue and Silver change only the
        /// empty-area background, and themes not listed here leave the colours untouched.
        /// </summary>
        public void SetTabControlBackColor(OfficeTheme theme = OfficeTheme.None)
        {
            if (theme == OfficeTheme.None) theme = Globals.ThisAddIn.GetThemeIndex();
            switch (theme)
            {
                default:
                    break;
                case OfficeTheme.Colorful:
                    this.GetControls<TreeList>().ToList().ForEach(x => {
                        x.Appearance.Empty.BackColor = "#E6E6E6".FromHex();
                        x.Appearance.Row.BackColor = "#E6E6E6".FromHex();
                        x.Appearance.Row.ForeColor = Color.Black;

                    });
                    break;
                case OfficeTheme.Blue:
                    this.GetControls<TreeList>().ToList().ForEach(x => {
                        x.Appearance.Empty.BackColor = "#FFFFFF".FromHex();

                    });
                    break;
                case OfficeTheme.Silver:
                    this.GetControls<TreeList>().ToList().ForEach(x => {
                        x.Appearance.Empty.BackColor = "#FFFFFF".FromHex();


                    });
                    break;
                case OfficeTheme.DarkGrey:
                    this.GetControls<TreeList>().ToList().ForEach(x => {
                        x.Appearance.Empty.BackColor = "#666666".FromHex();
                        x.Appearance.Row.BackColor = "#666666".FromHex();
                        x.Appearance.Row.ForeColor = Color.Black;



                    });
                    break;
                case OfficeTheme.Black:
                    this.GetControls<TreeList>().ToList().ForEach(x => {
                        x.Appearance.Empty.BackColor = "#262626".FromHex();
                        x.Appearance.Row.BackColor = "#262626".FromHex();
                        x.Appearance.Row.ForeColor = Color.White;

                    });
                    break;
                case OfficeTheme.White:
                    this.GetControls<TreeList>().ToList().ForEach(x => {
                        x.Appearance.Empty.BackColor = Color.White;
                        x.Appearance.Row.BackColor = Color.White;
                        x.Appearance.Row.ForeColor = Color.Black;


                    });
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The flag is set before the paragraph range is selected, so the next SelectStyle call is
        /// skipped. The three clear calls remove direct paragraph formatting, all paragraph
        /// formatting and character formatting. Errors from them are ignored, and the flag stays
        /// set either way.
        /// </summary>
        private void ClearFormatting(Microsoft.Office.Interop.Word.Document document, Paragraph par)
        {
            isSelectionFromCode = true;
            par.Range.Select();
            try
            {
                document.Application.ActiveWindow.Selection.ClearParagraphDirectFormatting();
                document.Application.ActiveWindow.Selection.ClearParagraphAllFormatting();
                document.Application.ActiveWindow.Selection.ClearFormatting();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds only two levels. Groups whose parent is a child group get no node, and styles in
        /// those groups are later skipped.
        /// </summary>
        private void PopulateGroups()
        {
            TreeListNode treeNodeGeneratedAct = null;
            var styleGroups = Legislator.Extensions.EnumExtensions.GetEnumValues<StyleGroup>();
            var roots = styleGroups.Where(x => x.GetParent() == StyleGroup.None);
            treeList.BeginUnboundLoad();
            foreach (StyleGroup styleGroup in roots)
            {
                // None is the marker for "no parent", so it gets no node of its own.
                if (styleGroup == StyleGroup.None) continue;
                {
                    var nodeName = styleGroup.GetDescription();
                    var thisNode = treeList.AppendNode(new[] {
                        nodeName
                    }, treeNodeGeneratedAct);
                    thisNode.Tag = styleGroup;
                    // State image 0 is the "Open16.png" entry of imageList, used for groups;
                    // styles use 1, "style16.png".
                    thisNode.StateImageIndex = 0;
                    var childs = styleGroups.Where(x => x.GetParent() == styleGroup);
                    if (childs.Count() > 0)
                    {
                        foreach(var child in childs)
                        {
                            var childName = child.GetDescription();
                            var childNode = treeList.AppendNode(new[] {
                        childName
                    }, thisNode);
                            childNode.Tag = child;
                            childNode.StateImageIndex = 0;

                        }

                    }
                    

                }
            }
            
            treeList.EndUnboundLoad();

        }
        private void PopulateTreeView()
        {
            PopulateGroups();
            treeList.BeginUnboundLoad();
            // OrderBy sorts ascending and keeps equal priorities in their original order, so
            // styles appear in priority order within each group.
            var styles = Globals.ThisAddIn.WordmlController.Styles.OrderBy(s => s.Priority);
            foreach (var style in styles)
            {
                // A style whose group has no node, for example None or a group deeper than two
                // levels, is left out of the tree.
                var parentForNodes = GetNodeByStyleGroup(style.Group);
                if (parentForNodes.IsNotNull())
                {
                    var node = treeList.AppendNode(
                        new[]
                        {
                            style.Name
                        }, parentForNodes);
                    node.Tag = style;
                    node.StateImageIndex = 1;

                }
                }
            
            treeList.EndUnboundLoad();
            }
        /// <summary>
        /// Matches by enum name text and returns the first matching group node, or null if there is
        /// none.
        /// </summary>
        private TreeListNode GetNodeByStyleGroup(StyleGroup group)
        {
           return treeList.FindNode(x => x.Tag is StyleGroup && x.Tag.ToString().Equals(group.ToString()));


        }
        /// <summary>
        /// Looks for the first node whose display text equals nameLocal exactly and
        /// case-sensitively. It marks that node checked, collapses the tree and focuses the node; a
        /// name that is not found leaves the tree unchanged.
        /// </summary>
        public void SelectStyle(string nameLocal)
        {
            if (isSelectionFromCode)
            {
                isSelectionFromCode = false;
                return;
            }
            var result = treeList.FindNode(x => x.GetDisplayText(0).Equals(nameLocal));

            if (result.IsNotNull())
            {
                result.Checked = true;
                treeList.CollapseAll();
                treeList.FocusedNode = result;
            }
        }

        /// <summary>
        /// Only cells whose node holds a StyleConfiguration get a tooltip; group nodes and other
        /// areas get none. The TreeListCellToolTipInfo object identifies the cell, so the tooltip
        /// text changes when the pointer moves to another node.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl is TreeList)
            {
                TreeListHitInfo hi = ((TreeList)e.SelectedControl).CalcHitInfo(e.ControlMousePosition);
                if (hi.HitInfoType == HitInfoType.Cell &&
                    hi.Node.Tag is StyleConfiguration)
                {
                    object objId = new TreeListCellToolTipInfo(hi.Node, hi.Column, null);
                    
                    string text = (hi.Node.Tag as StyleConfiguration).GetToolTipText();
                    e.Info = new ToolTipControlInfo(objId, text);
                }
            }
        }

        /// <summary>
        /// The components container owns imageList and toolTipController, so they are released here
        /// along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the search box in a 26-pixel top row and the tree in the remaining row. The
        /// search control's Client is the tree, so typing in it filters the nodes. The tree is
        /// read-only, shows no column header and takes its state icons from imageList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StylesTreeControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tablePanel = new DevExpress.Utils.Layout.TablePanel();
            this.treeList = new Legislator.Magic.WordAddin.Controls.SolmerenTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.searchControl = new DevExpress.XtraEditors.SearchControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel)).BeginInit();
            this.tablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Open16.png");
            this.imageList.Images.SetKeyName(1, "style16.png");
            // 
            // tablePanel
            // 
            this.tablePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel.Appearance.Options.UseBackColor = true;
            this.tablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 55F)});
            this.tablePanel.Controls.Add(this.treeList);
            this.tablePanel.Controls.Add(this.searchControl);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel.Size = new System.Drawing.Size(1202, 646);
            this.tablePanel.TabIndex = 2;
            // 
            // treeList
            // 
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tablePanel.SetColumn(this.treeList, 0);
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 26);
            this.treeList.Margin = new System.Windows.Forms.Padding(0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsBehavior.ReadOnly = true;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.tablePanel.SetRow(this.treeList, 1);
            this.treeList.Size = new System.Drawing.Size(1202, 620);
            this.treeList.StateImageList = this.imageList;
            this.treeList.TabIndex = 3;
            this.treeList.TreeLevelWidth = 12;
            this.treeList.DoubleClick += new System.EventHandler(this.TreeList_DoubleClick);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Nazwa";
            this.treeListColumn1.FieldName = "Nazwa";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // searchControl
            // 
            this.searchControl.Client = this.treeList;
            this.tablePanel.SetColumn(this.searchControl, 0);
            this.searchControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchControl.Location = new System.Drawing.Point(0, 0);
            this.searchControl.Margin = new System.Windows.Forms.Padding(0);
            this.searchControl.Name = "searchControl";
            this.searchControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl.Properties.Client = this.treeList;
            this.searchControl.Properties.NullValuePrompt = "Znajdź style...";
            this.tablePanel.SetRow(this.searchControl, 0);
            this.searchControl.Size = new System.Drawing.Size(1202, 20);
            this.searchControl.TabIndex = 3;
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipController_GetActiveObjectInfo);
            // 
            // StylesTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel);
            this.Name = "StylesTreeControl";
            this.Size = new System.Drawing.Size(1202, 646);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel)).EndInit();
            this.tablePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
