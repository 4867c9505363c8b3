using System;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Ribbon extension methods
    /// </summary>
    public static class RibbonControlExtensions
    {
        /// <summary>
        /// Returns the first item whose name matches exactly (case-sensitive), or null if no item
        /// matches.
        /// </summary>
        public static BarItem FindByName(this RibbonControl ribbon, string name)
        {
            foreach (BarItem barItem in ribbon.Items)
            {
                if (barItem.Name == name)
                    return barItem;
            }
            return null;
        }
        public static void EnabledRibbon(this RibbonControl ribbon)
        {
            ribbon.EnabledRibbon(true);
        }
        /// <summary>
        /// Enables every item in ribbon.Items.
        /// </summary>
        public static void EnabledRibbon(this RibbonControl ribbon, bool doEvents)
        {
            foreach (BarItem barItem in ribbon.Items)
            {
                barItem.Enabled = true;
            }
        }
        /// <summary>
        /// With all set to true, every item except lblProgress is disabled. With all set to false,
        /// only the items not named in disableRibbon are disabled, so the file, export, print, help
        /// and licence commands stay usable.
        /// </summary>
        public static void DisableRibbon(this RibbonControl ribbon, bool all)
        {
            foreach (BarItem barItem in ribbon.Items)
            {
                if (all)
                {
                    if (barItem.Name != "lblProgress")
                        barItem.Enabled = false;
                }
                else
                    disableRibbon(barItem);
            }
        }
        /// <summary>
        /// Only disables an item and never enables one, so an item that is already disabled stays
        /// disabled. Any name starting with "btnOpenedFile" is left alone. To keep a new command
        /// clickable during a partial disable, add its name here.
        /// </summary>
        private static void disableRibbon(BarItem o)
        {//ta metoda sprawdza czy w takich sytuacjach ma odblokowywać icone
            if (o.Name != "btnCloseProject" && o.Name != "lblProgress" && o.Name != "mnuSave" && o.Name != "btnShowXML" && o.Name != "btnShowPDF" && o.Name != "btnOpenRtfEditor" && o.Name != "btnOpenProjectDb" && o.Name != "btnSaveProject" && o.Name != "btnSaveLapxToEzap"
                && o.Name != "btnOpenLapx" && o.Name != "mnuOpen" && o.Name != "btnSaveLapx" && o.Name != "btnNewProject" && o.Name != "btnExportPDF" && o.Name != "btnExportDOCX" && o.Name != "btnExportHTML" && o.Name != "btnExportZIP"
                && o.Name != "btnExportRTF" && o.Name != "btnExportWord" && o.Name != "btnExportWordML" && o.Name != "btnExportPDF2" && o.Name != "btnExportODT"
                && o.Name != "btnExportImage" && o.Name != "btnExportPNG" && o.Name != "btnExportBMP" && o.Name != "btnExportJPG" && o.Name != "btnExportTIF"
                && o.Name != "btnAppendLapxAsAttachment" && o.Name != "btnAppendLapx" && o.Name != "btnSaveHtmlProjectFile" && o.Name != "btnExportPDF2BIP" && o.Name != "btnOpenInRTFEditor"
                && o.Name != "btnBuyNow" && o.Name != "btnDocumentation" && o.Name != "btnSendMessage" && !o.Name.StartsWith("btnOpenedFile") && o.Name != "btnShowStartPage"
                && o.Name != "btnMINERO" && o.Name != "btnMineroProposal" && o.Name != "btnMineroProposal4" && o.Name != "btnHelp" && o.Name != "btnMinimize"
                && o.Name != "btnCopyProject" && o.Name != "btnSaveAs" && o.Name != "btnImportEdap" && o.Name != "btnSignInfo" && o.Name != "btnSigning"
                && o.Name != "btnEdapSaveAndSign" && o.Name != "btnVerify" && o.Name != "btnOptions_PDF" && o.Name != "btnOptions_DOCX" && o.Name != "btnPrint"
                && o.Name != "btnImportBestia" && o.Name != "btnImportBestia_XML" && o.Name != "btnImportBestia_Images" && o.Name != "btnImportXml" && o.Name != "btnCloseAllWindows"
                && o.Name != "btnRenewLicense")
                o.Enabled = false;
        }

        /// <summary>
        /// Wyszukiwanie <see cref="RibbonPageCategory"/> zarówno zwykłych jak i scalonych, czyli dołączonych do parenta. 
        /// </summary>
        /// <param name="name">nazwa szukanej </param>
        /// <returns></returns>
        public static RibbonPageCategory GetMergedPageCategory(this RibbonControl e, string name)
        {
            //najpierw szukamu dołączonych
            foreach (RibbonPageCategory category in e.MergedCategories)
            {
                // Merged categories are searched first, so a merged category wins over one of this
                // ribbon's own categories with the same name. Returns null if neither list has a
                // match.
                if (category.Name == name)
                    return category;
            }
            //jak nie ma to w standardowych
            foreach (RibbonPageCategory category in e.Categories)
            {
                if (category.Name == name)
                    return category;
            }

            return null;
        }
        /// <summary>
        /// Wyszukiwanie <see cref="RibbonPage"/> zarówno zwykłych jak i scalonych, czyli dołączonych do parenta. 
        /// </summary>
        /// <param name="name">nazwa szukanej </param>
        /// <returns></returns>
        public static RibbonPage GetMergedPage(this RibbonControl e, string name)
        {
            //najpierw szukamu dołączonych
            foreach (RibbonPageCategory category in e.MergedCategories)
            {
                // Search order is pages of merged categories, then pages of own categories, then
                // Pages, then TotalPageCategory pages. The first match wins, and null means no
                // match.
                foreach (RibbonPage page in category.Pages)
                {
                    if (page.Name == name)
                        return page;
                }
            }
            //dodatkowy segment - strony zwykłe w głównym ribbonie, można to odpuścić gdyż zakładam, że jest tylko jedna strona główna
            foreach (RibbonPageCategory category in e.Categories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    if (page.Name == name)
                        return page;
                }
            }
            //jak nie ma to w standardowych har har dodatkowy
            foreach (RibbonPage page in e.Pages)
            {
                if (page.Name == name)
                    return page;
            }
            foreach (RibbonPage page in e.TotalPageCategory.Pages)
            {
                if (page.Name == name)
                    return page;
            }

            return null;
        }

        /// <summary>
        /// Wyszukiwanie <see cref="RibbonPageGroup"/> zarówno zwykłych jak i scalonych, czyli dołączonych do parenta. 
        /// </summary>
        /// <param name="name">nazwa szukanej grupy</param>
        /// <returns></returns>
        public static RibbonPageGroup GetMergedPageGroup(this RibbonControl e, string name)
        {

            //najpierw szukamu dołączonych
            foreach (RibbonPageCategory category in e.MergedCategories)
            {
                foreach (RibbonPage page in category.Pages)
                {

                    // Within a merged page, merged groups are checked before the page's own
                    // groups.
                    foreach (RibbonPageGroup group in page.MergedGroups)
                    {
                        if (group.Name == name)
                            return group;

                    }
                    foreach (RibbonPageGroup group in page.Groups)
                    {
                        if (group.Name == name)
                            return group;

                    }
                }
            }
            //jak nie ma to w standardowych
            foreach (RibbonPageCategory category in e.Categories)
            {
                foreach (RibbonPage page in category.Pages)
                {
                    foreach (RibbonPageGroup group in page.Groups)
                    {
                        if (group.Name == name)
                            return group;
                    }
                }
            }
            //znowu zwykłe:
            foreach (RibbonPage page in e.Pages)
            {
                foreach (RibbonPageGroup group in page.Groups)
                {
                    if (group.Name == name)
                        return group;
                }
            }

            // Last resort: the lookup is left to the ribbon's own GetGroupByName.
            return e.GetGroupByName(name);
        }

        /// <summary>
        /// Zaznacza wybraną <code>RibbonPage</code> uwzględniając to, że strona może być w kategorii i że kategoria może być scalona.
        /// </summary>
        /// <param name="name">nazwa szukanej</param>
        public static void SelectMergedPage(this RibbonControl e, string name)
        {
            // Nothing is selected when the ribbon is not on a form, or when the MDI parent is not
            // a RibbonForm or has no ribbon.
            System.Windows.Forms.Form parentForm = e.FindForm();
            if (parentForm != null)
            {
                if (parentForm.MdiParent != null)
                {
                    // For an MDI child, the page is looked up and selected on the parent form's
                    // ribbon. If the name is not found, SelectedPage is set to null.
                    RibbonForm rf = parentForm.MdiParent as RibbonForm;
                    if (rf != null)
                    {
                        RibbonControl ribbon = rf.Ribbon;
                        if (ribbon != null)
                            ribbon.SelectedPage = ribbon.GetMergedPage(name);
                    }
                }
                else
                {
                    // For a form without an MDI parent, the page is selected on this ribbon, and
                    // it is set to null if the name is not found.
                    e.SelectedPage = GetMergedPage(e, name);
                }
            }
        }
    }
}
