/*
 * Shows one registered correspondence in a dialog. LoadData builds an HTML page from its fields
 * for the embedded browser and binds its attachments to a grid. The page is coloured to match the
 * tab skin. RecognizeLinks turns web addresses in the body into anchors, and the Navigating
 * handler sends clicks on them to the default browser. Opening or saving an attachment downloads
 * it through the controller into a local file, and the file's path is collected. On closing, those
 * files are deleted and, if the item was unread, it is marked read for the given email.
 */
using Solmeren.Common.Crm;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Solmeren.Crm.NotifyClient.UI
{
    class CorespondenceForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Paths of downloaded attachment files, kept without repeats and deleted when the form
        /// closes; it is created only after LoadData in the constructor.
        /// </summary>
        private List<string> pathsToDelete = null;

        /// <summary>
        /// Obiekt przechowujący dane korespondenci
        /// </summary>
        private CorespondenceRegistered Corespondence = null;

        /// <summary>
        /// Czy korespondencja jest nieprzeczytana
        /// </summary>
        private bool IsUnreaded = false;

        /// <summary>
        /// Adres email
        /// </summary>
        private string Email = null;

        /// <summary>
        /// Builds the designer controls; being private, it forces callers to use the constructor
        /// that supplies the data.
        /// </summary>
        private CorespondenceForm()
        {
            InitializeComponent();
        }

        public CorespondenceForm(CorespondenceRegistered corespondence, bool isUnreaded, string email)
            :
            this()
        {
            this.Corespondence = corespondence;
            this.IsUnreaded = isUnreaded;
            this.Email = email;
            // LoadData needs both the controls from InitializeComponent and the Corespondence
            // field, so it has to run after both are set.
            this.LoadData();

            this.pathsToDelete = new List<string>();
        }

        private void LoadData()
        {
            // The page background follows the skin colour of the correspondence tab, and text gets
            // a contrasting colour so the page blends with the tab.
            Color tabBackColor = Solmeren.Crm.Client.UI.WinForms.ControlsColorExtensions.GetSkinColor(this.tabCorespondence);
            Color tabForeColor = System.Drawing.ColorExtensions.GetContrastedColor(tabBackColor);

            string html = "<!DOCTYPE html>" +
@"

<html lang=""en"" xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <meta charset=""utf-8"" />
	<title>Korespondencja</title>
	<style type=""text/css"">
        html {
            font-family: ""Helvetica Neue"",Helvetica,Arial,sans-serif;
            font-size: 14px;
        }

        body {
            background-color: {0};
            color: {1};
        }
    </style>
</head>
<body>";

            html = html.FormatString(tabBackColor.ToHex(), tabForeColor.ToHex());
            html += "<b>Id korespondencji: </b>" + this.Corespondence.corespondenceId.ToString() + "<br/>";
            // Text fields are HTML-encoded before insertion, so any markup in them is shown as
            // text rather than rendered; the id and date are inserted through ToString.
            html += "<b>Numer zgłoszenia: </b>" + WebUtility.HtmlEncode(this.Corespondence.notificationNumber) + "<br/>";
            html += "<b>Data: </b>" + this.Corespondence.corespondenceDate.ToString() + "<br/>";

            if (!string.IsNullOrWhiteSpace(this.Corespondence.corespondenceUser))
            {
                html += "<b>Autor: </b>" + WebUtility.HtmlEncode(this.Corespondence.corespondenceUser) + "<br/>";
            }

            html += "<b>Korespondencja: </b>" + WebUtility.HtmlEncode(this.Corespondence.corespondencetypeText) + "<br/>";
            html += "<b>Temat: </b>" + WebUtility.HtmlEncode(this.Corespondence.corespondenceSubject) + "<br/>";
            // RecognizeLinks encodes the content itself, and newlines then become <br/> because
            // HTML collapses them; for example "a\nb" becomes "a<br/>b".
            html += "<b>Treść: </b>" + "<br/>" + this.RecognizeLinks(this.Corespondence.corespondenceContent).Replace("\n", "<br/>") + "<br/><br/>";

            html += @"
</body>
</html>";

            // Assigning DocumentText loads the page via about:blank, which the Navigating handler
            // lets through because it does not start with http.
            this.webBrowser.DocumentText = html;

            // Grid rows are the attachment objects themselves; the handlers read them back from
            // the focused row.
            this.grid.DataSource = this.Corespondence.attachments;
        }

        /// <summary>
        /// Metoda znajdująca linki w tekście i zamieniająca je na znacznik a href
        /// </summary>
        /// <param name="text">wyjściowy tekst</param>
        /// <returns>rozpoznane linki</returns>
        private string RecognizeLinks(string text)
        {
            Regex re = new Regex(@"(?<url>(http:[/][/]|www.)([a-z]|[A-Z]|[0-9]|[/.]|[~]|[\?]|[=]|[\&])*)", RegexOptions.IgnoreCase);
            StringBuilder sb = new StringBuilder();
            int last = 0;
            foreach (Match m in re.Matches(text))
            {
                sb.Append(WebUtility.HtmlEncode(text.Substring(last, m.Index - last)));
                sb.Append(this.RecognizeLinksMatchEvaluator(m));
                last = m.Index + m.Length;
            }
            // Appends the text after the last match, or the whole text when nothing matched.
            sb.Append(WebUtility.HtmlEncode(text.Substring(last)));
            return sb.ToString();
        }

        /// <summary>
        /// Metoda zamieniająca linek znaleziony w tekście na znacznik a href
        /// </summary>
        /// <param name="match">obiekt linku z dopasowania regex</param>
        /// <returns>znacznik a href</returns>
        private string RecognizeLinksMatchEvaluator(Match match)
        {
            string matchResult = match.ToString();
            try
            {
                string url = match.Groups["url"].Value;
                if (!String.IsNullOrEmpty(url))
                {
                    return WebUtility.HtmlEncode(matchResult).Replace(WebUtility.HtmlEncode(url), string.Format("<a href=\"{0}\">{0}</a>", WebUtility.HtmlEncode(url)));
                }
            }
            catch
            {
            }
            // When the group is empty or building the anchor throws, the match is shown as plain
            // encoded text.
            return WebUtility.HtmlEncode(matchResult);
        }

        private void view_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking an attachment row downloads it and opens it, the same as the Open
            // button.
            if (this.view.GetFocusedRow() is Solmeren.Common.Crm.Attachment attachment)
            {
                this.DownloadAttachment(attachment, true);
            }
        }

        /// <summary>
        /// Returns the local path of the downloaded file, or null when the controller gave no path
        /// or the file does not exist.
        /// </summary>
        private string DownloadAttachment(Solmeren.Common.Crm.Attachment attachment, bool show)
        {
            using (CorespondenceController controller = new CorespondenceController())
            {
                string path = controller.DownloadAttachment(attachment, show);

                if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                {
                    // A repeated path is recorded once, so closing deletes each file once.
                    if (this.pathsToDelete.Where(x => x == path).Count() == 0)
                    {
                        this.pathsToDelete.Add(path);
                    }

                    return path;
                }
            }

            return null;
        }

        private void CorespondenceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void CorespondenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.OnFormClosing();
        }

        private void OnFormClosing()
        {
            // Marking as read happens only for items opened unread, using the email and id given
            // to the constructor.
            if (this.IsUnreaded)
            {
                using (CorespondenceController controller = new CorespondenceController())
                {
                    controller.SetAsReaded(this.Email, this.Corespondence.corespondenceId);
                }
            }

            foreach (string path in this.pathsToDelete)
            {
                // A failed delete, such as a file still held open by the program showing it, is
                // ignored so the remaining files are still processed.
                try
                {
                    File.Delete(path);
                }
                catch
                {
                }
            }
        }

        private void btnDownload_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // "Save" and "Open" are the tags given to the two grid buttons in InitializeComponent.
            if (e.Button.Tag.ToString() == "Save")
            {
                if (this.view.GetFocusedRow() is Solmeren.Common.Crm.Attachment attachment)
                {
                    // The file is downloaded without being shown and then copied to the chosen
                    // place; the downloaded copy is still removed when the form closes.
                    string path = this.DownloadAttachment(attachment, false);

                    if (path != null && File.Exists(path))
                    {
                        // The extension is attachmentExtension when set, otherwise it comes from
                        // the original name, lower-cased and without the dot; "Raport.PDF" gives
                        // "pdf" and the filter "Plik PDF (*.pdf)|*.pdf".
                        string extension = string.Empty;

                        if (attachment.attachmentExtension != null)
                        {
                            extension = attachment.attachmentExtension;
                        }
                        else
                        {
                            extension = Path.GetExtension(attachment.attachmentOriginalName).Replace(".", string.Empty).ToLower();
                        }

                        using (SaveFileDialog sfd = new SaveFileDialog() { FileName = attachment.attachmentOriginalName, DefaultExt = "*." + extension, Filter = "Plik " + extension.ToUpper() + " (*." + extension + ")|*." + extension })
                        {
                            if (sfd.ShowDialog() == DialogResult.OK)
                            {
                                // Overwriting is allowed because SaveFileDialog by default already
                                // asked the user to confirm replacing an existing file.
                                File.Copy(path, sfd.FileName, true);
                            }
                        }
                    }
                }
            }
            else if (e.Button.Tag.ToString() == "Open")
            {
                if (this.view.GetFocusedRow() is Solmeren.Common.Crm.Attachment attachment)
                {
                    this.DownloadAttachment(attachment, true);
                }
            }
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            if (url.StartsWith("about:www."))
                url = url.Replace("about:www.", "http://www.");
            // Only web addresses are cancelled and handed to the default browser; other
            // navigations, such as the initial about:blank, proceed inside the control.
            if (url.StartsWith("http") || url.StartsWith("www."))
            {
                // cancel the current event
                e.Cancel = true;

                // this opens the URL in the user's default browser
                System.Diagnostics.Process.Start(url);
            }
        }

        private DevExpress.XtraTab.XtraTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabCorespondence;
        private DevExpress.XtraTab.XtraTabPage tabAttachments;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView view;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDownload;
        private System.Windows.Forms.WebBrowser webBrowser;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag values set on the two grid buttons here must match the strings checked in
        /// btnDownload_ButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tabs = new DevExpress.XtraTab.XtraTabControl();
            this.tabCorespondence = new DevExpress.XtraTab.XtraTabPage();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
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
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 0);
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabCorespondence;
            this.tabs.Size = new System.Drawing.Size(614, 474);
            this.tabs.TabIndex = 0;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCorespondence,
            this.tabAttachments});
            // 
            // tabCorespondence
            // 
            this.tabCorespondence.Controls.Add(this.webBrowser);
            this.tabCorespondence.Image = global::Solmeren.Crm.NotifyClient.UI.Properties.Resources.sendfile_16x16;
            this.tabCorespondence.Name = "tabCorespondence";
            this.tabCorespondence.Size = new System.Drawing.Size(608, 443);
            this.tabCorespondence.Text = "Korespondencja";
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(608, 443);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // tabAttachments
            // 
            this.tabAttachments.Controls.Add(this.grid);
            this.tabAttachments.Image = global::Solmeren.Crm.NotifyClient.UI.Properties.Resources.attachmentobject_16x16;
            this.tabAttachments.Name = "tabAttachments";
            this.tabAttachments.Size = new System.Drawing.Size(608, 443);
            this.tabAttachments.Text = "Załączniki";
            // 
            // grid
            // 
            this.grid.Cursor = System.Windows.Forms.Cursors.Default;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MainView = this.view;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnDownload});
            this.grid.Size = new System.Drawing.Size(608, 443);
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
            this.view.DoubleClick += new System.EventHandler(this.view_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Nazwa pliku";
            this.gridColumn1.FieldName = "attachmentOriginalName";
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
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Gainsboro;
            serializableAppearanceObject1.BackColor2 = System.Drawing.Color.WhiteSmoke;
            serializableAppearanceObject1.BorderColor = System.Drawing.Color.LightGray;
            serializableAppearanceObject1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject1.Options.UseBorderColor = true;
            this.btnDownload.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Zapisz", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Solmeren.Crm.NotifyClient.UI.Properties.Resources.saveto_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", "Save", null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Otwórz", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Solmeren.Crm.NotifyClient.UI.Properties.Resources.download_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", "Open", null, true)});
            this.btnDownload.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnDownload.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDownload_ButtonClick);
            // 
            // CorespondenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 474);
            this.Controls.Add(this.tabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CorespondenceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Szczegóły korespondencji";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CorespondenceForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CorespondenceForm_FormClosed);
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
