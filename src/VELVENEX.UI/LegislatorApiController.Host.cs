using System;
using System.IO;
using System.Linq;
using Legislator.DependencyInjection;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.UI.Forms;

namespace VELVENEX.UI
{
    /// <summary>
    /// What the Word add-ins and the browser ask of the editor as a program: requests to the official mailbox, sharing,
    /// the editor's knowledge of a document that Word saved, and the document's formatting options.
    /// </summary>
    public partial class LegislatorApiController
    {
        /// <summary>
        /// The document in the editor with the backstage's share tab, where it is published.
        /// </summary>
        public void PublishInSOLLALOR(string zipxFilePath)
        {
            if (MainForm.Current == null)
            {
                StartEditor("\"" + zipxFilePath + "\" -share");
                return;
            }
            OnMainForm(form =>
            {
                form.OpenFile(zipxFilePath);
                form.ShowShareTab();
            });
        }

        /// <summary>
        /// Word saved the document of a package: it goes to the recent files, and an editor window that shows the package
        /// shows it again. Automatic saves change nothing.
        /// </summary>
        public void OnWordDocumentSave(object legislatorInfo, object attributes, bool autoSave)
        {
            string zipxFilePath = legislatorInfo?.GetType().GetProperty("ZipxFilePath")?.GetValue(legislatorInfo, null) as string;
            if (autoSave || !File.Exists(zipxFilePath) || MainForm.Current == null)
            {
                return;
            }
            OnMainForm(form =>
            {
                form.RefreshRecentlyUsedList(zipxFilePath);
                form.FindEditor(zipxFilePath)?.OpenFile(zipxFilePath);
            });
        }

        /// <summary>
        /// Word finished with a package the editor handed it: with finish the editor shows the package again, with close
        /// its window closes.
        /// </summary>
        public void SaveZipxEditorFile(string zipxFilePath, bool finish, bool close)
        {
            if (MainForm.Current == null)
            {
                return;
            }
            OnMainForm(form =>
            {
                var editor = form.FindEditor(zipxFilePath);
                if (editor == null)
                {
                    return;
                }
                if (finish)
                {
                    editor.OpenFile(zipxFilePath);
                }
                if (close)
                {
                    editor.Close();
                }
            });
        }

        /// <summary>
        /// The document's formatting options (Properties\formatting.xml) in the options control of 062.
        /// </summary>
        public void ShowDocumentOptionsEditForm(string zipxFilePath)
        {
            WithZipx(zipxFilePath, zipx =>
            {
                using (var form = new System.Windows.Forms.Form { Text = "Ustawienia formatowania dokumentu", Width = 700, Height = 600, StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen })
                using (var control = new VELVENEX.Configuration.Export.Controls.DocumentOptionsControl { Dock = System.Windows.Forms.DockStyle.Fill })
                {
                    var ok = new System.Windows.Forms.Button { Text = "OK", DialogResult = System.Windows.Forms.DialogResult.OK, Dock = System.Windows.Forms.DockStyle.Bottom };
                    form.Controls.Add(control);
                    form.Controls.Add(ok);
                    form.AcceptButton = ok;
                    control.LoadData(zipx.GetConfigFile<DocumentOptionsData>());
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        zipx.SaveConfig(control.Save(), true);
                    }
                }
            });
        }

        /// <summary>
        /// The act, its unit and the similar act's unit that the caller found, shown as their texts.
        /// </summary>
        public void ShowSimilarLegalActsDialog(SolmerenLegalBasisAct act, SolmerenLegalBasisUnit unit, SolmerenSimilarLegalActUnit similarLegalActUnit)
        {
            string text = string.Join(Environment.NewLine, new object[] { act, unit, similarLegalActUnit }.Where(x => x != null).Select(x => x.ToString()));
            ShowInformation(text);
        }
    }
}
