/*
 * Builds the submenu for accepting or rejecting the single tracked change at the caret, and
 * decides when that submenu is shown and enabled. Initialize must run after Kind is set. It picks
 * the caption and icons from Kind and then fills the menu with TrackingChangesBarItem children.
 * When acceptance types are disabled in the config, there is one hidden child that a click on the
 * submenu forwards to; otherwise there is one child per configured acceptance type of that Kind.
 * Every child gets the submenu's Controller. On each content-place change, SetVisibilityAndEnable
 * recomputes visibility from the document's strategy and author, and the enabled state from
 * colored text at the caret, then copies that enabled state to all children.
 */
using Solmeren.Zipx.Package.Properties.NotesElements;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Editor.Services.Commands.UI;
using Legislator.Editor.Services.Model;
using Legislator.Editor.Services.Visitors;
using System;
using System.ComponentModel;
using System.Linq;
using LegislatorApplication = System.Windows.Forms.Application;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    /// <summary>
    /// Represents the submenu "Accept/Reject" for the main bar menu.
    /// </summary>
    public class TrackingChangesBarSubItem : LegislatorBarSubItem
    {
        /// <summary>
        /// Fired only through RaiseDeleteAttachment, with this submenu as sender and the change
        /// passed there as the argument.
        /// </summary>
        public event EventHandler<UnitTrackingChange> DeleteAttachment;

        /// <summary>
        /// Gets or sets the acceptance kind.
        /// </summary>
        /// <value>The kind.</value>
        public UnitTrackingChangeStatus Kind { get; set; }

        #region Protected properties

        /// <summary>
        /// Null until Initialize assigns it, either from the editor or from the
        /// dependency-injection container.
        /// </summary>
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        #endregion
        public TrackingChangesBarSubItem()
        {
        }

        public TrackingChangesBarSubItem(BarManager barManager, string caption)
            : base(barManager, caption)
        {
        }

        /// <summary>
        /// The caption starts empty here and is only filled in by Initialize from Kind.
        /// </summary>
        public TrackingChangesBarSubItem(BarManager barManager, LegislatorRichEditBarController controller)
            : base(barManager, string.Empty)
        {
            this.Controller = controller;
        }

        public void Initialize()
        {
            // At design time Initialize does nothing, so the designer never builds children or
            // reads config.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // A Kind other than Accepted or Rejected leaves the caption and icons untouched
                // but still builds the children below.
                switch (this.Kind)
                {
                    case UnitTrackingChangeStatus.Accepted:
                        // HasDoubleChange is evaluated once here. The "delete" caption is chosen
                        // only if the character at the caret is underlined, struck out and colored
                        // at the moment Initialize runs.
                        this.Caption = HasDoubleChange() ? TrackingChangesConsts.CAPTION_ACCEPT_DELETE : TrackingChangesConsts.CAPTION_ACCEPT;
                        this.LargeGlyph = Process.Properties.Resources.Accept32;
                        this.Glyph = Process.Properties.Resources.Accept16;
                        break;
                    case UnitTrackingChangeStatus.Rejected:
                        this.Caption = HasDoubleChange() ? TrackingChangesConsts.CAPTION_REJECT_DELETE : TrackingChangesConsts.CAPTION_REJECT;
                        this.LargeGlyph = Process.Properties.Resources.Reject32;
                        this.Glyph = Process.Properties.Resources.Reject16;
                        break;
                }

                // Without an attached editor, the shared singleton from the container supplies the
                // config.
                this.ConfigFileController = this.Editor.IsNotNull() ? this.Editor.ConfigFileController : DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();

                // With acceptance types disabled, one built-in type is used instead of a list.
                // CauseRequired is true only for Rejected, and the name is fixed per Kind.
                if (this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Disabled)
                {
                    this.AllowDrawArrow = DefaultBoolean.True;
                    var btn = new TrackingChangesBarItem()
                    {
                        AcceptanceType = new AcceptanceTypeData
                        {
                            CauseRequired = this.Kind == UnitTrackingChangeStatus.Rejected,
                            Kind = this.Kind,
                            Name = this.Kind == UnitTrackingChangeStatus.Accepted ? "Akceptacja" : "Odrzucenie"
                        },
                        ParentMenu = this
                    };

                    btn.Initialize();
                    // The child is hidden both as an item and as a link, so the list never shows
                    // it, yet it still carries the click logic.
                    btn.Visibility = BarItemVisibility.Never;
                    this.AddItem(btn).Visible = false;

                    // A click on the submenu itself runs the hidden child's click. Each Initialize
                    // call on this path adds another child and another handler.
                    this.ItemClick += (sender, e) =>
                    {
                        btn.DoClick();
                    };
                }
                else
                {
                    // Items are added only when the menu has no links yet and the config holds at
                    // least one type of this Kind. For example, two Accepted types and one
                    // Rejected type give the Accepted submenu two children and the Rejected
                    // submenu one.
                    if (this.ItemLinks.Count == 0 && this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.IsNotNull() && this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Count > 0 && this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Where(x => x.Kind == Kind).Count() > 0)
                    {
                        foreach (var ar in this.ConfigFileController.ConfigFile.EditorSettings.AcceptanceTypes.Where(x => x.Kind == Kind))
                        {
                            var btn = new TrackingChangesBarItem
                            {
                                AcceptanceType = ar,
                                ParentMenu = this
                            };

                            btn.Initialize();
                            this.AddItem(btn);
                        }
                    }
                }

                // Pumps pending Windows messages before the links are walked.
                LegislatorApplication.DoEvents();

                // The Controller is handed to children only here, so a later change to the
                // submenu's Controller does not reach them through this code.
                foreach (BarItemLink i in this.ItemLinks)
                {
                    if (i.Item is TrackingChangesBarItem)
                    {
                        (i.Item as TrackingChangesBarItem).Controller = this.Controller;
                    }
                }
            }
        }

        #region Public methods

        public void RaiseDeleteAttachment(UnitTrackingChange change)
        {
            // Nothing is raised when no handler is attached.
            if (DeleteAttachment.IsNotNull())
            {
                DeleteAttachment(this, change);
            }
        }

        #endregion

        #region Protected methods

        protected override void OnContentPlaceChanged(object sender, EventArgs e)
        {
            base.OnContentPlaceChanged(sender, e);

            // The children's Enabled mirrors the submenu's result, so a disabled submenu never
            // leaves an enabled child.
            var res = SetVisibilityAndEnable();
            
            foreach (var i in this.ItemLinks)
                ((BarItemLink)i).Item.Enabled = res;
        }

        /// <summary>
        /// Looks at one character: the one before the caret, or the first character when the caret
        /// is at 0. The check runs only while tracking is on, a document is loaded and the submenu
        /// is already visible. Otherwise it returns false.
        /// </summary>
        protected bool HasDoubleChange()
        {
            if(Editor.IsNotNull() && Editor.TrackingChanges && Editor.Document.IsNotNull() && this.Visibility == BarItemVisibility.Always)
            {
                DocumentRange range = null;
                // Caret at 10 gives range (9,1). Caret at 0 gives range (0,1) instead of a
                // negative start.
                if (this.Editor.Document.CaretPosition.ToInt() > 0)
                {
                    range = this.Editor.Document.CreateRange(this.Editor.Document.CaretPosition.ToInt() - 1, 1);
                }
                else
                {
                    range = this.Editor.Document.CreateRange(this.Editor.Document.CaretPosition.ToInt(), 1);
                }

                var visitor = new TrackingChangesDocumentVisitor();
                var it = new DocumentIterator(range, true);

                while (it.MoveNext())
                {
                    it.Current.Accept(visitor);
                }

                // Only the first visited run counts, and it must be underlined, struck out and
                // colored all at once to be treated as the double case.
                if(visitor.Runs.IsNotNull() && visitor.Runs.Count > 0 && visitor.Runs.First().Underline && visitor.Runs.First().Strikeout && visitor.Runs.First().IsColoredText)
                {
                    return true;
                }
            }

            return false;
        }

        public bool SetVisibilityAndEnable()
        {
            // All of these must hold: an editor, its config, the document configuration with
            // tracking settings, tracking switched on and a valid process key. Any failure hides
            // and disables the submenu in the else branch.
            if (this.Editor.IsNotNull() && this.Editor.ConfigFile.IsNotNull() && this.Editor.ZipxConf.IsNotNull() && this.Editor.ZipxConf.UnitTrackingChanges.IsNotNull() && this.Editor.TrackingChanges && this.Editor.ConfigFile.ProcessKey.Valid())
            {
                bool enable = false;

                switch (this.Editor.ZipxConf.UnitTrackingChanges.Strategy)
                {
                    case UnitTrackingChangesStrategy.AuthorAcceptAndRejectChanges:
                        // AuthorAcceptAndRejectChanges allows only the change author, compared
                        // case-sensitively with Equals. Any strategy not listed leaves the menu
                        // hidden.
                        enable = this.Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(this.Editor.ZipxConf.UnitTrackingChanges.Author);
                        break;
                    case UnitTrackingChangesStrategy.EverybodyAcceptAndRejectChanges:
                        enable = true;
                        break;
                }

                // Visibility is assigned only when it differs from the current value.
                var visibility = enable ? BarItemVisibility.Always : BarItemVisibility.Never;
                if (this.Visibility != visibility)
                {
                    this.Visibility = visibility;
                }

                // When the strategy denies access, Enabled keeps its previous value. The submenu
                // is hidden in that case.
                if (enable)
                {
                    // Enabled only when the character before the caret (see GetCurrentRange) lies
                    // in colored text.
                    var re = RangeColorDocumentVisitor.Singleton.IsInColoredText(GetCurrentRange(), this.Editor);

                    if (re != this.Enabled)
                    {
                        this.Enabled = re;
                    }
                }

            }
            else
            {
                if (this.Visibility == BarItemVisibility.Always)
                {
                    this.Visibility = BarItemVisibility.Never;
                }
                this.Enabled = false;
            }

            // Returns the resulting Enabled, which OnContentPlaceChanged copies to every child.
            return this.Enabled;
        }

        /// <summary>
        /// Performs the same checks as SetVisibilityAndEnable, but for a caller-given range. It
        /// returns the answer without touching Visibility or Enabled.
        /// </summary>
        public bool GetVisibilityAndEnable(DocumentRange range)
        {
            if (this.Editor.IsNotNull() && this.Editor.ConfigFile.IsNotNull() && this.Editor.ZipxConf.IsNotNull() && this.Editor.ZipxConf.UnitTrackingChanges.IsNotNull() && this.Editor.TrackingChanges && this.Editor.ConfigFile.ProcessKey.Valid())
            {
                bool enable = false;

                switch (this.Editor.ZipxConf.UnitTrackingChanges.Strategy)
                {
                    case UnitTrackingChangesStrategy.AuthorAcceptAndRejectChanges:
                        enable = this.Editor.ConfigFile.EditorSettings.GetTrackingChangesUserName(true).Equals(this.Editor.ZipxConf.UnitTrackingChanges.Author);
                        break;
                    case UnitTrackingChangesStrategy.EverybodyAcceptAndRejectChanges:
                        enable = true;
                        break;
                }

                if (enable)
                {
                    return RangeColorDocumentVisitor.Singleton.IsInColoredText(range, this.Editor);
                }

            }

            return false;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Caret at 5 gives range (4,1). Caret at 0 is clamped to range (0,1). This is the same
        /// character HasDoubleChange inspects.
        /// </summary>
        private DocumentRange GetCurrentRange()
        {
            int offset = this.Editor.Document.CaretPosition.ToInt() - 1;
            if (offset < 0)
                offset = 0;

            return this.Editor.Document.CreateRange(offset, 1);
        }

        #endregion

    }
}
