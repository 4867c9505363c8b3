/*
 * Base class for DevExpress recent-item panels hosted in a backstage view. The constructor
 * replaces both panels with zero-padding ones. On the first paint only, OnPaint raises Shown and
 * calls OnShown, and derived classes fill the panels in LoadData. Helpers let subclasses host a
 * control container in a tab whose height follows the backstage view. Others rebuild the panel
 * with Clear, select a tab and re-raise its click, and wrap BeginUpdate, EndUpdate and closing the
 * backstage view so that exceptions are swallowed. DeselectItem clears the panel's non-public
 * selected item through reflection, after the current event has been handled.
 */
using Solmeren.Common.Extensions;
using Solmeren.Core.UI.Extensions;
using Solmeren.Core.UI.Views;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls
{
    public class LegislatorRecentItemControl : RecentItemControl
    {
        #region Properties

        /// <summary>
        /// Makes SetContainerClientHeight attach the form's Resize handler only once per control
        /// instance.
        /// </summary>
        private bool EventAdded;
        /// <summary>
        /// Cache behind BackstageView: it is filled from the parent chain on first access and
        /// looked up again on each access while it is still null.
        /// </summary>
        private BackstageViewControl backstageViewControl;
        /// <summary>
        /// Pixels subtracted from the backstage view's height, together with a further 10, when
        /// sizing a tab's container.
        /// </summary>
        public int HeightMargin { get; set; } = 80;
       
        public BackstageViewControl BackstageView
        {
            get
            {
                if (this.backstageViewControl.IsNull())
                {
                    this.backstageViewControl = this.GetParentControl<BackstageViewControl>();
                }
                return this.backstageViewControl;
            }
        }

        /// <summary>
        /// Informacja o tym czy zakaldka została wyswietlona
        /// </summary>
        public bool IsShown { get; private set; }

        #endregion

        #region Contructors

        public LegislatorRecentItemControl()
        {
            // Both panels are replaced with new zero-padding RecentStackPanel instances before any
            // items exist, so every later Items call works on these panels.
            RecentStackPanel defaultContentPanel = new RecentStackPanel();

            defaultContentPanel.PanelPadding = new Padding(0);
            base.DefaultContentPanel = defaultContentPanel;

            RecentStackPanel mainPanel = new RecentStackPanel();

            mainPanel.PanelPadding = new Padding(0);
            base.MainPanel = mainPanel;
            Margin = new Padding(0);
            Padding = new Padding(0);
            base.TitlePadding = new Padding(0);
        }

        #endregion

        #region Events

        /// <summary>
        /// Pokazanie zakładki. Uzywa tylko OnShown
        /// </summary>
        public event EventHandler Shown;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.IsShown == false)   // IsShow chroni przed wielokronym wykonaniem poniższego kodu
            {
                // The flag is set before Shown is raised and OnShown runs, so a repaint triggered
                // from those handlers does not run them again.
                this.IsShown = true;
                // ReSharper disable once UseNullPropagation Is not
                if (this.Shown != null) this.Shown(this, e);  // Tu event
                OnShown(this, e);   // Tu wykonanie metody
            }
        }
        protected virtual void OnShown(object sender, EventArgs e)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Empty by default; Clear(true) calls it after emptying the panels, so an override
        /// rebuilds the content on empty panels.
        /// </summary>
        public virtual void LoadData()
        {
        }

        /// <summary>
        /// Czyszczenie całego panelu
        /// </summary>
        public void Clear(bool loadData = false)
        {
            try
            {
                // Returns early when nothing is present and no reload is requested; an exception while
                // counting falls through and clears anyway.
                if (this.GetControls<RecentControlItemControlContainer>().Count() + base.MainPanel.Items.Count + base.DefaultContentPanel.Items.Count == 0 && !loadData) return;
            }
            catch
            {
                // ignored
            }

            // Hosted containers are removed from Controls first, then the items of both panels,
            // and only after that does LoadData run.
            this.RemoveControls<RecentControlItemControlContainer>();
            base.MainPanel.Items.Clear();
            base.DefaultContentPanel.Items.Clear();
            if (loadData) this.LoadData();
        }

        /// <summary>
        /// Wybor zakładki
        /// </summary>
        public void SelectTab(string name)
        {
            // When no main-panel item has that name, or the match is not a RecentTabItem, the call
            // does nothing.
            var tab = this.GetRecentTabItem(name);
            if (tab.IsNotNull())
            {
                if (base.SelectedTab != tab) base.SelectedTab = tab;
                // RaiseItemClick is not public, so it is found by reflection and invoked without
                // arguments; if it does not exist, the tab is only selected. It runs even for an
                // already selected tab, which re-raises handlers such as the height update added
                // in AddControlContainer.
                var methodInfo = tab.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.Name == "RaiseItemClick").FirstOrDefault();  // Aby odswieżyc ostatnio uzywane
                if (methodInfo.IsNotNull()) methodInfo.Invoke(tab, null);
            }
        }

        /// <summary>
        /// The image is attached to the description item rather than the title, and only when one
        /// is given.
        /// </summary>
        protected SuperToolTip CreateSuperTip(string title, string description, Image image)
        {
            SuperToolTip st = new SuperToolTip();
            st.Items.AddTitle(title);
            ToolTipItem ti = st.Items.Add(description);
            if (image.IsNotNull()) ti.Image = image;
            return st;
        }

        /// <summary>
        /// Adds a new container control to this control's Controls and puts a non-filling container
        /// item into the tab panel, named after the tab plus "ContainerControl", with every gap set
        /// to zero.
        /// </summary>
        protected void AddControlContainer(RecentTabItem tab)
        {
            var controlContainerName = tab.Name + "ContainerControl";

            RecentControlItemControlContainer container = new RecentControlItemControlContainer() { Padding = new Padding(0), Margin = new Padding(0) };
            this.Controls.Add(container);

            RecentControlContainerItem item = new RecentControlContainerItem() { ControlContainer = container, FillSpace = false,
                Name = controlContainerName, Padding = new Padding(0), Margin = new Padding(0) };

            tab.Margin = new Padding(0);
            tab.Padding = new Padding(0);
            tab.TabPanel.ShowCaption = false;
            tab.TabPanel.PanelPadding = new Padding(0);
            tab.TabPanel.IndentBetweenItems = 0;
            tab.TabPanel.CaptionToContentIndent = 0;
            tab.TabPanel.GlyphToCaptionIndent = 0;
            // The container height is applied on each click of the tab rather than at this point.
            tab.ItemClick += (sender, e) =>
            {
                this.SetContainerClientHeight(tab);
            };
            tab.TabPanel.Items.Add(item);
        }

        /// <summary>
        /// Does nothing when no parent BackstageViewControl is found, and resizes only tabs whose
        /// first panel item is a RecentControlContainerItem, as AddControlContainer creates.
        /// </summary>
        protected void SetContainerClientHeight(RecentTabItem tab)
        {
            var backstageView = this.GetParentControl<BackstageViewControl>();
            if (backstageView.IsNotNull())
            {
                if (this.EventAdded == false)
                {
                    this.EventAdded = true;
                    // On every form resize, each RecentTabItem in the main panel is resized, so
                    // heights follow the form without a new click; other item types are skipped.
                    backstageView.GetParentForm().Resize += (sender, e) =>
                    {
                        this.MainPanel.Items.ToList().ForEach(x =>
                        {
                            var rTab = x as RecentTabItem;
                            if (rTab.IsNotNull()) this.SetContainerClientHeight(rTab);
                        });
                    };
                }

                // Hack: Ustawienie wysokości kontenera
                if (tab.TabPanel.Items.Count > 0 && tab.TabPanel.Items[0] is RecentControlContainerItem)
                {
                    // Example: a backstage view 700 high with the default HeightMargin of 80 gives
                    // a client height of 700 - 90 = 610.
                    var BackstageViewHeight = backstageView.GetHeight();
                    (tab.TabPanel.Items[0] as RecentControlContainerItem).ClientHeight = BackstageViewHeight - (this.HeightMargin + 10);
                }
            }
        }

        /// <summary>
        /// Returns the main form's active MDI child when that child implements IEditForm, otherwise
        /// null.
        /// </summary>
        protected IEditForm GetEditor()
        {
            IRibbonMainForm mainForm = this.MainForm<IRibbonMainForm>();
            if (mainForm.IsNotNull() && mainForm.ActiveMdiChild.IsNotNull() && mainForm.ActiveMdiChild is IEditForm) return mainForm.ActiveMdiChild as IEditForm;
            return null;
        }
        /// <summary>
        /// The pin button is always visible, while the description line is shown only for a
        /// non-empty description. A null description is stored as an empty string.
        /// </summary>
        protected RecentPinItem CreateButton(string name, string caption, Image glyph, string description = null)
        {
            RecentPinItem button = new RecentPinItem();
            button.Name = name;
            button.Caption = caption;
            button.Glyph = glyph;
            button.PinButtonVisibility = RecentPinButtonVisibility.Always;
            button.ShowDescription = description.IsNotNullOrEmpty();
            button.Description = description.IsNull() ? string.Empty : description;
            return button;
        }

        protected void BeginUpdateBackstageView()
        {
            // Both update wrappers skip the call when no parent backstage view is found and
            // swallow any exception, so a missing or failing view does not interrupt the caller.
            try
            {
                if (this.BackstageView.IsNotNull()) this.BackstageView.BeginUpdate();
            }
            catch
            {
                // ignored
            }
        }

        protected void EndUpdateBackstageView()
        {
            try
            {
                if (this.BackstageView.IsNotNull()) this.BackstageView.EndUpdate();
            }
            catch
            {
                // ignored
            }
        }

        protected void CloseBackstageView()
        {
            // Any exception raised while hiding the backstage view is ignored.
            try { this.MainForm<IRibbonMainForm>().HideBackstageView(true); } catch { }
        }

        /// <summary>
        /// Naprawianie problemu, że podświetlenie wybranego elementu się nie dezaktywuje
        /// </summary>
        protected void DeselectItem(RecentItemEventArgs e)
        {
            // Deselection targets the panel that owns the clicked item.
            var panel = e.Item.OwnerPanel;
            this.DeselectItem(panel);
        }

        private void DeselectItem(RecentPanelBase panel)
        {
            try
            {
                // Queued with BeginInvoke, so the reset runs on the UI thread after the current
                // event handling has returned.
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        var vi = panel.GetViewInfo();
                        // SelectedItem is not public on the view info, so it is cleared by
                        // reflection. If the property is missing, the resulting exception is
                        // swallowed and the highlight stays.
                        vi.GetType().GetProperty("SelectedItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vi, null, null);
                    }
                    catch
                    {
                    }
                }));
            }
            catch
            {
            }
        }

        #endregion
    }
}
