/*
 * Shows an act's table of contents as a tree and gives each node an icon from an ImageList keyed
 * by its unit's element name; AfterNodeAdded reads the same key from each node's element. A
 * refresh button added to the DevExpress bar starts hidden. ShowRefreshButton shows or hides it,
 * and a click raises RefreshContent so the host can reload the content.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Controls;
using CommonShared.Extensions;
using DevExpress.XtraBars;
using System;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.XmlControls.XmlTreeControl
{
    /// <summary>
    /// Drzewo spisu treści (TableOfContentControl): jednostki aktu w kolejności dokumentu, każda z
    /// ikoną swojego rodzaju, i przycisk "Odśwież", który prosi gospodarza o ponowne wczytanie treści.
    /// </summary>
    public class TableOfContentTreeControl : TreeViewBaseControl<TableOfContentTreeElement, TableOfContentTreeElement>
    {
        private readonly BarButtonItem btnRefresh;

        public event EventHandler<EventArgs> RefreshContent;

        public TableOfContentTreeControl()
        {
            SortTree = false;

            // Keys are the element names of the units, the same strings AfterNodeAdded takes from
            // each node's Unit, so a unit listed here gets its own picture.
            ImageList images = new ImageList();
            images.Images.Add(RedactionalUnit.Czesc.GetElementName(), Properties.Resources.czesc);
            images.Images.Add(RedactionalUnit.Dzial.GetElementName(), Properties.Resources.dzial);
            images.Images.Add(RedactionalUnit.Rozdzial.GetElementName(), Properties.Resources.rozdzial);
            images.Images.Add(RedactionalUnit.Oddzial.GetElementName(), Properties.Resources.oddzial);
            images.Images.Add(RedactionalUnit.Artykul.GetElementName(), Properties.Resources.artykul);
            images.Images.Add(RedactionalUnit.Paragraf.GetElementName(), Properties.Resources.paragraf);
            images.Images.Add(RedactionalUnit.Punkt.GetElementName(), Properties.Resources.punkt);
            images.Images.Add(RedactionalUnit.Litera.GetElementName(), Properties.Resources.litera);
            images.Images.Add(RedactionalUnit.Tiret.GetElementName(), Properties.Resources.tiret_16);
            images.Images.Add(RedactionalUnit.Zalacznik.GetElementName(), Properties.Resources.zalacznik);
            images.Images.Add(RedactionalUnit.ZalacznikBinarny.GetElementName(), Properties.Resources.zalacznik_binarny);
            images.Images.Add(RedactionalUnit.Uzasadnienie.GetElementName(), Properties.Resources.uzasadnienie);
            images.Images.Add(RedactionalUnit.Osr.GetElementName(), Properties.Resources.Osr16);
            treeView.ImageList = images;

            btnRefresh = new BarButtonItem(barManager, "Odśwież");
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Glyph = Properties.Resources.refresh;
            btnRefresh.LargeGlyph = Properties.Resources.refresh_32x32;
            // Hidden until ShowRefreshButton is set to true; the getter reports true only for
            // Always, so any other visibility reads as false.
            btnRefresh.Visibility = BarItemVisibility.Never;
            // The null-conditional call means a click with no subscriber does nothing.
            btnRefresh.ItemClick += (sender, e) => RefreshContent?.Invoke(this, EventArgs.Empty);
            AddCustomButton(btnRefresh);
        }

        public bool ShowRefreshButton
        {
            get { return btnRefresh.Visibility == BarItemVisibility.Always; }
            set { btnRefresh.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }

        protected override void AfterNodeAdded(TreeNode node)
        {
            // Every node's Tag must be a TableOfContentTreeElement, because the as-cast result is
            // used without a null check. Both keys are set so the icon stays the same when the
            // node is selected.
            node.ImageKey = node.SelectedImageKey = (node.Tag as TableOfContentTreeElement).Unit.GetElementName();
        }
    }
}
