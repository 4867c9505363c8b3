/*
 * Opens a .zipx package into a rich editor, saves the editor back into it, and runs the package
 * jobs (signing, locking, plug-in content) on the window's behalf. The constructor builds the
 * editor, then the review ribbon, then opens the file: the ribbon subscribes to ZipxLoaded, which
 * OpenFile raises last, once ZipxConf and the text are in place. The window holds the open package
 * in m_Zipx and disposes it when another package replaces it or the window closes. Save writes the
 * editor's OpenXml and HTML files into the package's extracted folder, then the configuration,
 * then SaveAll. The editor's Modified flag drives the title, the close prompt and the save before
 * signing or locking.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars.Ribbon;
using CommonShared.Extensions;
using DevExpress.XtraRichEdit;
using RichFormat = DevExpress.XtraRichEdit.DocumentFormat;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Editor;
using Legislator.Forms.Controllers;
using Solmeren.Common.Interfeces;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Security.Forms;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.FootnotesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using VELVENEX.Editor.Plugins.Core.API;

namespace VELVENEX.UI.Forms
{
    /// <summary>
    /// A document of the editor: a .zipx open in the rich editor (045). The editor's text is the package's
    /// Content\LegalAct.dat (a .docx); a package without one shows its act's text (akt.xml) to start from. Saving
    /// writes LegalAct.dat and LegalAct.html back into the package.
    /// </summary>
    public partial class EditorForm : RibbonForm, IFileEditorForm, IEditForm
    {
        /// <summary>
        /// The editor on the package's configuration (author, tracking changes, comments).
        /// </summary>
        private class ZipxEditor : LegislatorEditor
        {
            public ZipxEditor(IZipxConfiguration zipxConf) : base(zipxConf) { }
        }

        /// <summary>
        /// Replaced only by OpenFile, which disposes the previous package first; OnFormClosed
        /// disposes the last one.
        /// </summary>
        private IZipxFileController m_Zipx;

        public EditorForm(string fileName)
        {
            Editor = new ZipxEditor(new ZipxConfigurationBase()) { Dock = DockStyle.Fill };
            // Keeps the " *" in the title in step with the editor's Modified flag.
            Editor.ModifiedChanged += (sender, e) => UpdateText();
            Controls.Add(Editor);
            ExportFileHelper = new EditorExportFileHelper(this);
            // Must run after Editor is created, because the ribbon binds its items to it, and
            // before OpenFile, so that its ZipxLoaded handler sees the first load.
            AddReviewRibbon();
            OpenFile(fileName);
        }

        public LegislatorEditor Editor { get; }

        /// <summary>
        /// The package open in the window.
        /// </summary>
        public IZipxFileController Zipx => m_Zipx;

        /// <summary>
        /// Resolved from the container on each access rather than held.
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController => DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();

        private IZipxConfigurationControllerSingleton ZipxConfigurationController => DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();

        #region IFileEditorForm

        public event EventHandler DocumentSaved;

        public string FileName { get; private set; }

        /// <summary>
        /// IsModified and Modified both read the editor's flag, so saving or loading changes both
        /// at once.
        /// </summary>
        public bool IsModified { get => Editor.Modified; set => Editor.Modified = value; }

        public bool Modified => Editor.Modified;

        /// <summary>
        /// Opens the package (asking for its password when it has one) and shows its document.
        /// </summary>
        public void OpenFile(string fileName)
        {
            // AskPassword returns null when the user cancels. A null package throws before m_Zipx
            // is touched, so a failed reopen leaves the window on its previous package.
            var zipx = ZipxFileController.Open(fileName, (sender, e) => e.Password = AskPassword(fileName), forceExtractAll: true);
            if (zipx == null)
            {
                throw new Exception("Nie można otworzyć pliku " + Path.GetFileName(fileName) + "!");
            }
            // The old package is disposed only after the new one opened successfully.
            m_Zipx?.Dispose();
            m_Zipx = zipx;
            FileName = fileName;
            // The configuration is loaded and handed to the editor before the content, so the
            // editor's author and tracking settings belong to this package.
            ZipxConf = ZipxConfigurationController.LoadZipxConf(zipx);
            Editor.ZipxConf = ZipxConf;
            byte[] content = zipx.GetFileData(ZipxFiles.MAIN_EDIT);
            // A missing or zero-length main edit file means the package has no editor document
            // yet, so the text is built from the act's XML instead.
            if (content != null && content.Length > 0)
            {
                Editor.LoadDocument(content);
            }
            else
            {
                Editor.Text = ActText(zipx.GetXml());
                // The text built from the act is not an unsaved change until the user edits it.
                Editor.Modified = false;
            }
            Editor.ReadOnly = zipx.IsBlocked;
            UpdateText();
            // Raised last: the review ribbon's handler reads ZipxConf to set the spell checker and
            // the tracking mode.
            ZipxLoaded?.Invoke(this, new EventArgs<IZipxFileController>(zipx));
        }

        private string AskPassword(string fileName)
        {
            string password = string.Empty;
            // Any result but OK gives null, which the open call treats as no password.
            return MessageBoxController.InputBox("Hasło", "Podaj hasło pliku " + Path.GetFileName(fileName) + ":", ref password, true) == DialogResult.OK ? password : null;
        }

        /// <summary>
        /// The text of an act or of a piece of one, one line for each unit that holds text directly (its metric's title
        /// first) and for each table row (its cells apart by tabs); the widths of the table's columns and the act's XML
        /// signatures are no text.
        /// </summary>
        private static string ActText(XElement act)
        {
            // A package without act XML gives an empty editor.
            if (act == null)
            {
                return string.Empty;
            }
            // A row emits one line for all its cells, so elements under a row are skipped below to
            // avoid repeating their text.
            bool IsRow(XElement x) => x.Name.LocalName == "wiersz";
            // Only the element's own text nodes count. For <ust>Ala <b>ma</b></ust>, Text gives
            // "Ala" for ust and "ma" for b, so each becomes its own line.
            string Text(XElement x) => string.Concat(x.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
            // Example of a row: <wiersz><k>a</k><k>b <x>c</x></k></wiersz> gives "a\tb c", with
            // each cell's trimmed, non-empty text joined by spaces. Paragraph indexes are matched
            // to act elements by ActLines elsewhere in this class, so changing which elements give
            // lines here shifts that mapping.
            var lines = act.DescendantsAndSelf()
                .Where(x => x.Name.LocalName != "metryka" && x.Name.LocalName != "kolumna-szerokosc" && !x.Ancestors().Any(IsRow)
                    && !x.AncestorsAndSelf().Any(a => a.Name.LocalName == "Signature") && (IsRow(x) || Text(x).Length > 0))
                .Select(x => IsRow(x) ? string.Join("\t", x.Elements().Select(cell => string.Join(" ", cell.DescendantNodes().OfType<XText>().Select(t => t.Value.Trim()).Where(t => t.Length > 0)))) : Text(x));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Writes the document into its package; a new document without a file asks where to save it first.
        /// </summary>
        public bool Save(bool fullSave = false, bool showMessage = true, bool saveToZipx = false)
        {
            // A locked or signed package is never written; the false result keeps a closing window
            // open.
            if (m_Zipx.IsBlocked)
            {
                if (showMessage)
                {
                    MessageBoxController.ShowWarning("Dokument jest zablokowany lub podpisany i nie może zostać zmieniony.");
                }
                return false;
            }
            // Both files are written into the package's extracted paths; SaveAll then puts
            // everything back into the .zipx.
            Editor.SaveDocument(m_Zipx.GetFilePath(ZipxFiles.MAIN_EDIT), RichFormat.OpenXml);
            Editor.SaveDocument(m_Zipx.GetFilePath(ZipxFiles.VELVENEX_EDIT), RichFormat.Html);
            ZipxConf.AddToZipx(m_Zipx);
            m_Zipx.SaveLastModifierInfo();
            bool saved = m_Zipx.SaveAll();
            // Modified is cleared and DocumentSaved raised only when SaveAll succeeded.
            if (saved)
            {
                Editor.Modified = false;
                DocumentSaved?.Invoke(this, EventArgs.Empty);
            }
            return saved;
        }

        public void SaveAs()
        {
            using (var dialog = new SaveFileDialog { Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx", FileName = Path.GetFileName(FileName) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveAsFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Saves the document and goes on in a copy of the package under the new name.
        /// </summary>
        public void SaveAsFile(string fileName)
        {
            // The current package is saved first, so the copy below includes the latest edits.
            Save(true, true, true);
            // When the new name is the same file (full paths compared ignoring case), saving is
            // all that is needed.
            if (!string.Equals(Path.GetFullPath(fileName), Path.GetFullPath(FileName), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(FileName, fileName, true);
                // Reopening moves the window onto the copy; the original package is disposed by
                // OpenFile.
                OpenFile(fileName);
                (MdiParent as MainForm)?.RefreshRecentlyUsedList(fileName);
            }
        }

        private void UpdateText()
        {
            // Example: "Ustawa.zipx *" while there are unsaved changes, "Ustawa.zipx" after
            // saving.
            Text = Path.GetFileName(FileName) + (Editor.Modified ? " *" : string.Empty);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A blocked document cannot be saved, so it closes without asking.
            if (Editor.Modified && !m_Zipx.IsBlocked)
            {
                var answer = MessageBoxController.ShowQuestionWithCancel("Czy zapisać zmiany w dokumencie " + Path.GetFileName(FileName) + "?");
                if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (answer == DialogResult.Yes)
                {
                    // Yes closes only if saving succeeded; No falls through and closes without
                    // saving.
                    e.Cancel = !Save();
                }
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_Zipx?.Dispose();
            base.OnFormClosed(e);
        }

        #endregion

        #region What plug-ins do to the document

        /// <summary>
        /// The mark and the attachments' relations as the package holds them, after the API changed them.
        /// </summary>
        public void ReloadPackageSettings()
        {
            // Both are read again from the package, replacing the configuration's copies.
            ZipxConf.Mark = m_Zipx.GetConfigFile<Mark>();
            ZipxConf.InternalRelations = m_Zipx.GetConfigFile<InternalRelations>();
        }

        /// <summary>
        /// The footnotes as the package holds them, after a plug-in wrote them.
        /// </summary>
        public void ReloadFootnotes()
        {
            ZipxConf.Footnotes = m_Zipx.GetConfigFile<Footnotes>();
        }

        public void AppendContent(string content, DocumentContentType contentType)
        {
            if (contentType == DocumentContentType.Html)
            {
                Editor.Document.AppendHtmlText(content);
            }
            else
            {
                // Non-HTML content must be act XML; XElement.Parse throws on anything else. The
                // leading newline starts the appended text on a new paragraph.
                Editor.Document.AppendText(Environment.NewLine + ActText(XElement.Parse(content)));
            }
        }

        /// <summary>
        /// A page break; the RichEdit stand-in keeps one page setting for the document, so the paper and orientation asked
        /// for are those of the whole document.
        /// </summary>
        public void AppendBreak(DocumentBreakType breakType, DocumentPageKindType pageKind, bool landscape)
        {
            // A form feed character is appended as the break; the paper and orientation are then
            // set on the document's last section.
            Editor.Document.AppendText("\f");
            var page = Editor.Document.Sections.Last().Page;
            page.PaperKind = pageKind == DocumentPageKindType.A3 ? System.Drawing.Printing.PaperKind.A3 : System.Drawing.Printing.PaperKind.A4;
            page.Landscape = landscape;
        }

        #endregion

        #region IEditForm

        /// <summary>
        /// The accessors store nothing, so no handler added here is ever called.
        /// </summary>
        public event EventHandler<EventArgs<XElement, bool>> XmlChanged { add { } remove { } }

        public event EventHandler<EventArgs<IZipxFileController>> ZipxLoaded;

        public IZipxConfiguration ZipxConf { get; private set; }

        private static BooleanValues Edition(bool value) => value ? BooleanValues.True : BooleanValues.False;

        /// <summary>
        /// The process edition needs a paid licence and a valid process key; the premium edition
        /// below needs a paid licence and a valid premium key.
        /// </summary>
        public BooleanValues IsProcessVersion => Edition(!LegislatorApiController.Singleton.IsFreeVersion() && LegislatorApiController.Singleton.ConfigFileController.ConfigFile.ProcessKey.Valid());

        public BooleanValues IsPremiumVersion => Edition(!LegislatorApiController.Singleton.IsFreeVersion() && LegislatorApiController.Singleton.ConfigFileController.ConfigFile.PremiumKey.Valid());

        public BooleanValues IsFreeVersion => Edition(LegislatorApiController.Singleton.IsFreeVersion());

        public IXmlTabHelper XmlTabHelper => ActXml;

        public IExportFileHelper ExportFileHelper { get; }

        public void SaveToZipx(Control e, IZipxFileController zipx = null)
        {
            // A full save with no warning shown when the package is blocked.
            Save(true, false, true);
        }

        public void ShareInSollalor()
        {
            MainForm.Current?.ShowShareTab();
        }

        public void ShareInJournal()
        {
            MainForm.Current?.ShowShareTab();
        }

        public UnitRtfInfo GetArticleOrParagraphUnitRtfInfo(int paragraphIndex, string attachmentId = null, Control editor = null)
        {
            // A control that is not a LegislatorEditor falls back to the window's own editor.
            return ActUnitRtfInfo(paragraphIndex, editor as LegislatorEditor ?? Editor);
        }

        public void VerifySignatures()
        {
            var result = SecurityFormController.Verify(m_Zipx, false);
            MessageBoxController.ShowInformation(result.ResultText);
        }

        public bool Sign(bool counterSign, bool initialsSign = false)
        {
            if (Editor.Modified)
            {
                // Unsaved edits are written first, because signing works on the file on disk.
                Save();
            }
            LegislatorApiController.Singleton.SignDocument(FileName, false);
            // Reopening reloads the package as signed, and its IsSigned is the result.
            OpenFile(FileName);
            return m_Zipx.IsSigned;
        }

        public void ShowSignatures()
        {
            MessageBoxController.ShowInformation(string.Join(Environment.NewLine,
                Solmeren.Security.SBXML.Verification.VerificationController.GetSignersNames(m_Zipx, LegislatorApiController.Singleton.GetDefaultTempDirectory())));
        }

        public void AppendDateAndNumber()
        {
            ApplyMarkChanges();
        }

        public bool BlockDocument()
        {
            if (Editor.Modified)
            {
                // Saved before locking, since Save refuses once the package is blocked.
                Save();
            }
            m_Zipx.LockDocument();
            Editor.ReadOnly = true;
            return m_Zipx.IsBlocked;
        }

        public void RemoveSignatures()
        {
            m_Zipx.RemoveSignatures(true, true);
            // Removing signatures may unblock the package, so editing follows its new state.
            Editor.ReadOnly = m_Zipx.IsBlocked;
        }

        public void CreateSignatureInfoPdf()
        {
            ExportFileHelper.ShowPdfPreview();
        }

        public bool RemoveInitials(bool showExceptions = true, bool signAfterReload = false, bool counterSignAfterReload = false)
        {
            return m_Zipx.RemoveSignatures(false, true);
        }

        /// <summary>
        /// Writes the package's mark as the editor's configuration holds it.
        /// </summary>
        public void ApplyMarkChanges()
        {
            // Persists the mark held in the editor's configuration into the package.
            m_Zipx.SaveConfig(ZipxConf.Mark, true);
        }

        #endregion
    }
}
