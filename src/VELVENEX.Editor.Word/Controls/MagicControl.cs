/*
 * Runs a start screen that lists document templates and launches document creation and import. The
 * constructor gets the Word controller from the dependency container, reads the message box, log
 * file and config file controllers off it in a chain, and puts a MagicViewController into
 * panelControl. The help panels join that panel later, and help_LinkClicked switches which of them
 * is visible. Each filter change in the top bar or the navigation pane ends in Search, which
 * copies currentCategory, currentType, the search text and the chosen view into the view
 * controller. Reload and the Load handler raise ViewControllerDataLoaded, whose handler rebuilds
 * the category links that item_LinkClicked expands into type links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Xml.Linq;

using Solmeren.Common;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.Types;
using Solmeren.Core.UI.Controls;
using Solmeren.Debugging;
using Solmeren.Debugging.Logging;
using Solmeren.Microsoft.Office.Common.Rtf;
using Solmeren.Office.Word.Common;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;

using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using VELVENEX.Editor.Import.Legacy;
using VELVENEX.Editor.Import.Legislator;
using VELVENEX.Editor.Import.Xml;
using VELVENEX.Editor.Plugins.Core.Forms;
using VELVENEX.Editor.Word.Controls.Help;
using VELVENEX.Editor.Word.Forms;

using VELVENEX.Export.Docx.Controllers;
using VELVENEX.Export.Docx.Structures;

using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Legislator.Magic.Setup.Controllers;

using LegislatorWord.Common.Configuration;
using LegislatorWord.Templates;
using LegislatorWord.Templates.Forms;

namespace VELVENEX.Editor.Word.Controls
{
  #region Internal Classes
  /// <summary>
  /// Start panel that lists templates in ViewController and hosts the create and import gallery and
  /// the help panels, all sharing panelControl as the content area.
  /// </summary>
  internal class MagicControl : Solmeren.Core.UI.Controls.BaseXtraUserControl, IWin32Window
  {
    #region Private Members
    /// <summary>
    /// Fills panelControl; the help panels are added to the same panel later and take turns being
    /// visible with it.
    /// </summary>
    private MagicViewController ViewController;
    /// <summary>
    /// Creates documents and templates, converts ZIPX files and holds CurrentCommandLineFilePath.
    /// The blank-document, Word import and add-in paths clear that path after a successful
    /// creation.
    /// </summary>
    private IWordControllerSingleton WordController;
    /// <summary>
    /// Used here only to show exceptions caught in the Load handler.
    /// </summary>
    private IMessageBoxControllerSingleton MessageBoxController;
    /// <summary>
    /// Read only as the link from the message box controller to the config file controller.
    /// </summary>
    private ILogFileControllerSingleton LogFileController;
    /// <summary>
    /// Supplies the temp directory for the EDAP import and the proxy for the template download.
    /// </summary>
    private IConfigFileControllerSingleton ConfigFileController;
    /// <summary>
    /// Passed to the InternalFileCreator when the EDAP pipeline converts its archive to ZIPX.
    /// </summary>
    private IZipxConfigurationControllerSingleton ZipxConfigurationController;
    /// <summary>
    /// Stays null until the movies help link is first clicked, so help_LinkClicked checks for null
    /// before hiding it.
    /// </summary>
    private Movies moviesPanel;
    /// <summary>
    /// Built lazily like moviesPanel, the first time the books help link is clicked.
    /// </summary>
    private Books booksPanel;

    /// <summary>
    /// Raised after each template load so the category links in grTemplates are rebuilt from the
    /// loaded data.
    /// </summary>
    private event EventHandler ViewControllerDataLoaded;

    /// <summary>
    /// Trimmed caption of the selected category link. It is set in item_LinkClicked and cleared by
    /// the Favourites, All and Load paths.
    /// </summary>
    private string currentCategory = String.Empty;
    /// <summary>
    /// Trimmed caption of the selected type link. It is emptied whenever a category is chosen, so
    /// it is only ever combined with that category.
    /// </summary>
    private string currentType = String.Empty;
    #endregion
    #region Constructor
    /// <summary>
    /// Both singleton controllers come from the dependency container, so every MagicControl shares
    /// the same instances.
    /// </summary>
    public MagicControl()
    {
      // Runs first because the last steps add to panelControl, which is created here.
      this.InitializeComponent();

      this.WordController = DependencyInjectionController.Instance.GetInstance<IWordControllerSingleton>();
      this.MessageBoxController = this.WordController .MessageBoxController;
      this.LogFileController = this.MessageBoxController.LogFileController;
      this.ConfigFileController = this.LogFileController.ConfigFileController;

      this.ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();

      // Subscribed before any load can happen, so both Reload and the Load handler reach
      // LoadCategories through this event.
      this.ViewControllerDataLoaded += new EventHandler(this.MagicControl_ViewControllerDataLoaded);

      // Docked to fill, so while it is visible it covers the whole content area.
      this.ViewController = new MagicViewController() { Dock = DockStyle.Fill };
      // Template clicks in either view arrive here through a single handler.
      this.ViewController.TemplateClick += new LegislatorTemplateInfoClickHandler(this.ViewController_TemplateClick);
      // Added first, so the help panels added later become its siblings in the same container.
      this.panelControl.Controls.Add(this.ViewController);
    }
    #endregion
    #region Event Handlers
    private void MagicControl_ViewControllerDataLoaded(object sender, EventArgs e)
    {
      this.LoadCategories();

      // Brings the templates group back into view, for example after the help or settings group
      // was active.
      this.navBarControl.ActiveGroup = this.grTemplates;
    }

    /// <summary>
    /// Opens the template in a modal dialog and reloads the list only when the dialog reports a
    /// change.
    /// </summary>
    private void ViewController_TemplateClick(object sender, LegislatorTemplateInfoClickEventArgs e)
    {
      LegislatorTemplateInfo template = e.Template;
      // The as-cast yields null when the parent form is not a MagicMainForm, and that null is then
      // passed to the dialog.
      using (MagicTemplateForm templateForm = new MagicTemplateForm(template, this.ParentForm as MagicMainForm))
      {
        templateForm.ShowDialog();
        // IsModified is read after the dialog closes but before the using block disposes the form.
        if (templateForm.IsModified)
        {
          // Reload shows its own wait form and rebuilds the categories through the data-loaded
          // event.
          this.Reload();
        }
      }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Shows the wait form, reloads templates and rebuilds categories. The wait form is hidden in
    /// finally, even if loading throws.
    /// </summary>
    public void Reload()
    {
      try
      {
        // Shown inside the try, so the finally below hides it even when Show is followed by a
        // failing reload.
        WaitForm.Show("Ładowanie listy szablonów...");
        // Loads templates into the view first, because the event below makes LoadCategories read
        // ActiveView.Templates.
        this.ViewController.Reload();

        // The constructor subscribes a handler, so this check only guards the case where no
        // handler is attached.
        if (this.ViewControllerDataLoaded.IsNotNull())
        {
          this.ViewControllerDataLoaded(this, EventArgs.Empty);
        }
      }
      finally
      {
        WaitForm.Hide();
      }
    }
    
    /// <summary>
    /// Copies every filter from the UI into ViewController and runs the search. The view is hidden
    /// while its properties change and made visible again in finally, even if the search throws.
    /// </summary>
    private void Search()
    {
      try
      {
        this.ViewController.Visible = false;
        // Index 0 of grTemplates is the Favourites link, from the designer order. Once a category
        // link is selected this becomes false, so category browsing covers all templates.
        this.ViewController.FavouriteOnly = this.grTemplates.SelectedLinkIndex == 0;
        // The text is passed as typed, without trimming. After the erase button, it is an empty
        // string.
        this.ViewController.SearchString = this.txtSearch.Text;
        // cbMyOnly is created hidden in the designer, so the user cannot toggle it from this
        // screen.
        this.ViewController.UserTemplatesOnly = this.cbMyOnly.Checked;
        // Both filters are assigned on every search, so a handler that empties a field also
        // removes that filter from the next query.
        this.ViewController.ByCategory = this.currentCategory;
        this.ViewController.ByType = this.currentType;

        // ViewButtons uses single-radio checking and its item values are 0 for thumbnails and 1
        // for the list. With nothing checked, the view falls back to thumbnails.
        var checkedItems = this.ViewButtons.Gallery.Groups[0].GetCheckedItems();
        // Covers the moment when no item is checked, so the cast below is never attempted on a
        // missing item.
        if (checkedItems.Count == 0)
        {
          this.ViewController.ViewType = MagicViewType.Thumbnails;
        }
        else
        {
          // The designer stores values as strings such as "1". ToInt turns that into 1, which the
          // cast maps to a view type.
          this.ViewController.ViewType = (MagicViewType)checkedItems[0].Value.ToInt();
        }

        // Runs only after every property above is set, so the query sees one consistent set of
        // filters.
        this.ViewController.Search();
      }
      finally
      {
        if (!this.ViewController.Visible)
        {
          this.ViewController.Visible = true;
        }
      }
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// Imports Word, RTF or ODT files depending on fromOpenOffice. A document counts as created
    /// only when the returned path exists.
    /// </summary>
    private void Import(bool fromOpenOffice)
    {
      try
      {
        // The first filter entry combines every accepted extension. For Word it lists doc, docx
        // and rtf, and for ODT only odt.
        OpenFileDialog openFileDialog = new OpenFileDialog()
        {
          Filter = "Wszystkie dokumenty|" + (!fromOpenOffice ? "*.doc;*.docx;*.rtf;" : "*.odt") +
                   (!fromOpenOffice
                     ? "|Dokument programu Word 97-2003 (*.doc)|*.doc|Dokument programu Word (*.docx)|*.docx|Dokument RTF (*.rtf)|*.rtf"
                     : "|Plik tekstowy Open Document (*.odt)|*.odt"),
          DefaultExt = !fromOpenOffice ? "docx" : "odt"
        };

        // The using block disposes the dialog whatever happens in the creation call.
        using (openFileDialog)
        {
          // A cancelled dialog creates nothing; only the finally below runs.
          if (openFileDialog.ShowDialog() == DialogResult.OK)
          {
            // The chosen file and the pending command-line path are passed to the controller,
            // which reports the created document's path.
            string result = this.WordController.CreateWordDocument(false, fromOpenOffice, openFileDialog.FileName, "", true, null, this.WordController.CurrentCommandLineFilePath);
            // Only an existing file at the returned path counts as success. Any other result
            // leaves the window state and the command-line path unchanged.
            if (result.FileExists())
            {
              // The panel is minimized only after a file was produced. The command-line path is
              // cleared so it is passed to only one creation.
              this.MainForm().WindowState = FormWindowState.Minimized;
              this.WordController.CurrentCommandLineFilePath = null;
            }
          }
        }
      }
      finally
      {
        // Hides any wait form left by the controller, even when the dialog is cancelled or
        // creation throws.
        WaitForm.Hide();
      }
    }

    /// <summary>
    /// Rebuilds the category links from the loaded templates and keeps the fixed Favourites and All
    /// links.
    /// </summary>
    private void LoadCategories()
    {
      // Holds unique trimmed names in the order they are found. For example, the sorted values "A;
      // C" and "B" give A, C, B, because the parts of each value are added before the next value
      // is read.
      List<string> categories = new List<string>();

      // Templates are reset when null so the query below never runs on null.
      if (this.ViewController.ActiveView.Templates.IsNull())
      {
        this.ViewController.ActiveView.ResetTemplates();
      }

      // Templates with a null or empty Category are skipped, so they never produce a link.
      IOrderedEnumerable<string> distinctCategories = this.ViewController.ActiveView.Templates
                                            .Where(x => x.Category.IsNotNullOrEmpty())
                                            .Select(x => x.Category)
                                            .Distinct()
                                            .OrderBy(x => x);


      foreach (string item in distinctCategories)
      {
        // One Category value may list several names separated by ';' or ','. For example,
        // "Uchwały; Zarządzenia" gives two entries. Duplicates are dropped after trimming, so "
        // Uchwały" and "Uchwały" count once.
        string[] cats = item.Split(new char[] { ';', ',' });
        foreach (string cat in cats)
        {
          // Contains tests the trimmed part, so a name that appears with different spacing in two
          // templates is added only once.
          if (cat.IsNotNullOrEmpty() && !categories.Contains(cat.Trim()))
          {
            categories.Add(cat.Trim());
          }
        }
      }

      // Removes generated links one at a time and re-queries after each removal, because the
      // collection changes as items are removed. Only generated links carry a "Category" or "Type"
      // tag. The designer links have no tag and stay.
      while (this.grTemplates.ItemLinks.Cast<DevExpress.XtraNavBar.NavBarItemLink>().Where(x => x.Item.Tag.IsNotNull() && (x.Item.Tag.ToString() == "Category" || x.Item.Tag.ToString() == "Type")).Count() > 0)
      {
        // Each pass re-runs the same tagged-link query and removes the first match until the count
        // reaches zero.
        this.grTemplates.ItemLinks.Remove(this.grTemplates.ItemLinks.Cast<DevExpress.XtraNavBar.NavBarItemLink>().Where(x => x.Item.Tag.IsNotNull() && (x.Item.Tag.ToString() == "Category" || x.Item.Tag.ToString() == "Type")).First());
      }

      // New links are appended after the two designer links, so Favourites stays at index 0 and
      // All at index 1, the indexes Search and the Load handler rely on.
      foreach (string cat in categories)
      {
        // The leading spaces indent the caption; every handler trims them off before using the
        // caption as a filter.
        DevExpress.XtraNavBar.NavBarItem item = new DevExpress.XtraNavBar.NavBarItem("  " + cat);
        // One Regular-style Font is built from the item's default family and size, and that same
        // instance is shared by all four appearances.
        var font = new Font(item.Appearance.Font.FontFamily, item.Appearance.Font.Size, FontStyle.Regular);
        
        item.Appearance.Font = font;
        item.AppearanceHotTracked.Font = font;
        item.AppearancePressed.Font = font;
        item.AppearanceDisabled.Font = font;
        // All generated links share one handler, which reads the category from the clicked link's
        // caption.
        item.LinkClicked += item_LinkClicked;
        // The tag marks the link as generated, so the removal loop finds and removes it on the
        // next rebuild.
        item.Tag = "Category";
        this.grTemplates.ItemLinks.Add(item);
      }

    }

    /// <summary>
    /// Selects a category and expands its types directly below it. Type links from any earlier
    /// category are removed first, so only one category is expanded at a time.
    /// </summary>
    private void item_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      try
      {
        // Layout is suspended while links are removed and inserted, and the finally resumes it.
        this.navBarControl.SuspendLayout();
        // The caption is trimmed to remove the two-space indent added in LoadCategories.
        this.currentCategory = e.Link.Item.Caption.Trim();
        // Emptied because a type chosen under the previous category does not belong to the new
        // one.
        this.currentType = String.Empty;

        // Only Type-tagged links are removed. Category links stay, so e.Link is still in the list
        // when its index is read.
        while (this.grTemplates.ItemLinks.Cast<DevExpress.XtraNavBar.NavBarItemLink>().Where(x => x.Item.Tag.IsNotNull() && x.Item.Tag.ToString() == "Type").Count() > 0)
        {
          this.grTemplates.ItemLinks.Remove(this.grTemplates.ItemLinks.Cast<DevExpress.XtraNavBar.NavBarItemLink>().Where(x => x.Item.Tag.IsNotNull() && x.Item.Tag.ToString() == "Type").First());
        }

        // Taken after the old type links are removed, so the index matches the current list. The
        // new types are inserted after it and do not shift it.
        int currentIndex = this.grTemplates.ItemLinks.IndexOf(e.Link);
        // For example, if the clicked category is at index 3, each type goes in at index 4, and
        // the category keeps index 3.
        int insertIndex = currentIndex + 1;

        // A substring match on the raw Category string, so templates whose Category lists several
        // names still match. A category whose name is contained in another will also match that
        // other category.
        IOrderedEnumerable<string> distinctTypes = this.ViewController.ActiveView.Templates
                                             .Where(x => x.Category.IsNotNullOrEmpty() && x.Category.Contains(this.currentCategory))
                                             .Select(x => x.Type)
                                             .Distinct()
                                             .OrderBy(x => x);


        // Type values are used exactly as stored, without the splitting and trimming that
        // categories get.
        foreach (string item in distinctTypes)
        {
          // Four spaces indent types one step deeper than the two-space category captions.
          // Trimming removes both indents.
          DevExpress.XtraNavBar.NavBarItem newItem = new DevExpress.XtraNavBar.NavBarItem()
          {
            Caption = "    " + item,
            Tag = "Type"
          };

          // Italic sets type links apart from the regular category links. Each appearance gets
          // UseFont so that it actually uses the font.
          var font = new Font(newItem.Appearance.Font.FontFamily, newItem.Appearance.Font.Size, FontStyle.Italic);
          newItem.Appearance.Options.UseFont = true;
          newItem.Appearance.Font = font;

          newItem.AppearancePressed.Options.UseFont = true;
          newItem.AppearancePressed.Font = font;

          newItem.AppearanceDisabled.Options.UseFont = true;
          newItem.AppearanceDisabled.Font = font;

          newItem.AppearanceHotTracked.Options.UseFont = true;
          newItem.AppearanceHotTracked.Font = font;

          // All type links share one handler, which reads the type from the clicked link's
          // caption.
          newItem.LinkClicked += itemType_LinkClicked;
          // Every type is inserted at the same index right after the category. Each insertion
          // pushes the earlier ones down, so the types end up in reverse of the sorted order.
          this.grTemplates.ItemLinks.Insert(insertIndex, newItem);
        }

        // Keeps the clicked category selected after the insertions; Search reads this selection
        // through SelectedLinkIndex.
        this.grTemplates.SelectedLinkIndex = currentIndex;
        // Searches with the new category and an empty type, so all types in the category are shown
        // until one is picked.
        this.Search();
      }
      finally
      {
        this.navBarControl.ResumeLayout();
      }
    }

    private void itemType_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      // The caption is trimmed to remove the four-space indent. The current category is kept, so
      // the search is filtered by both category and type.
      this.currentType = e.Link.Item.Caption.Trim();
      this.Search();
    }

    private void txtSearch_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // Button 0 is the search glyph and button 1 is the erase glyph, following the designer
      // order.
      if (e.Button.Index == 0)
      {
        // Searches with the current text plus any category and type already selected.
        this.Search();
      }
      else if (e.Button.Index == 1)
      {
        // Clearing the text before searching drops only the text filter. The category, type and
        // view choice stay as they are.
        this.txtSearch.Text = String.Empty;
        this.Search();
      }
    }

    private void txtSearch_KeyUp(object sender, KeyEventArgs e)
    {
      // Only Enter triggers a search, on key release. Other keys just edit the text.
      if (e.KeyCode == Keys.Return)
      {
        this.Search();
      }
    }

    /// <summary>
    /// Colors the top panel from the skin, builds categories and runs the first search. When no
    /// templates are found, it downloads and installs them once.
    /// </summary>
    private void MagicControl_Load(object sender, EventArgs e)
    {
      try
      {
        // The top panel takes this control's skin color, and GetContrastedColor derives a
        // foreground that stands out against it.
        var controlBackgroundColor = this.GetControlSkinColor();
        var constrastColor = controlBackgroundColor.GetContrastedColor();
        // Paired with the ResumeLayout in the outer finally.
        this.SuspendLayout();
        this.pnlTop.BackColor = controlBackgroundColor;

        foreach (Control c in this.pnlTop.Controls)
        {
          // Text editors keep their own colors; only labels and galleries get the contrasting
          // foreground.
          if (!(c is TextEdit))
          {
            c.ForeColor = constrastColor;
          }
        }

        // Raised here as well as in Reload, so the category links exist before the first search.
        if (this.ViewControllerDataLoaded.IsNotNull())
        {
          this.ViewControllerDataLoaded(this, EventArgs.Empty);
        }
                
        // Starts with the Favourites link selected and no category or type filter.
        this.grTemplates.SelectedLinkIndex = 0;
        this.currentType = String.Empty;
        this.currentCategory = String.Empty;
        // TemplatesCount below is read only after this first search has run.
        this.Search();

        // An empty list triggers a download only when the installer reports that templates are not
        // installed. The templates are saved to XML and reloaded either way. Reload raises the
        // data-loaded event again, which rebuilds the categories.
        if (this.ViewController.ActiveView.TemplatesCount == 0)
        {
          try
          {


            // The installer is disposed as soon as the check and download finish, before the XML
            // save and reload.
            using (TemplatesInstallerController controller = new TemplatesInstallerController())
            {
              if (!controller.TemplatesInstalled)
              {
                WaitForm.Show("Pobieranie szablonów...");
                // The proxy built from the config file is handed to the download.
                controller.Execute(this.ConfigFileController.ConfigFile.Proxy.GetProxy());
              }              
            }

            WaitForm.Show("Instalowanie szablonów...");
            // Runs before Reload, which then loads the template list again.
            this.WordController.SaveTemplatesToXML();
            this.Reload();
          }
          finally
          {
            WaitForm.Hide();
          }
        }
        // Gallery item size depends on DpiScaling and replaces the 95x100 set in the designer.
        if (DpiScaling())
        {
          // With scaling on, items get 95 by 100, the same size the designer sets.
          buttonsGallery.Gallery.ItemSize = new Size(95, 100);
        }
        else
        {
          // Without scaling, items shrink to 60 by 80.
          buttonsGallery.Gallery.ItemSize = new Size(60, 80);
        }
      }
      catch (Exception ex)
      {
        // Any exception from the steps above, including the download, is shown through the message
        // box controller and not rethrown.
        this.MessageBoxController.ShowException(ex);
      }
      finally
      {
        // Resumes the layout suspended above, even if anything in the method throws.
        this.ResumeLayout();
      }
    }

    private void lblInfo_Click(object sender, EventArgs e)
    {
      // Starts the address through the shell, so the system's default handler for it opens it.
      Process.Start("http://www.vendor.example/edytor");
    }
    #endregion

    private void cbMyOnly_CheckedChanged(object sender, EventArgs e)
    {
      // Each toggle runs the full search again with all current filters.
      this.Search();
    }

    private void galleryControlGallery1_ItemCheckedChanged(object sender, DevExpress.XtraBars.Ribbon.GalleryItemEventArgs e)
    {
      // Searches again so that the newly checked view type is applied.
      this.Search();
    }

    /// <summary>
    /// Item values come from the designer: 1 Word, 2 ODT, 3 ZIPX, 4 blank document, 5 new template,
    /// 6 EDAP XML, and 7 to 9 the add-in reports.
    /// </summary>
    private void buttonsGallery_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
    {
      try
      {
        // Disabled while an action runs, so a second click cannot start another dialog. It is
        // re-enabled in finally.
        this.buttonsGallery.Enabled = false;
        // Each branch converts the string value again with ToInt. A value outside 1 to 9 matches
        // no branch and does nothing.
        if (e.Item.Value.ToInt() == 1)
        {
          this.Import(false);
        }
        else if (e.Item.Value.ToInt() == 2)
        {
          this.Import(true);
        }
        else if (e.Item.Value.ToInt() == 3)
        {
          this.ImportZipx();
        }
        else if (e.Item.Value.ToInt() == 4)
        {
          try
          {
            // Passes null for the source file, unlike Import, and still forwards the pending
            // command-line path.
            string result = this.WordController.CreateWordDocument(false, false, null, "", true, null, this.WordController.CurrentCommandLineFilePath);
            if (result.FileExists())
            {
              this.MainForm().WindowState = FormWindowState.Minimized;
              this.WordController.CurrentCommandLineFilePath = null;
            }
          }
          finally
          {
            WaitForm.Hide();
          }
        }
        else if (e.Item.Value.ToInt() == 5)
        {
          XElement createdXml;
          // After a template is created, the list is reloaded so the new template appears, and the
          // file is opened.
          string result = this.WordController.CreateWordTemplate(out createdXml, this);
          if (result.FileExists())
          {
            this.Reload();
            // Opens the created template file through the shell.
            Process.Start(result);
            // This path minimizes the window but leaves CurrentCommandLineFilePath set, unlike the
            // document paths.
            this.MainForm().WindowState = FormWindowState.Minimized;
          }
        }
        else if (e.Item.Value.ToInt() == 6)
        {
          ImportEdapXml();
        }
        else if (e.Item.Value.ToInt() == 7)
        {
          // Each report button passes a fixed macro name to the helper below.
          CreateWordBestiaDocument("GALRIZO_RAPORT_WPF");
        }
        else if (e.Item.Value.ToInt() == 8)
        {
          CreateWordBestiaDocument("GALRIZO_RAPORT_Budżet");
        }
        else if (e.Item.Value.ToInt() == 9)
        {
          CreateWordBestiaDocument("GALRIZO_RAPORT_Sprawozdanie");
        }
      }
      finally
      {
        // Re-enabled even when an action throws, so the gallery is not left disabled.
        this.buttonsGallery.Enabled = true;
      }
    }

    /// <summary>
    /// Runs the named add-in macro. The result file is opened only when it exists, and the
    /// command-line path is then cleared so it is used once.
    /// </summary>
    private void CreateWordBestiaDocument(string macro)
    {
      try
      {
        // The controller receives only the macro name and returns the path of the document it
        // produced.
        string result = this.WordController.CreateWordBestiaDocument(macro);
        if (result.FileExists())
        {
          // The resulting document is opened through the shell before the window is minimized.
          Process.Start(result);
          this.MainForm().WindowState = FormWindowState.Minimized;
          this.WordController.CurrentCommandLineFilePath = null;
        }
      }
      finally
      {
        WaitForm.Hide();
      }
    }

    /// <summary>
    /// Converts a chosen ZIPX or LAPX file into a Word document. The wait form is shown only after
    /// a file has been chosen.
    /// </summary>
    private void ImportZipx()
    {
      // Two filter entries, one per extension, so the user picks either ZIPX or LAPX files.
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Filter = "Dokumenty programu Legislator (*.zipx)|*.zipx|Plik VELVENEX XML  (*.lapx)|*.lapx",
        DefaultExt = ".zipx"
      };

      using (openFileDialog)
      {
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          try
          {
            WaitForm.Show("Importowanie pliku ZIPX...");
            string newFilePath;
            // The new file path and the null argument are not used further here. Only the returned
            // path decides success.
            string result = this.WordController.ConvertZipxToWordDocument(openFileDialog.FileName, out newFilePath, null);
            if (result.FileExists())
            {
              // This path does not clear CurrentCommandLineFilePath.
              this.MainForm().WindowState = FormWindowState.Minimized;
            }
          }
          finally
          {
            WaitForm.Hide();
          }
        }
      }
    }

    /// <summary>
    /// Pipeline from EDAP XML to a Word document: copy to temp, mark as locked, zip, convert to
    /// ZIPX, then convert to Word.
    /// </summary>
    private void ImportEdapXml()
    {
      OpenFileDialog openFileDialog = new OpenFileDialog()
      {
        Filter = "Plik XML zgodny ze schematem dla aktów prawnych (*.xml)|*.xml",
        DefaultExt = ".xml"
      };

      using (openFileDialog)
      {
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          try
          {
            WaitForm.Show("Importuję");
            // Works on a copy in the temp directory, so the user's file is never modified when the
            // attribute is added. Any earlier copy with the same name is deleted first.
            string xmlFilePath = Path.Combine(this.ConfigFileController.TempDirectory, openFileDialog.FileName.FileGetShortName() + ".xml");
            xmlFilePath.FileDelete();
            openFileDialog.FileName.FileCopy(xmlFilePath);

            // Loads the copy, so the attribute check and save below touch only the temp file.
            XElement parentElement = XElementEx.Load(xmlFilePath);

            // The locked attribute is added only when it is absent; an existing value is
            // preserved.
            if (parentElement.Attribute("zablokowany").IsNull())
            {
              // LockedAttribute.GetValue(true) gives the text stored for a locked act.
              parentElement.Add(new XAttribute("zablokowany", LockedAttribute.GetValue(true)));
              // Saved only when the attribute was added. Otherwise the copy stays exactly as
              // chosen.
              parentElement.Save(xmlFilePath);
            }

            WaitForm.Show("Tworzenie archiwum ZIP");
            // The zip and later the zipx are named from the temp XML's short name, so the three
            // temp files share one base name.
            string zipFilePath = Path.Combine(this.ConfigFileController.TempDirectory, xmlFilePath.FileGetShortName() + ".zip");
            zipFilePath.FileDelete();
            // A new archive is created at the path just cleared, and the two entries are appended
            // to it afterwards.
            Ionic.Zip.ArchiveHelper.CreateArchive(zipFilePath, true, null);
            // The archive always holds akt.xml and akt.pdf; akt.pdf gets a one-space body so the
            // entry exists.
            Ionic.Zip.ArchiveHelper.AppendFile(zipFilePath, "akt.xml", xmlFilePath, null, true, null);
            // ToByteArray turns the one-space string into the entry's body.
            Ionic.Zip.ArchiveHelper.AppendFile(zipFilePath, "akt.pdf", " ".ToByteArray(), null, true, null);

            WaitForm.Show("Tworzenie pliku ZIPX");
            string zipxFilePath = Path.Combine(this.ConfigFileController.TempDirectory, xmlFilePath.FileGetShortName() + ".zipx");
            zipxFilePath.FileDelete();
            // A new InternalFileCreator is built around the ZIPX configuration controller for each
            // conversion.
            string result = ZipxFileController.ConvertToZipx(zipFilePath, zipxFilePath, new InternalFileCreator(ZipxConfigurationController), null);
            // A null result ends the import without creating a Word document.
            if (result.IsNotNull())
            {
              WaitForm.Show("Konwersja do Legislator Magic");
              string newFilePath;
              // Converts the temp ZIPX, not the user's XML, so the Word document reflects the
              // locked copy.
              string wordResult = this.WordController.ConvertZipxToWordDocument(zipxFilePath, out newFilePath, null);
              if (wordResult.FileExists())
              {
                this.MainForm().WindowState = FormWindowState.Minimized;
              }
            }
          }
          finally
          {
            WaitForm.Hide();
          }
        }
      }
    }
    
    #region navigation

    private void btnMagicSettings_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      // The settings dialog is modal, and the template list is not reloaded after it closes.
      using (MagicSettings settings = new MagicSettings(this.ParentForm as MagicMainForm))
      {
        settings.ShowDialog();
      }
    }

    private void btnFavourites_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      // Clears the category and type filters. Whether only favourites are shown follows from the
      // link that is now selected.
      this.currentType = String.Empty;
      this.currentCategory = String.Empty;
      this.Search();
    }

    private void btnAllTemplates_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      // Like Favourites, this clears both filters. Search then sets FavouriteOnly from the
      // selected link index, which is not 0 for this link.
      this.currentType = String.Empty;
      this.currentCategory = String.Empty;
      this.Search();
    }
    #endregion

    #region help
    /// <summary>
    /// Hides every content panel and then shows the one named by the clicked item's tag. Each help
    /// panel is built once on first use and reused after that.
    /// </summary>
    private void help_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
    {
      try
      {
        // Every panel that exists and is visible is hidden first. If the tag is neither value, all
        // three stay hidden.
        if (this.booksPanel.IsNotNull() && this.booksPanel.Visible)
        {
          this.booksPanel.Visible = false;
        }

        if (this.moviesPanel.IsNotNull() && this.moviesPanel.Visible)
        {
          this.moviesPanel.Visible = false;
        }

        if (this.ViewController.IsNotNull() && this.ViewController.Visible)
        {
          this.ViewController.Visible = false;
        }

        // The tags come from the designer. A null tag would throw here, and the empty catch below
        // would absorb it.
        if (e.Link.Item.Tag.ToString() == "movies")
        {
          if (this.moviesPanel.IsNull())
          {
            // Created hidden and shown only after its buttons are added, so an empty panel never
            // appears.
            this.moviesPanel = new Movies() { Dock = DockStyle.Fill, Visible = false };
            // Added to panelControl next to ViewController, so it fills the same content area.
            this.panelControl.Controls.Add(this.moviesPanel);
            this.moviesPanel.AddButton(Properties.Resources.Movies32, 
                                       "Automatyczne formatowanie dokumentu",
                                       "Opis sposobu konwersji do XML z automatycznym formatowaniem aktów już istniejących – zarówno pliki RTF, DOC, DOCX jak i PDF.", 
                                       "http://youtu.be/I2biurgcsfA");

            this.moviesPanel.AddButton(Properties.Resources.Movies32, 
                                       "Inteligentne wykrywanie i usuwanie niezgodności z ZTP", 
                                       "Opis poprawiania błędów zasad techniki prawodawczej z poziomu struktury dokumentu, oraz z poziomu analizy całego aktu.", 
                                       "http://youtu.be/IS-mKygiOQY");

            this.moviesPanel.AddButton(Properties.Resources.Movies32, 
                                       "Inteligentne tworzenie aktów w Legislator Magic", 
                                       "Opis automatycznego podpowiadania kolejnych jednostek zgodnie z ZTP, tworzenie treści aktu prawnego.", 
                                       "http://youtu.be/JnNmMvRqDCQ");


            this.moviesPanel.AddButton(Properties.Resources.Movies32, 
                                       "Podstawowe funkcjonalności Legislator Magic", 
                                       "Krótki przewodnik po kluczowych funkcjonalnościach aplikacji.", 
                                       "http://youtu.be/kuLXo7OzzT4");
          }

          // Shown on every click, whether the panel was just built or reused.
          this.moviesPanel.Visible = true;
        }
        else if (e.Link.Item.Tag.ToString() == "books")
        {
          if (this.booksPanel.IsNull())
          {
            // Built hidden like the movies panel and filled before it is shown.
            this.booksPanel = new Books() { Dock = DockStyle.Fill, Visible = false };
            this.panelControl.Controls.Add(this.booksPanel);
            this.booksPanel.AddButton(Properties.Resources.PDF32, 
                                      "Rozporządzenie ZTP", 
                                      "Rozporządzenie Prezesa Rady Ministrów w sprawie \"Zasad techniki prawodawczej\".",
                                      "http://files.vendor.example/download/doc/magic/Rozporzadzenie_ZTP.pdf");

            this.booksPanel.AddButton(Properties.Resources.PDF32, 
                                      "Podręcznik użytkownika", 
                                      "Dokument zawiera opis tworzenia aktów przy użyciu aplikacji Legislator Magic", 
                                      "http://files.vendor.example/download/doc/magic/Podrecznik_uzytkownika.pdf");

            this.booksPanel.AddButton(Properties.Resources.PDF32, 
                                      "Szybki start", 
                                      "Dokument zawiera przyjazny opis podstawowych zasad działania aplikacji Legislator Magic", 
                                      "http://files.vendor.example/download/doc/magic/szybki_start.pdf"); 
          }

          // Shown on every click, whether the panel was just built or reused.
          this.booksPanel.Visible = true;
        }
      }
      catch
      {
      }
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlTop;
    private DevExpress.XtraEditors.ButtonEdit txtSearch;
    private DevExpress.XtraEditors.CheckEdit cbMyOnly;
    private DevExpress.XtraBars.Ribbon.GalleryControl ViewButtons;
    private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
    private DevExpress.XtraBars.Ribbon.GalleryControl buttonsGallery;
    private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient2;
    private DevExpress.XtraEditors.PanelControl panelControl;
    private DevExpress.XtraNavBar.NavBarControl navBarControl;
    private DevExpress.XtraNavBar.NavBarGroup grSettings;
    private DevExpress.XtraNavBar.NavBarItem btnMagicSettings;
    private DevExpress.XtraNavBar.NavBarGroup grTemplates;
    private DevExpress.XtraNavBar.NavBarItem btnFavourites;
    private DevExpress.XtraNavBar.NavBarItem btnAllTemplates;
    private DevExpress.XtraNavBar.NavBarGroup grHelp;
    private DevExpress.XtraNavBar.NavBarItem movies;
    private DevExpress.XtraNavBar.NavBarItem books;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Controls are added with panelControl first. WinForms docks the last-added control first, so
    /// pnlTop takes the top and navBarControl the left before panelControl fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem6 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem7 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem8 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem9 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem10 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MagicControl));
      DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
      DevExpress.XtraBars.Ribbon.GalleryItem galleryItem11 = new DevExpress.XtraBars.Ribbon.GalleryItem();
      DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.txtSearch = new DevExpress.XtraEditors.ButtonEdit();
      this.buttonsGallery = new DevExpress.XtraBars.Ribbon.GalleryControl();
      this.galleryControlClient2 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
      this.cbMyOnly = new DevExpress.XtraEditors.CheckEdit();
      this.ViewButtons = new DevExpress.XtraBars.Ribbon.GalleryControl();
      this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
      this.panelControl = new DevExpress.XtraEditors.PanelControl();
      this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
      this.grTemplates = new DevExpress.XtraNavBar.NavBarGroup();
      this.btnFavourites = new DevExpress.XtraNavBar.NavBarItem();
      this.btnAllTemplates = new DevExpress.XtraNavBar.NavBarItem();
      this.grHelp = new DevExpress.XtraNavBar.NavBarGroup();
      this.movies = new DevExpress.XtraNavBar.NavBarItem();
      this.books = new DevExpress.XtraNavBar.NavBarItem();
      this.grSettings = new DevExpress.XtraNavBar.NavBarGroup();
      this.btnMagicSettings = new DevExpress.XtraNavBar.NavBarItem();
      this.pnlTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonsGallery)).BeginInit();
      this.buttonsGallery.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbMyOnly.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ViewButtons)).BeginInit();
      this.ViewButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
      this.SuspendLayout();
      // pnlTop
      this.pnlTop.BackColor = System.Drawing.Color.White;
      this.pnlTop.Controls.Add(this.txtSearch);
      this.pnlTop.Controls.Add(this.buttonsGallery);
      this.pnlTop.Controls.Add(this.cbMyOnly);
      this.pnlTop.Controls.Add(this.ViewButtons);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.ForeColor = System.Drawing.Color.Black;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(1410, 87);
      this.pnlTop.TabIndex = 0;
      // txtSearch
      this.txtSearch.Location = new System.Drawing.Point(581, 30);
      this.txtSearch.Name = "txtSearch";
      this.txtSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.txtSearch.Properties.Appearance.Options.UseFont = true;
      this.txtSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::VELVENEX.Editor.Word.Properties.Resources.Search16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::VELVENEX.Editor.Word.Properties.Resources.Erase16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
      this.txtSearch.Properties.NullValuePrompt = "Wyszukaj szablony";
      this.txtSearch.Properties.NullValuePromptShowForEmptyValue = true;
      this.txtSearch.Size = new System.Drawing.Size(387, 26);
      this.txtSearch.TabIndex = 0;
      this.txtSearch.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSearch_ButtonPressed);
      this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
      // buttonsGallery
      this.buttonsGallery.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.buttonsGallery.Controls.Add(this.galleryControlClient2);
      this.buttonsGallery.Cursor = System.Windows.Forms.Cursors.Default;
      this.buttonsGallery.DesignGalleryGroupIndex = 0;
      this.buttonsGallery.DesignGalleryItemIndex = 0;
      this.buttonsGallery.Dock = System.Windows.Forms.DockStyle.Left;
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Disabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Disabled.Options.UseFont = true;
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseFont = true;
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.buttonsGallery.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseFont = true;
      this.buttonsGallery.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
      this.buttonsGallery.Gallery.BackColor = System.Drawing.Color.Transparent;
      galleryItemGroup1.Caption = "Group1";
      galleryItem1.Caption = "Pusty dokument";
      galleryItem1.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportMagic32;
      toolTipTitleItem1.Text = "Utwórz nowy pusty dokument";
      toolTipItem1.Appearance.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportMagic32;
      toolTipItem1.Appearance.Options.UseImage = true;
      toolTipItem1.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportMagic32;
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "Tworzy nowy pusty dokument Legislator Magic. Dokument nie zawiera żadnego nagłówka" +
          ". Ta forma tworzenia dokumentu nie jest zalecana.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      galleryItem1.SuperTip = superToolTip1;
      galleryItem1.Tag = "4";
      galleryItem1.Value = "4";
      galleryItem2.Caption = "Utwórz szablon";
      galleryItem2.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWord32;
      toolTipTitleItem2.Text = "Utwórz szablon Magic";
      toolTipItem2.Appearance.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWord32;
      toolTipItem2.Appearance.Options.UseImage = true;
      toolTipItem2.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWord32;
      toolTipItem2.LeftIndent = 6;
      toolTipItem2.Text = "Tworzy nowy szablon dokumentu Legislator Magic. Szablon pozwala na tworzenie nowyc" +
          "h dokumentów w określonym przez twórcę szablonu układzie.";
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      galleryItem2.SuperTip = superToolTip2;
      galleryItem2.Tag = "5";
      galleryItem2.Value = "5";
      galleryItem3.Caption = "Importuj ZIPX";
      galleryItem3.Image = global::VELVENEX.Editor.Word.Properties.Resources.ImportZipxToMagic32;
      toolTipTitleItem3.Text = "Importuj ZIPX jako Magic";
      toolTipItem3.Appearance.Image = global::VELVENEX.Editor.Word.Properties.Resources.ImportZipxToMagic32;
      toolTipItem3.Appearance.Options.UseImage = true;
      toolTipItem3.Image = global::VELVENEX.Editor.Word.Properties.Resources.ImportZipxToMagic32;
      toolTipItem3.LeftIndent = 6;
      toolTipItem3.Text = "Importuje standardowy dokument programu Legislator jako nowy dokument Legislator " +
          "Magic.";
      superToolTip3.Items.Add(toolTipTitleItem3);
      superToolTip3.Items.Add(toolTipItem3);
      galleryItem3.SuperTip = superToolTip3;
      galleryItem3.Tag = "3";
      galleryItem3.Value = "3";
      galleryItem4.Caption = "Importuj MS Word";
      galleryItem4.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWordDoc32;
      toolTipTitleItem4.Text = "Importuj dokument Word";
      toolTipItem4.Appearance.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWordDoc32;
      toolTipItem4.Appearance.Options.UseImage = true;
      toolTipItem4.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportWordDoc32;
      toolTipItem4.LeftIndent = 6;
      toolTipItem4.Text = "Importuje standardowy dokument Word (97-2003 oraz 2007-2013) jako nowy dokument L" +
          "egislator Magic";
      superToolTip4.Items.Add(toolTipTitleItem4);
      superToolTip4.Items.Add(toolTipItem4);
      galleryItem4.SuperTip = superToolTip4;
      galleryItem4.Tag = "1";
      galleryItem4.Value = "1";
      galleryItem5.Caption = "Importuj ODT";
      galleryItem5.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportOdt32;
      toolTipTitleItem5.Text = "Importuj dokument ODT";
      toolTipItem5.Appearance.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportOdt32;
      toolTipItem5.Appearance.Options.UseImage = true;
      toolTipItem5.Image = global::VELVENEX.Editor.Word.Properties.Resources.ExportOdt32;
      toolTipItem5.LeftIndent = 6;
      toolTipItem5.Text = "Importuje dokument Apache OpenOffice lub Libre Office jako nowy dokument Legislato" +
          "r Magic";
      superToolTip5.Items.Add(toolTipTitleItem5);
      superToolTip5.Items.Add(toolTipItem5);
      galleryItem5.SuperTip = superToolTip5;
      galleryItem5.Tag = "2";
      galleryItem5.Value = "2";
      galleryItem6.Caption = "Importuj OKW";
      galleryItem6.Image = global::VELVENEX.Editor.Word.Properties.Resources.ImportOKW32;
      toolTipTitleItem6.Text = "Importuj Obwieszczenie KW";
      toolTipItem6.Appearance.Image = global::VELVENEX.Editor.Word.Properties.Resources.ImportOKW32;
      toolTipItem6.Appearance.Options.UseImage = true;
      toolTipItem6.Image = global::VELVENEX.Editor.Word.Properties.Resources.ImportOKW32;
      toolTipItem6.LeftIndent = 6;
      toolTipItem6.Text = "Importuje plik XML zgodny ze schematem EDAP zawierający np. Obwieszczenie KW.";
      superToolTip6.Items.Add(toolTipTitleItem6);
      superToolTip6.Items.Add(toolTipItem6);
      galleryItem6.SuperTip = superToolTip6;
      galleryItem6.Tag = "6";
      galleryItem6.Value = "6";
      galleryItem7.Caption = "Wieloletn. prognoza";
      galleryItem7.Image = global::VELVENEX.Editor.Word.Properties.Resources.dokument_bestia1;
      toolTipTitleItem7.Text = "Wieloletnia prognoza finansowa";
      toolTipItem7.LeftIndent = 6;
      toolTipItem7.Text = "Utwórz za pomocą dodatku \"Finanse Publiczne\"";
      superToolTip7.Items.Add(toolTipTitleItem7);
      superToolTip7.Items.Add(toolTipItem7);
      galleryItem7.SuperTip = superToolTip7;
      galleryItem7.Tag = "7";
      galleryItem7.Value = "7";
      galleryItem8.Caption = "Uchwała budżet.";
      galleryItem8.Image = global::VELVENEX.Editor.Word.Properties.Resources.dokument_bestia2;
      toolTipTitleItem8.Text = "Uchwała budżetowa";
      toolTipItem8.LeftIndent = 6;
      toolTipItem8.Text = "Utwórz za pomocą dodatku \"Finanse Publiczne\"";
      superToolTip8.Items.Add(toolTipTitleItem8);
      superToolTip8.Items.Add(toolTipItem8);
      galleryItem8.SuperTip = superToolTip8;
      galleryItem8.Tag = "8";
      galleryItem8.Value = "8";
      galleryItem9.Caption = "Sprawozdanie";
      galleryItem9.Image = global::VELVENEX.Editor.Word.Properties.Resources.dokument_bestia3;
      toolTipTitleItem9.Text = "Sprawozdanie z wykonania budżetu";
      toolTipItem9.LeftIndent = 6;
      toolTipItem9.Text = "Utwórz za pomocą dodatku \"Finanse Publiczne\"";
      superToolTip9.Items.Add(toolTipTitleItem9);
      superToolTip9.Items.Add(toolTipItem9);
      galleryItem9.SuperTip = superToolTip9;
      galleryItem9.Tag = "9";
      galleryItem9.Value = "9";
      galleryItemGroup1.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem1,
            galleryItem2,
            galleryItem3,
            galleryItem4,
            galleryItem5,
            galleryItem6,
            galleryItem7,
            galleryItem8,
            galleryItem9});
      this.buttonsGallery.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
      this.buttonsGallery.Gallery.ImageSize = new System.Drawing.Size(32, 32);
      this.buttonsGallery.Gallery.ItemAutoSizeMode = DevExpress.XtraBars.Ribbon.Gallery.GalleryItemAutoSizeMode.Vertical;
      this.buttonsGallery.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.Squeeze;
      this.buttonsGallery.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Top;
      this.buttonsGallery.Gallery.ItemSize = new System.Drawing.Size(95, 100);
      this.buttonsGallery.Gallery.RowCount = 1;
      this.buttonsGallery.Gallery.ShowGroupCaption = false;
      this.buttonsGallery.Gallery.ShowItemText = true;
      this.buttonsGallery.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
      this.buttonsGallery.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.buttonsGallery_Gallery_ItemClick);
      this.buttonsGallery.Location = new System.Drawing.Point(0, 0);
      this.buttonsGallery.Name = "buttonsGallery";
      this.buttonsGallery.Size = new System.Drawing.Size(573, 87);
      this.buttonsGallery.TabIndex = 8;
      // galleryControlClient2
      this.galleryControlClient2.GalleryControl = this.buttonsGallery;
      this.galleryControlClient2.Location = new System.Drawing.Point(1, 1);
      this.galleryControlClient2.Size = new System.Drawing.Size(571, 85);
      // cbMyOnly
      this.cbMyOnly.Location = new System.Drawing.Point(581, 62);
      this.cbMyOnly.Name = "cbMyOnly";
      this.cbMyOnly.Properties.Caption = "pokazuj tylko moje";
      this.cbMyOnly.Size = new System.Drawing.Size(122, 19);
      toolTipTitleItem10.Text = "Pokazuj tylko moje";
      toolTipItem10.LeftIndent = 6;
      toolTipItem10.Text = "Wyświetla tylko szablony utworzone na tym komputerze.";
      superToolTip10.Items.Add(toolTipTitleItem10);
      superToolTip10.Items.Add(toolTipItem10);
      this.cbMyOnly.SuperTip = superToolTip10;
      this.cbMyOnly.TabIndex = 6;
      this.cbMyOnly.TabStop = false;
      this.cbMyOnly.Visible = false;
      this.cbMyOnly.CheckedChanged += new System.EventHandler(this.cbMyOnly_CheckedChanged);
      // ViewButtons
      this.ViewButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ViewButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.ViewButtons.Controls.Add(this.galleryControlClient1);
      this.ViewButtons.Cursor = System.Windows.Forms.Cursors.Default;
      this.ViewButtons.DesignGalleryGroupIndex = 0;
      this.ViewButtons.DesignGalleryItemIndex = 0;
      this.ViewButtons.Gallery.BackColor = System.Drawing.Color.Transparent;
      this.ViewButtons.Gallery.ColumnCount = 2;
      galleryItemGroup2.Caption = "Group2";
      galleryItem10.Caption = "Widok miniatur";
      galleryItem10.Checked = true;
      galleryItem10.Image = ((System.Drawing.Image)(resources.GetObject("galleryItem10.Image")));
      toolTipTitleItem11.Text = "Widok miniatur";
      toolTipItem11.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
      toolTipItem11.Appearance.Options.UseImage = true;
      toolTipItem11.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem11.Image")));
      toolTipItem11.LeftIndent = 6;
      toolTipItem11.Text = "Wyświetla listę szablonów Legislator Magic w postaci zestawu miniatur zawierających" +
          " podgląd dokumentu.";
      superToolTip11.Items.Add(toolTipTitleItem11);
      superToolTip11.Items.Add(toolTipItem11);
      galleryItem10.SuperTip = superToolTip11;
      galleryItem10.Tag = "0";
      galleryItem10.Value = "0";
      galleryItem11.Caption = "Widok listy";
      galleryItem11.Image = ((System.Drawing.Image)(resources.GetObject("galleryItem11.Image")));
      toolTipTitleItem12.Text = "Widok listy";
      toolTipItem12.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
      toolTipItem12.Appearance.Options.UseImage = true;
      toolTipItem12.Image = ((System.Drawing.Image)(resources.GetObject("toolTipItem12.Image")));
      toolTipItem12.LeftIndent = 6;
      toolTipItem12.Text = "Wyświetla listę szablonów Legislator Magic w postaci siatki danych pozwalającej n" +
          "a grupowanie i sortowanie.";
      superToolTip12.Items.Add(toolTipTitleItem12);
      superToolTip12.Items.Add(toolTipItem12);
      galleryItem11.SuperTip = superToolTip12;
      galleryItem11.Tag = "1";
      galleryItem11.Value = "1";
      galleryItemGroup2.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItem10,
            galleryItem11});
      this.ViewButtons.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
      this.ViewButtons.Gallery.ImageSize = new System.Drawing.Size(32, 32);
      this.ViewButtons.Gallery.ItemAutoSizeMode = DevExpress.XtraBars.Ribbon.Gallery.GalleryItemAutoSizeMode.None;
      this.ViewButtons.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleRadio;
      this.ViewButtons.Gallery.ItemSize = new System.Drawing.Size(60, 60);
      this.ViewButtons.Gallery.RowCount = 1;
      this.ViewButtons.Gallery.ShowGroupCaption = false;
      this.ViewButtons.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
      this.ViewButtons.Gallery.ItemCheckedChanged += new DevExpress.XtraBars.Ribbon.GalleryItemEventHandler(this.galleryControlGallery1_ItemCheckedChanged);
      this.ViewButtons.Location = new System.Drawing.Point(1279, 18);
      this.ViewButtons.Name = "ViewButtons";
      this.ViewButtons.Size = new System.Drawing.Size(126, 63);
      this.ViewButtons.TabIndex = 7;
      // galleryControlClient1
      this.galleryControlClient1.GalleryControl = this.ViewButtons;
      this.galleryControlClient1.Location = new System.Drawing.Point(1, 1);
      this.galleryControlClient1.Size = new System.Drawing.Size(124, 61);
      // panelControl
      this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl.Location = new System.Drawing.Point(200, 87);
      this.panelControl.Name = "panelControl";
      this.panelControl.Size = new System.Drawing.Size(1210, 509);
      this.panelControl.TabIndex = 7;
      // navBarControl
      this.navBarControl.ActiveGroup = this.grTemplates;
      this.navBarControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.navBarControl.Dock = System.Windows.Forms.DockStyle.Left;
      this.navBarControl.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
      this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.grTemplates,
            this.grHelp,
            this.grSettings});
      this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.btnMagicSettings,
            this.btnFavourites,
            this.btnAllTemplates,
            this.movies,
            this.books});
      this.navBarControl.LinkSelectionMode = DevExpress.XtraNavBar.LinkSelectionModeType.OneInGroup;
      this.navBarControl.Location = new System.Drawing.Point(0, 87);
      this.navBarControl.Name = "navBarControl";
      this.navBarControl.OptionsNavPane.ExpandedWidth = 200;
      this.navBarControl.OptionsNavPane.ShowExpandButton = false;
      this.navBarControl.OptionsNavPane.ShowOverflowButton = false;
      this.navBarControl.OptionsNavPane.ShowOverflowPanel = false;
      this.navBarControl.OptionsNavPane.ShowSplitter = false;
      this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
      this.navBarControl.Size = new System.Drawing.Size(200, 509);
      this.navBarControl.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.SmallScroll;
      this.navBarControl.TabIndex = 8;
      // grTemplates
      this.grTemplates.Caption = "Szablony";
      this.grTemplates.Expanded = true;
      this.grTemplates.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.btnFavourites),
            new DevExpress.XtraNavBar.NavBarItemLink(this.btnAllTemplates)});
      this.grTemplates.Name = "grTemplates";
      // btnFavourites
      this.btnFavourites.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnFavourites.Appearance.Options.UseFont = true;
      this.btnFavourites.AppearanceHotTracked.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnFavourites.AppearanceHotTracked.Options.UseFont = true;
      this.btnFavourites.AppearancePressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnFavourites.AppearancePressed.Options.UseFont = true;
      this.btnFavourites.Caption = "Ulubione";
      this.btnFavourites.Name = "btnFavourites";
      this.btnFavourites.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnFavourites_LinkClicked);
      // btnAllTemplates
      this.btnAllTemplates.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnAllTemplates.Appearance.Options.UseFont = true;
      this.btnAllTemplates.AppearanceHotTracked.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnAllTemplates.AppearanceHotTracked.Options.UseFont = true;
      this.btnAllTemplates.AppearancePressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnAllTemplates.AppearancePressed.Options.UseFont = true;
      this.btnAllTemplates.Caption = "Wszystkie";
      this.btnAllTemplates.Name = "btnAllTemplates";
      this.btnAllTemplates.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnAllTemplates_LinkClicked);
      // grHelp
      this.grHelp.Caption = "Pomoc";
      this.grHelp.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.movies),
            new DevExpress.XtraNavBar.NavBarItemLink(this.books)});
      this.grHelp.Name = "grHelp";
      this.grHelp.SelectedLinkIndex = 2;
      // movies
      this.movies.Caption = "Filmy instruktażowe";
      this.movies.Hint = "Krótki przewodnik po kluczowych funkcjonalnościach aplikacji";
      this.movies.Name = "movies";
      this.movies.SmallImage = global::VELVENEX.Editor.Word.Properties.Resources.Movie16;
      this.movies.Tag = "movies";
      this.movies.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.help_LinkClicked);
      // books
      this.books.Caption = "Podręczniki";
      this.books.Hint = "Zestaw podstawowych informacji potrzebnych do rozpoczęcia pracy z programem Legisla" +
          "tor Magic.";
      this.books.Name = "books";
      this.books.SmallImage = global::VELVENEX.Editor.Word.Properties.Resources.Help16;
      this.books.Tag = "books";
      this.books.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.help_LinkClicked);
      // grSettings
      this.grSettings.Caption = "Ustawienia";
      this.grSettings.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.btnMagicSettings)});
      this.grSettings.Name = "grSettings";
      // btnMagicSettings
      this.btnMagicSettings.Caption = "Aktualizuj listę szablonów";
      this.btnMagicSettings.Name = "btnMagicSettings";
      this.btnMagicSettings.SmallImage = global::VELVENEX.Editor.Word.Properties.Resources.ApplicationOptions;
      this.btnMagicSettings.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnMagicSettings_LinkClicked);
      // MagicControl
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelControl);
      this.Controls.Add(this.navBarControl);
      this.Controls.Add(this.pnlTop);
      this.Name = "MagicControl";
      this.Size = new System.Drawing.Size(1410, 596);
      this.Load += new System.EventHandler(this.MagicControl_Load);
      this.pnlTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonsGallery)).EndInit();
      this.buttonsGallery.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cbMyOnly.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ViewButtons)).EndInit();
      this.ViewButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
  #endregion
}
