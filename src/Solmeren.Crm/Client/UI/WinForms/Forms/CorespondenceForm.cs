/*
 * Shows one letter read-only. LoadData renders its header fields and body as HTML, in the current
 * skin colours and with recognised links turned into anchors, and binds the attachments grid.
 * Attachments are downloaded through CorespondenceController to open or save them, and each
 * downloaded path is remembered once. When the form closes, those files are deleted, and the
 * letter is marked read on the server if it was unread when the form was opened. Link clicks in
 * the embedded browser are cancelled and handed to the shell.
 */
using Solmeren.Common.Crm;
using Solmeren.Crm.Client.UI.WinForms.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Solmeren.Crm.Client.UI.WinForms.Forms
{
    /// <summary>
    /// The letter, its unread flag and the user's email are set once in the public constructor and
    /// do not change while the form is open.
    /// </summary>
    internal class CorespondenceForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the files downloaded while the form is open, each listed once. OnFormClosing
        /// deletes them.
        /// </summary>
        private List<String> pathsToDelete;

        private CorespondenceRegistered Corespondence;
        /// <summary>
        /// The unread state as of opening. It decides whether closing sends SetAsReaded.
        /// </summary>
        private Boolean IsUnreaded;
        private String Email;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabCorespondence;
        private DevExpress.XtraTab.XtraTabPage tabAttachments;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView view;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDownload;
        private WebBrowser webBrowser;

        /// <summary>
        /// Private, so the only way to create the form is the public constructor. Its this() call
        /// builds the controls before LoadData uses tabCorespondence, webBrowser and grid.
        /// </summary>
        private CorespondenceForm()
        {
            InitializeComponent();
        }

        public CorespondenceForm(CorespondenceRegistered corespondence, Boolean isUnreaded, String email) : this()
        {
            Corespondence = corespondence;
            IsUnreaded = isUnreaded;
            Email = email;

            LoadData();

            // The list is created after LoadData because only user actions taken after
            // construction add downloads to it.
            pathsToDelete = new List<string>();
        }

        private void LoadData()
        {
            // The page background uses the current skin color and the text uses its contrasting
            // color, so the message matches the form theme.
            var baseColor = tabCorespondence.GetSkinColor();
            var contrastedColor = baseColor.GetContrastedColor();

            // The braces in the CSS are doubled because {0} and {1} are placeholders, filled by
            // FormatString with the two colours as hex.
            var html = @"<!DOCTYPE html>

<html lang=""en"" xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <meta charset=""utf-8"" />
	<title>Korespondencja</title>
	<style type=""text/css"">
        html {{
            font-family: ""Helvetica Neue"",Helvetica,Arial,sans-serif;
            font-size: 14px;
        }}

        body {{
            background-color: {0};
            color: {1};
        }}
    </style>
</head>
<body>"
        .FormatString(baseColor.ToHex(), contrastedColor.ToHex());

            // Id and Date are rendered with ToString. Every text field is HtmlEncoded, so markup
            // inside it shows as text.
            html += "<b>Id korespondencji: </b>" + Corespondence.Id.ToString() + "<br/>";
            html += "<b>Numer zgłoszenia: </b>" + WebUtility.HtmlEncode(Corespondence.NotificationNumber) + "<br/>";
            html += "<b>Data: </b>" + Corespondence.Date.ToString() + "<br/>";
            // The author line is left out when User is blank.
            if (!String.IsNullOrWhiteSpace(Corespondence.User))
            {
                html += "<b>Autor: </b>" + WebUtility.HtmlEncode(Corespondence.User) + "<br/>";
            }
            html += "<b>Korespondencja: </b>" + WebUtility.HtmlEncode(Corespondence.TypeText) + "<br/>";
            html += "<b>Temat: </b>" + WebUtility.HtmlEncode(Corespondence.Subject) + "<br/>";
            // Content is HTML-encoded inside RecognizeLinks before newlines become <br/>, so the
            // inserted tags are not escaped.
            html += "<b>Treść: </b><br/>" + RecognizeLinks(Corespondence.Content).Replace("\n", "<br/>") + "<br/><br/>";

            html += @"
</body>
</html>";

            webBrowser.DocumentText = html;
            grid.DataSource = Corespondence.Attachments;
        }

        #region Private methods

        /// <summary>
        /// Builds HTML from plain text by encoding the text between matches and turning each match
        /// into an anchor. Null input gives an empty string.
        /// </summary>
        private String RecognizeLinks(String text)
        {
            // After the prefix, the set allows letters, digits, / . ~ ? = and &. A match ends at
            // the first other character, such as a space, comma, hyphen, underscore or colon.
            var urlRegex = new Regex(@"(?<url>(http:[/][/]|www.)([a-z]|[A-Z]|[0-9]|[/.]|[~]|[\?]|[=]|[\&])*)", RegexOptions.IgnoreCase);
            if (text == null)
            {
                return String.Empty;
            }

            var builder = new StringBuilder();
            var position = 0;
            foreach (Match match in urlRegex.Matches(text))
            {
                // Example: with position 0 and a match at index 4 of length 6, characters 0 to 3
                // are encoded and appended, then the anchor, and position becomes 10.
                builder.Append(WebUtility.HtmlEncode(text.Substring(position, match.Index - position)));
                builder.Append(RecognizeLinksMatchEvaluator(match));
                // Moves past the match so the next slice starts after it. The text after the last
                // match is appended once the loop ends.
                position = match.Index + match.Length;
            }
            builder.Append(WebUtility.HtmlEncode(text.Substring(position)));
            return builder.ToString();
        }

        private String RecognizeLinksMatchEvaluator(Match match)
        {
            // Starts from the encoded match so the text still appears if building the anchor
            // fails.
            String result = WebUtility.HtmlEncode(match.ToString());
            try
            {
                // The url group spans the whole pattern, so it equals the match. The Replace
                // therefore turns the full encoded match into one anchor whose href and text are
                // the same encoded string.
                String url = match.Groups["url"].Value;
                if (!String.IsNullOrEmpty(url))
                {
                    String encodedUrl = WebUtility.HtmlEncode(url);
                    result = result.Replace(encodedUrl, String.Format("<a href=\"{0}\">{0}</a>", encodedUrl));
                }
            }
            catch { }
            return result;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// A double-click on a row opens the attachment the same way as the Open button does.
        /// </summary>
        private void view_DoubleClick(Object sender, EventArgs e)
        {
            // Uses the focused row, so a double-click outside the rows still acts on the focused
            // attachment, if there is one.
            Attachment attachment = view.GetFocusedRow() as Attachment;
            if (attachment != null)
            {
                DownloadAttachment(attachment, true);
            }
        }

        /// <summary>
        /// Passes show on to CorespondenceController.DownloadAttachment and returns the local path
        /// of the downloaded copy, or null.
        /// </summary>
        private String DownloadAttachment(Attachment attachment, Boolean show)
        {
            using (var controller = new CorespondenceController())
            {
                var path = controller.DownloadAttachment(attachment, show);
                // A path is kept only if the file really exists. Otherwise the caller gets null.
                if (!String.IsNullOrWhiteSpace(path) && File.Exists(path))
                {
                    // Each path is recorded once, so opening the same attachment again does not
                    // queue a second delete.
                    if (pathsToDelete.Where(x => x == path).Count() == 0)
                    {
                        pathsToDelete.Add(path);
                    }
                    return path;
                }
            }
            return null;
        }

        private void CorespondenceForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// The closing work runs in FormClosing and never sets Cancel, so the form always closes.
        /// </summary>
        private void CorespondenceForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            OnFormClosing();
        }

        private void OnFormClosing()
        {
            // The message is marked as read only if it was unread when the form was opened.
            if (IsUnreaded)
            {
                using (var controller = new CorespondenceController())
                {
                    controller.SetAsReaded(Email, Corespondence.Id);
                }
            }

            // Only the downloaded copies are listed here. A copy the user saved through the Save
            // button lives elsewhere and is kept.
            foreach (var path in pathsToDelete)
            {
                // A failed delete is ignored so the remaining files are still tried and closing
                // goes ahead.
                try
                {
                    File.Delete(path);
                }
                catch { }
            }
        }

        private void btnDownload_ButtonClick(Object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // These tag strings must match the "Save" and "Open" tags given to the editor buttons
            // in InitializeComponent.
            if (e.Button.Tag.ToString() == "Save")
            {
                Attachment attachment = view.GetFocusedRow() as Attachment;
                if (attachment != null)
                {
                    // Save downloads with show set to false, so nothing is opened before the copy
                    // is made.
                    var path = DownloadAttachment(attachment, false);
                    if (path != null && File.Exists(path))
                    {
                        String extension = String.Empty;
                        if (attachment.Extension != null)
                        {
                            extension = attachment.Extension;
                        }
                        else
                        {
                            // Without an explicit extension, it is taken from the original name
                            // without the dot and lower-cased, for example "Raport.PDF" gives
                            // "pdf".
                            extension = Path.GetExtension(attachment.OriginalName).Replace(".", String.Empty).ToLower();
                        }

                        using (SaveFileDialog dialog = new SaveFileDialog())
                        {
                            dialog.FileName = attachment.OriginalName;
                            // For extension "pdf" this gives DefaultExt "*.pdf" and Filter "Plik
                            // PDF (*.pdf)|*.pdf".
                            dialog.DefaultExt = String.Format("*.{0}", extension);
                            dialog.Filter = String.Format("Plik {0} (*.{1})|*.{1}", extension.ToUpper(), extension);

                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                // The chosen file is overwritten if it exists. The downloaded
                                // temporary copy stays queued for deletion.
                                System.IO.File.Copy(path, dialog.FileName, true);
                            }
                        }
                    }
                }
            }
            else if (e.Button.Tag.ToString() == "Open")
            {
                Attachment attachment = view.GetFocusedRow() as Attachment;
                if (attachment != null)
                {
                    // Open downloads with show set to true, the same call a double-click on a row
                    // makes.
                    DownloadAttachment(attachment, true);
                }
            }
        }

        private void webBrowser_Navigating(Object sender, WebBrowserNavigatingEventArgs e)
        {
            var url = e.Url.ToString();
            if (url.StartsWith("about:www."))
            {
                url = url.Replace("about:www.", "http://www.");
            }

            // The http prefix also covers https. Any other scheme, such as about:blank, is not
            // cancelled and loads normally.
            if (url.StartsWith("http"))
            {
                // Navigation is cancelled so the embedded browser keeps showing the message. Links
                // open outside the form.
                e.Cancel = true;
                Uri uri;
                // Only absolute http or https URIs are passed to the shell.
                if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(uri.AbsoluteUri);
                }
            }
            else if (url.StartsWith("www."))
            {
                e.Cancel = true;
                Process.Start(url);
            }
        }

        #endregion

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tabs: a browser page for the letter and an attachments page. The attachments
        /// grid has a read-only file-name column and a column of Save and Open buttons, whose tags
        /// btnDownload_ButtonClick compares.
        /// </summary>
        private void InitializeComponent()
        {
            var saveAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            var saveAppearanceHovered = new DevExpress.Utils.SerializableAppearanceObject();
            var saveAppearancePressed = new DevExpress.Utils.SerializableAppearanceObject();
            var saveAppearanceDisabled = new DevExpress.Utils.SerializableAppearanceObject();
            var openAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabCorespondence = new DevExpress.XtraTab.XtraTabPage();
            this.webBrowser = new WebBrowser();
            this.tabAttachments = new DevExpress.XtraTab.XtraTabPage();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.view = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDownload = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabCorespondence.SuspendLayout();
            this.tabAttachments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.view)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Dock = DockStyle.Fill;
            this.tabs.Location = new Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabCorespondence;
            this.tabs.Size = new Size(614, 474);
            this.tabs.TabIndex = 0;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCorespondence,
            this.tabAttachments});
            // 
            // tabCorespondence
            // 
            this.tabCorespondence.Controls.Add(this.webBrowser);
            this.tabCorespondence.Image = Properties.Resources.sendfile_16x16;
            this.tabCorespondence.Name = "tabCorespondence";
            this.tabCorespondence.Size = new Size(608, 443);
            this.tabCorespondence.Text = "Korespondencja";
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new Size(608, 443);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // tabAttachments
            // 
            this.tabAttachments.Controls.Add(this.grid);
            this.tabAttachments.Image = Properties.Resources.attachmentobject_16x16;
            this.tabAttachments.Name = "tabAttachments";
            this.tabAttachments.Size = new Size(608, 443);
            this.tabAttachments.Text = "Załączniki";
            // 
            // grid
            // 
            this.grid.Cursor = Cursors.Default;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(0, 0);
            this.grid.MainView = this.view;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnDownload});
            this.grid.Size = new Size(608, 443);
            this.grid.TabIndex = 0;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.view});
            // 
            // view
            // 
            this.view.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.view.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.view.GridControl = this.grid;
            this.view.Name = "view";
            this.view.OptionsDetail.EnableMasterViewMode = false;
            this.view.OptionsDetail.ShowDetailTabs = false;
            this.view.OptionsDetail.SmartDetailExpand = false;
            this.view.OptionsView.ShowGroupPanel = false;
            this.view.DoubleClick += new EventHandler(this.view_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Nazwa pliku";
            this.gridColumn1.FieldName = "OriginalName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 476;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Pobieranie";
            this.gridColumn2.ColumnEdit = this.btnDownload;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 150;
            // 
            // btnDownload
            // 
            saveAppearance.BackColor = Color.Gainsboro;
            saveAppearance.BackColor2 = Color.WhiteSmoke;
            saveAppearance.BorderColor = Color.LightGray;
            saveAppearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            saveAppearance.Options.UseBackColor = true;
            saveAppearance.Options.UseBorderColor = true;
            saveAppearanceHovered.BackColor = Color.Gainsboro;
            saveAppearanceHovered.BackColor2 = Color.WhiteSmoke;
            saveAppearanceHovered.BorderColor = Color.LightGray;
            saveAppearanceHovered.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            saveAppearanceHovered.Options.UseBackColor = true;
            saveAppearanceHovered.Options.UseBorderColor = true;
            saveAppearancePressed.BackColor = Color.Gainsboro;
            saveAppearancePressed.BackColor2 = Color.WhiteSmoke;
            saveAppearancePressed.BorderColor = Color.LightGray;
            saveAppearancePressed.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            saveAppearancePressed.Options.UseBackColor = true;
            saveAppearancePressed.Options.UseBorderColor = true;
            saveAppearanceDisabled.BackColor = Color.Gainsboro;
            saveAppearanceDisabled.BackColor2 = Color.WhiteSmoke;
            saveAppearanceDisabled.BorderColor = Color.LightGray;
            saveAppearanceDisabled.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            saveAppearanceDisabled.Options.UseBackColor = true;
            saveAppearanceDisabled.Options.UseBorderColor = true;
            this.btnDownload.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Zapisz", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Properties.Resources.saveto_16x16, "", new DevExpress.Utils.KeyShortcut(Keys.None), saveAppearance, saveAppearanceHovered, saveAppearancePressed, saveAppearanceDisabled, "", "Save", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Otwórz", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Properties.Resources.download_16x16, new DevExpress.Utils.KeyShortcut(Keys.None), openAppearance, "", "Open", null, true)});
            this.btnDownload.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnDownload.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDownload_ButtonClick);
            // 
            // CorespondenceForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(614, 474);
            this.Controls.Add(this.tabs);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CorespondenceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Szczegóły korespondencji";
            this.FormClosing += new FormClosingEventHandler(this.CorespondenceForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.CorespondenceForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabCorespondence.ResumeLayout(false);
            this.tabAttachments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.view)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
