/*
 * Creates the submenu of whole-document accept or reject buttons for one Kind. Initialize sets the
 * caption and icons from Kind and takes the config from the editor or the dependency-injection
 * container. It then adds one TrackingChangesDocumentAcceptanceBarButtonItem for each configured
 * document acceptance type of that Kind, and hands every such child the submenu's Controller. It
 * has no visibility or enabled logic of its own, and it does not check for existing links, so each
 * Initialize call appends the buttons again.
 */
using System;
using Solmeren.Zipx.Package.Properties.NotesElements;
using DevExpress.XtraBars;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Editor.Services.Commands.UI;
using System.ComponentModel;
using System.Linq;
using LegislatorApplication = System.Windows.Forms.Application;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    /// <summary>
    /// Represents class that submenu "Document Accept/Reject" for the main bar menu.
    /// </summary>
    public class TrackingChangesDocumentAcceptanceBarSubItem : LegislatorBarSubItem
    {
        /// <summary>
        /// Gets or sets the acceptance kind.
        /// </summary>
        /// <value>The kind.</value>
        public UnitTrackingChangeStatus Kind { get; set; }

        #region Protected properties

        /// <summary>
        /// Null until Initialize assigns it.
        /// </summary>
        protected IConfigFileControllerSingleton ConfigFileController { get; private set; }

        #endregion
        public TrackingChangesDocumentAcceptanceBarSubItem()
        {
        }

        public TrackingChangesDocumentAcceptanceBarSubItem(BarManager barManager, string caption)
            : base(barManager, caption)
        {
        }

        /// <summary>
        /// The caption stays empty until Initialize sets it from Kind.
        /// </summary>
        public TrackingChangesDocumentAcceptanceBarSubItem(BarManager barManager, LegislatorRichEditBarController controller)
            : base(barManager, string.Empty)
        {
            this.Controller = controller;
        }

        public void Initialize()
        {
            // At design time no buttons are built and no config is read.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                switch (this.Kind)
                {
                    case UnitTrackingChangeStatus.Accepted:
                        this.Caption = TrackingChangesConsts.CAPTION_DOCUMENT_ACCEPT;
                        this.LargeGlyph = Process.Properties.Resources.AcceptDocument32;
                        this.Glyph = Process.Properties.Resources.AcceptDocument16;
                        break;
                    case UnitTrackingChangeStatus.Rejected:
                        this.Caption = TrackingChangesConsts.CAPTION_DOCUMENT_REJECT;
                        this.LargeGlyph = Process.Properties.Resources.RejectDocument32;
                        this.Glyph = Process.Properties.Resources.RejectDocument16;
                        break;
                }

                // Without an attached editor, the shared singleton from the container supplies the
                // config.
                this.ConfigFileController = this.Editor.IsNotNull() ? this.Editor.ConfigFileController : DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();

                // With no document acceptance types of this Kind, the submenu stays empty. For
                // example, two Accepted types and none Rejected give the Accepted submenu two
                // buttons and the Rejected submenu none.
                if (this.ConfigFileController.ConfigFile.EditorSettings.DocumentAcceptanceTypes.IsNotNull() && this.ConfigFileController.ConfigFile.EditorSettings.DocumentAcceptanceTypes.Count > 0 && this.ConfigFileController.ConfigFile.EditorSettings.DocumentAcceptanceTypes.Where(x => x.Kind == Kind).Count() > 0)
                {
                    foreach (var ar in this.ConfigFileController.ConfigFile.EditorSettings.DocumentAcceptanceTypes.Where(x => x.Kind == Kind))
                    {
                        var btn = new TrackingChangesDocumentAcceptanceBarButtonItem
                        {
                            AcceptanceType = ar,
                            ParentMenu = this
                        };

                        // Initialize runs after AcceptanceType is set, because the button reads
                        // its caption, icons and cause rule from it.
                        btn.Initialize();
                        this.AddItem(btn);
                    }
                }

                // Pumps pending Windows messages before the links are walked.
                LegislatorApplication.DoEvents();

                // The Controller is copied to the children only at this point; a later change to
                // the submenu's Controller does not reach them through this code.
                foreach (BarItemLink i in this.ItemLinks)
                {
                    if (i.Item is TrackingChangesDocumentAcceptanceBarButtonItem)
                    {
                        (i.Item as TrackingChangesDocumentAcceptanceBarButtonItem).Controller = this.Controller;
                    }
                }

            }
        }


    }
}
