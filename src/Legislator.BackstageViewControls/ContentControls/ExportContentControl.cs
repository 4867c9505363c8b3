/*
 * Builds the export page of the backstage view as four tabs of format buttons and runs the chosen
 * export against the current editor. The constructor builds the tabs through LoadData once the
 * controllers are assigned, and showing the page selects the editing-formats tab by its name. Most
 * buttons go through ExportTo, which asks the editor's export helper for the written path, hides
 * the wait form and then opens the result or offers to. The PDF, EDAP, Magic and template buttons
 * call their own helper methods instead and skip that step.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.WindowsForms.Splash;
using CommonShared.Extensions;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Legislator.BackstageViewControls.Controllers;
using Legislator.BackstageViewControls.Controls;
using Legislator.BackstageViewControls.Properties;
using Legislator.Forms.Controllers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using static System.String;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// MainPanel, CreateButton, GetEditor and SelectTab come from the base class; each tab is added
    /// to MainPanel and each button to its tab's own TabPanel.
    /// </summary>
    internal class ExportContentControl : LegislatorRecentItemControl
    {
        public IExportController ExportController { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Sets the layout used on both the designer and runtime paths: no title, fill the parent,
        /// no border, and a 20-pixel left padding on the main panel.
        /// </summary>
        private ExportContentControl()
        {
            ShowTitle = false;
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyles.NoBorder;
            MainPanel.PanelPadding = new System.Windows.Forms.Padding(20, 0, 0, 0);
        }

        /// <summary>
        /// Chains to the private constructor for layout, then returns early in the Visual Studio
        /// designer, so the controllers stay null and no tabs are built there; at runtime the
        /// controllers are assigned before LoadData builds the buttons.
        /// </summary>
        public ExportContentControl(IExportController exportController, IMessageBoxControllerSingleton messageBoxController) : this()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            ExportController = exportController;
            MessageBoxController = messageBoxController;
            LoadData();
        }

        /// <summary>
        /// Call order fixes the on-screen order: each Create...Tab helper adds its tab to MainPanel
        /// and returns it, and the following button calls append to that tab until the local is
        /// replaced by the next tab.
        /// </summary>
        public override void LoadData()
        {
            RecentTabItem tab = CreateExportAsTab();
            CreateButtonExportToDocx(tab);
            CreateButtonExportToDoc(tab);
            CreateButtonExportToWordml(tab);
            CreateButtonExportToRtf(tab);
            CreateButtonExportToOdt(tab);

            tab = CreateExportForPreviewTab();
            CreateButtonExportToPdf(tab);
            CreateButtonExportToHtml(tab);
            CreateButtonExportToEPub(tab);
            CreateButtonExportToXaml(tab);
            CreateButtonExportToPowerPoint(tab);

            tab = CreateExportAsImageTab();
            CreateButtonExportToTIFF(tab);
            CreateButtonExportToPng(tab);
            CreateButtonExportToJPG(tab);
            CreateButtonExportToBMP(tab);

            tab = CreateSaveAsTab();
            CreateButtonExportToEdap(tab);
            CreateButtonExportToMagic(tab);
            CreateButtonExportAsTemplate(tab);
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // The string must match the Name set in CreateExportAsTab; renaming one without the
            // other breaks this selection.
            SelectTab("ExportTab");
        }

        /// <summary>
        /// Every Create...Tab helper follows the same pattern: build a named tab with a caption and
        /// glyph, register it on MainPanel, and return it so buttons can be added to its TabPanel.
        /// </summary>
        private RecentTabItem CreateExportAsImageTab()
        {
            LegislatorRecentTabItem tab = new LegislatorRecentTabItem
            {
                Name = "ExportAsImageTab",
                Caption = "Eksportuj jako obraz…",
                Glyph = Resources.ExportImages32
            };
            MainPanel.Items.Add(tab);
            return tab;
        }

        private void CreateButtonExportToTIFF(RecentTabItem tab)
        {
            // All image buttons share the ExportImages32 glyph; only the name, caption, hint and
            // ExportSaveFormat differ.
            var item = CreateButton("exportToTiff", "TIFF", Resources.ExportImages32, "Zapisz jako obraz w formacie TIFF");
            // The lambda captures the format constant, so each button exports in its own format
            // when clicked.
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Tiff);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToPng(RecentTabItem tab)
        {
            var item = CreateButton("exportToPng", "PNG", Resources.ExportImages32, "Zapisz jako obraz w formacie PNG");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Png);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToJPG(RecentTabItem tab)
        {
            var item = CreateButton("exportToJPG", "JPG", Resources.ExportImages32, "Zapisz jako obraz w formacie JPG");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Jpg);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToBMP(RecentTabItem tab)
        {
            var item = CreateButton("exportToBMP", "BMP", Resources.ExportImages32, "Zapisz jako obraz w formacie BMP");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Bmp);
            tab.TabPanel.Items.Add(item);
        }

        private RecentTabItem CreateExportForPreviewTab()
        {
            LegislatorRecentTabItem tab = new LegislatorRecentTabItem
            {
                Name = "ExportForPreviewTab",
                Caption = "Eksportuj do odczytu jako…",
                Glyph = Resources.ExportForPreview32
            };
            MainPanel.Items.Add(tab);
            return tab;
        }

        private void CreateButtonExportToHtml(RecentTabItem tab)
        {
            var item = CreateButton("exportToHtml", "HTML", Resources.ExportHtml32, "Zapisz jako dokument sieci Web");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Html);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToEPub(RecentTabItem tab)
        {
            var item = CreateButton("exportToEpub", "ePUB", Resources.ExportEpub32, "Zapisz jako publikację elektroniczną w formacie ePUB");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Epub);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToXaml(RecentTabItem tab)
        {
            var item = CreateButton("exportToXaml", "XAML", Resources.ExportXaml32, "Zapisz jako dokument XAML");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Xaml);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToPowerPoint(RecentTabItem tab)
        {
            var item = CreateButton("exportToPowerPoint", "Power Point", Resources.ExportPowerPoint32, "Zapisz jako prezentację programu Microsoft Power Point");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.PowerPoint);
            tab.TabPanel.Items.Add(item);
        }

        private RecentTabItem CreateExportAsTab()
        {
            LegislatorRecentTabItem tab = new LegislatorRecentTabItem
            {
                Name = "ExportTab",
                Caption = "Eksportuj do edycji jako…",
                Glyph = Resources.ExportForEdit32
            };
            MainPanel.Items.Add(tab);
            return tab;
        }

        private void CreateButtonExportToDocx(RecentTabItem tab)
        {
            // Each editing format passes its ExportSaveFormat to ExportTo, so after the export the
            // user is asked whether to open the file.
            var item = CreateButton("exportToDocx", "DOCX", Resources.ExportWord32, "Zapisz jako dokument Microsoft Office Word");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Docx);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToDoc(RecentTabItem tab)
        {
            var item = CreateButton("exportToDoc", "DOC", Resources.ExportWordDoc32, "Zapisz jako dokument Microsoft Office Word 97-2003");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Doc);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToWordml(RecentTabItem tab)
        {
            var item = CreateButton("exportToWordml", "WordML", Resources.ExportWordML32, "Zapisz jako dokument WordML");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.WordML);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToRtf(RecentTabItem tab)
        {
            var item = CreateButton("exportToRtf", "RTF", Resources.ExportRtf32, "Zapisz jako dokument sformatowany RTF");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Rtf);
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToOdt(RecentTabItem tab)
        {
            var item = CreateButton("exportToOdt", "ODT", Resources.ExportOdt32, "Zapisz jako dokument otwartych pakietów biurowych (OpenOffice.org, LibreOffice itp.)");
            item.ItemClick += (sender, e) => ExportTo(ExportSaveFormat.Odt);
            tab.TabPanel.Items.Add(item);
        }

        /// <summary>
        /// Exports the active document in the given format and then deals with the result. If
        /// GetEditor returns null, the only effect is hiding the wait form. The returned path may
        /// name a file or a folder, and which one it is decides whether the user is asked first or
        /// the path is opened at once.
        /// </summary>
        private void ExportTo(ExportSaveFormat format)
        {
            try
            {
                IEditForm editor = GetEditor();
                if (editor != default(IEditForm))
                {
                    string fileName = editor.ExportFileHelper.Export(format);
                    // Hidden before any dialog or shell launch so the wait form does not cover the
                    // question; the finally block hides it again on the paths where Export throws
                    // or no editor is found.
                    WaitForm.Hide();
                    switch (format)
                    {
                        // For these two formats only a directory result is acted on: it is opened
                        // directly without a question, and nothing happens if the path is not an
                        // existing directory.
                        case ExportSaveFormat.Epap:
                        case ExportSaveFormat.Edap:
                            if (fileName.DirectoryExists())
                                Process.Start(fileName);
                            break;
                        default:
                            // Example: a DOCX export that writes one file lands here and asks,
                            // using the format's category in upper case, whether to open it; if
                            // the path names a folder instead, that folder is opened without
                            // asking.
                            if (fileName.FileExists())
                            {
                                if (MessageBoxController.ShowQuestion("Czy otworzyć wyeksportowany plik {0}?", format.GetCategory().ToUpper()) == DialogResult.Yes)
                                    Process.Start(fileName);
                            }
                            else if (fileName.DirectoryExists())
                                Process.Start(fileName);
                            break;
                    }
                }
            }
            finally
            {
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// The save-as tab holds the formats that use dedicated helper methods rather than
        /// ExportTo.
        /// </summary>
        private RecentTabItem CreateSaveAsTab()
        {
            LegislatorRecentTabItem tab = new LegislatorRecentTabItem
            {
                Name = "SaveAsTab",
                Caption = "Zapisz jako…",
                Glyph = Resources.SaveAs32
            };
            MainPanel.Items.Add(tab);
            return tab;
        }

        private void CreateButtonExportToMagic(RecentTabItem tab)
        {
            var item = CreateButton("exportToMagic", "Legislator Magic", Resources.ExportMagic32, "Zapisz jako plik edytora Legislator Magic");
            // Unlike the ExportTo buttons, this handler calls a dedicated helper, so it neither
            // hides the wait form nor offers to open the result; a null editor makes the click do
            // nothing.
            item.ItemClick += (sender, e) =>
            {
                IEditForm editor = GetEditor();
                if (editor != default(IEditForm))
                    editor.ExportFileHelper.ExportToMagic();
            };
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToEdap(RecentTabItem tab)
        {
            var item = CreateButton("exportToEdap", "EDAP", Resources.ExportEdap32, "Zapisz jako archiwum ZIP w formacie EDAP");
            // Same pattern as the Magic button: the EDAP archive is written by ExportToEdap, and a
            // null editor makes the click a no-op.
            item.ItemClick += (sender, e) =>
            {
                IEditForm editor = GetEditor();
                if (editor != default(IEditForm))
                    editor.ExportFileHelper.ExportToEdap();
            };
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportAsTemplate(RecentTabItem tab)
        {
            var item = CreateButton("exportAsTemplate", "Zapisz jako szablon", Resources.ExportAsTemplate32, "Zapisz plik jako szablon programu Legislator");
            // Same pattern again: the template is written by ExportAsTemplate, with no follow-up
            // prompt.
            item.ItemClick += (sender, e) =>
            {
                IEditForm editor = GetEditor();
                if (editor != default(IEditForm))
                    editor.ExportFileHelper.ExportAsTemplate();
            };
            tab.TabPanel.Items.Add(item);
        }

        private void CreateButtonExportToPdf(RecentTabItem tab)
        {
            var item = CreateButton("exportToPdf", "PDF", Resources.ExportPdf32, "Zapisz jako plik w formacie PDF");
            // PDF sits on the preview tab but, like the save-as buttons, calls its own helper
            // rather than ExportTo, so no open-file question follows.
            item.ItemClick += (sender, e) =>
            {
                IEditForm editor = GetEditor();
                if (editor != default(IEditForm))
                    editor.ExportFileHelper.ExportToPdfFile();
            };
            tab.TabPanel.Items.Add(item);
        }
    }
}
