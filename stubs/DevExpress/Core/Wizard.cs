// Stand-in for DevExpress XtraWizard (not served): a wizard control with its pages, one shown at a time, and Back,
// Next, Finish and Cancel buttons that raise their events and move between the visible pages. The navigation wizard
// adds a panel at its left listing the pages, the current one in bold, over the navigation image.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero, WizardPage, Navigation }
    public enum Direction { Forward, Backward }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
        public bool Cancel { get; set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    /// <summary>A page of a wizard: a panel with its own texts and whether its buttons may be used.</summary>
    public class BaseWizardPage : Panel
    {
        private bool allowNext = true, allowBack = true, allowCancel = true, pageVisible = true;

        /// <summary>Whether the page takes part in the wizard; Back and Next skip a page that does not.</summary>
        public new bool Visible { get => pageVisible; set { pageVisible = value; Wizard?.UpdateButtons(); } }

        internal void ShowPage(bool shown) => base.Visible = shown;

        public bool AllowNext { get => allowNext; set { allowNext = value; Wizard?.UpdateButtons(); } }
        public bool AllowBack { get => allowBack; set { allowBack = value; Wizard?.UpdateButtons(); } }
        public bool AllowCancel { get => allowCancel; set { allowCancel = value; Wizard?.UpdateButtons(); } }
        public bool AllowFinish { get; set; } = true;
        public WizardControl Wizard => Parent as WizardControl;

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text { get => base.Text; set { base.Text = value; Wizard?.UpdateButtons(); } }
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
        public string ProceedText { get; set; }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
    }

    public class WizardPageCollection : CollectionBase
    {
        private readonly WizardControl wizard;
        internal WizardPageCollection(WizardControl wizard) { this.wizard = wizard; }
        public BaseWizardPage this[int index] => (BaseWizardPage)List[index];
        public int Add(BaseWizardPage page) => List.Add(page);
        public void AddRange(BaseWizardPage[] pages) { foreach (var page in pages) if (!List.Contains(page)) List.Add(page); }
        public int IndexOf(BaseWizardPage page) => List.IndexOf(page);
        protected override void OnInsertComplete(int index, object value) => wizard.OnPageAdded((BaseWizardPage)value);
    }

    /// <summary>The wizard: the selected page over a row of buttons.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 44 };
        private readonly Button back = new Button { Text = "< Back", Width = 90 }, next = new Button { Text = "Next >", Width = 90 }, cancel = new Button { Text = "Cancel", Width = 90 };
        private BaseWizardPage selectedPage;
        private string finishText = "Finish", nextText = "Next >";

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            buttons.Controls.AddRange(new Control[] { back, next, cancel });
            buttons.Resize += (s, e) => PlaceButtons();
            back.Click += (s, e) => OnPrevClick();
            next.Click += (s, e) => OnNextClick();
            cancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs());
            Controls.Add(buttons);
        }

        public WizardPageCollection Pages { get; }
        public WizardStyle WizardStyle { get; set; }
        public string NextText { get => nextText; set { nextText = value; UpdateButtons(); } }
        public string PreviousText { get => back.Text; set => back.Text = value; }
        public string CancelText { get => cancel.Text; set => cancel.Text = value; }
        public string FinishText { get => finishText; set { finishText = value; UpdateButtons(); } }
        public bool PreviousButtonCausesValidation { get => back.CausesValidation; set => back.CausesValidation = value; }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event EventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        /// <summary>The page shown; a change raises SelectedPageChanging, whose handler may cancel it or pick another page.</summary>
        public BaseWizardPage SelectedPage
        {
            get => selectedPage;
            set
            {
                if (value == selectedPage) return;
                var previous = selectedPage;
                int from = previous == null ? -1 : Pages.IndexOf(previous);
                var args = new WizardPageChangingEventArgs(previous, value, Pages.IndexOf(value) >= from ? Direction.Forward : Direction.Backward);
                SelectedPageChanging?.Invoke(this, args);
                if (args.Cancel || args.Page == null) return;
                selectedPage = args.Page;
                foreach (BaseWizardPage page in Pages) page.ShowPage(page == selectedPage);
                selectedPage.BringToFront();
                UpdateButtons();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            if (page.Parent != this) Controls.Add(page);
            page.Dock = DockStyle.Fill;
            page.ShowPage(selectedPage == null);
            if (selectedPage == null) { selectedPage = page; UpdateButtons(); }
        }

        private BaseWizardPage Neighbour(int step)
        {
            for (int i = Pages.IndexOf(selectedPage) + step; i >= 0 && i < Pages.Count; i += step)
                if (Pages[i].Visible) return Pages[i];
            return null;
        }

        private void OnNextClick()
        {
            if (selectedPage == null) return;
            var args = new WizardCommandButtonClickEventArgs(selectedPage);
            if (selectedPage is CompletionWizardPage || Neighbour(1) == null)
            {
                var finish = new CancelEventArgs();
                FinishClick?.Invoke(this, finish);
                return;
            }
            NextClick?.Invoke(this, args);
            if (!args.Handled) SelectedPage = Neighbour(1);
        }

        private void OnPrevClick()
        {
            if (selectedPage == null) return;
            var args = new WizardCommandButtonClickEventArgs(selectedPage);
            PrevClick?.Invoke(this, args);
            var previous = Neighbour(-1);
            if (!args.Handled && previous != null) SelectedPage = previous;
        }

        internal void UpdateButtons()
        {
            if (selectedPage == null) return;
            bool last = selectedPage is CompletionWizardPage || Neighbour(1) == null;
            next.Text = last ? finishText : nextText;
            next.Enabled = last ? selectedPage.AllowFinish : selectedPage.AllowNext;
            back.Enabled = selectedPage.AllowBack && Neighbour(-1) != null;
            cancel.Enabled = selectedPage.AllowCancel;
            OnSelectedPageShown(selectedPage);
        }

        protected virtual void OnSelectedPageShown(BaseWizardPage page) { }

        private void PlaceButtons()
        {
            int x = buttons.Width - 8;
            foreach (var button in new[] { cancel, next, back }) { x -= button.Width + 6; button.Location = new Point(x, 10); }
        }

        public void BeginInit() { }
        public void EndInit() { foreach (BaseWizardPage page in Pages) page.ShowPage(page == selectedPage); selectedPage?.BringToFront(); UpdateButtons(); }
    }

    /// <summary>A wizard with a navigation panel at its left: an image over the list of page texts.</summary>
    public class NavigationWizard : WizardControl
    {
        private readonly Panel navigation = new Panel { Dock = DockStyle.Left, Width = 187 };
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Top, Height = 120, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(8) };

        public NavigationWizard()
        {
            navigation.Controls.Add(list);
            navigation.Controls.Add(picture);
            Controls.Add(navigation);
        }

        public Color NavigationPanelBackColor { get => navigation.BackColor; set => navigation.BackColor = value; }
        public int NavigationPanelWidth { get => navigation.Width; set => navigation.Width = value; }

        public void SetNavigationPanelImage(Image image) => picture.Image = image;

        protected override void OnSelectedPageShown(BaseWizardPage page)
        {
            list.Controls.Clear();
            foreach (BaseWizardPage each in Pages)
                list.Controls.Add(new Label { Text = each.Text, AutoSize = true, Font = new Font(Font, each == page ? FontStyle.Bold : FontStyle.Regular), Margin = new Padding(2, 4, 2, 4) });
        }
    }
}
