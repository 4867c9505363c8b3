/*
 * Creates one whole-document accept or reject button for one configured acceptance type.
 * Initialize sets the caption from the type's name and the icons from its Kind, adds a tooltip
 * when a description exists, and attaches the click handler. On click, a type that requires a
 * cause first asks for it in a modal editor, and cancelling records nothing. The click then
 * appends a DocumentAcceptance to the document's UnitTrackingChanges.Acceptances. Instances are
 * created by TrackingChangesDocumentAcceptanceBarSubItem, which sets AcceptanceType before calling
 * Initialize.
 */
using Solmeren.Zipx.Package.Properties.NotesElements;
using DevExpress.Utils;
using DevExpress.XtraBars;
using VELVENEX.Editor.Core.Forms;
using Legislator.Configuration.Models;
using Legislator.Editor.Services.Commands.UI;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace VELVENEX.Editor.Process.TrackingChanges.Commands.UI
{
    /// <summary>
    /// Represents class that bar button item accept/reject document with reson.
    /// </summary>
    public class TrackingChangesDocumentAcceptanceBarButtonItem : LegislatorBarButtonItem
    {
        /// <summary>
        /// Gets or sets the parent menu.
        /// </summary>
        /// <value>The parent menu.</value>
        public TrackingChangesDocumentAcceptanceBarSubItem ParentMenu { get; set; }

        /// <summary>
        /// Gets or sets the type of the acceptance.
        /// </summary>
        /// <value>The type of the acceptance.</value>
        public AcceptanceTypeData AcceptanceType { get; set; }

        /// <summary>
        /// Returns None when no AcceptanceType is set. Initialize then sets no caption or icons,
        /// but still attaches the click handler.
        /// </summary>
        public UnitTrackingChangeStatus Kind
        {
            get { return this.AcceptanceType.IsNotNull() ? this.AcceptanceType.Kind : UnitTrackingChangeStatus.None; }
        }

        public string AcceptanceTypeName
        {
            get { return this.AcceptanceType.IsNotNull() ? this.AcceptanceType.Name : string.Empty; }
        }

        /// <summary>
        /// Call once, after AcceptanceType is set; each call attaches another click handler. At
        /// design time nothing happens.
        /// </summary>
        public void Initialize()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                switch (Kind)
                {
                    case UnitTrackingChangeStatus.Accepted:
                        this.Caption = this.AcceptanceType.Name;
                        // The tooltip is built only for a non-empty description, with the name as
                        // its title above a separator.
                        if (AcceptanceType.Description.IsNotNullOrEmpty())
                        {
                            this.SuperTip = new SuperToolTip();
                            this.SuperTip.Items.AddTitle(AcceptanceType.Name).Image = Process.Properties.Resources.AcceptDocument16;
                            this.SuperTip.Items.AddSeparator();
                            this.SuperTip.Items.Add(AcceptanceType.Description).LeftIndent = 6;
                        }
                        this.LargeGlyph = Process.Properties.Resources.AcceptDocument32;
                        this.Glyph = Process.Properties.Resources.AcceptDocument16;
                        break;
                    case UnitTrackingChangeStatus.Rejected:
                        this.Caption = this.AcceptanceType.Name;
                        if (AcceptanceType.Description.IsNotNullOrEmpty())
                        {
                            this.SuperTip = new SuperToolTip();
                            this.SuperTip.Items.AddTitle(AcceptanceType.Name).Image = Process.Properties.Resources.RejectDocument16;
                            this.SuperTip.Items.AddSeparator();
                            this.SuperTip.Items.Add(AcceptanceType.Description).LeftIndent = 6;
                        }
                        this.LargeGlyph = Process.Properties.Resources.RejectDocument32;
                        this.Glyph = Process.Properties.Resources.RejectDocument16;
                        break;
                }

                this.ItemClick += (sender, e) =>
                {
                    // The clicked item is taken from the event arguments, and its AcceptanceType
                    // supplies the cause rule and the recorded values.
                    TrackingChangesDocumentAcceptanceBarButtonItem item = e.Item as TrackingChangesDocumentAcceptanceBarButtonItem;
                    string causeText = string.Empty;
                    if (item.AcceptanceType.CauseRequired)
                    {
                        // The cause is entered in a plain editor with tracking and edit bars
                        // turned off, so the entered text is not itself tracked.
                        using (var se = new SimpleEditorForm(null)
                        {
                            Text = "Uzasadnienie:",
                            TrackingChanges = false,
                            ShowDescriptionPanel = false,
                            ShowEditBars = false,
                            Width = 800,
                            Height = 600,
                            StartPosition = FormStartPosition.CenterParent
                        })
                        {
                            if (se.ShowDialog(this.MainForm()) == DialogResult.OK)
                            {
                                causeText = se.EditorText;
                            }
                            else
                            {
                                // A cancelled or closed dialog leaves the handler before anything
                                // is recorded.
                                return;
                            }
                        }
                    }

                    // The entry stores the type name, the tracking user name, local time, the
                    // cause (empty when none was required), the Kind and the document's version
                    // name. Entries are only appended, never replaced.
                    this.Editor.ZipxConf.UnitTrackingChanges.Acceptances.Add(new DocumentAcceptance()
                    {
                        AcceptanceType = item.AcceptanceType.Name,
                        AuthorKey = this.Editor.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(true),
                        Date = DateTime.Now,
                        Description = causeText,
                        Kind = item.AcceptanceType.Kind,
                        VersionName = this.Editor.ZipxConf.UnitTrackingChanges.VersionName
                    });
                };
            }
        }
    }
}
