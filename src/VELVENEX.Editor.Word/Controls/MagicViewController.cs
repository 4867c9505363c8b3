using System.Windows.Forms;

namespace VELVENEX.Editor.Word.Controls
{
  /// <summary>
  /// The template list of the start panel: the thumbnails view or the list view (ViewType), the one shown taking
  /// the filter state and the search, and passing its template clicks on.
  /// </summary>
  internal class MagicViewController : DevExpress.XtraEditors.PanelControl, IMagicViewController
  {
    private readonly MagicViewControllerBase[] views = { new MagicThumbnailsViewController(), new MagicGridViewController() };

    public MagicViewController()
    {
      BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      foreach (var view in views)
      {
        view.Dock = DockStyle.Fill;
        view.TemplateClick += (sender, e) => TemplateClick?.Invoke(sender, e);
        Controls.Add(view);
      }
      ViewType = MagicViewType.Thumbnails;
    }

    public event LegislatorTemplateInfoClickHandler TemplateClick;

    /// <summary>
    /// Showing a view hides the other.
    /// </summary>
    public MagicViewType ViewType
    {
      get { return (MagicViewType)System.Array.IndexOf(views, ActiveView); }
      set
      {
        ActiveView = views[(int)value];
        foreach (var view in views)
        {
          view.Visible = view == ActiveView;
        }
      }
    }

    public MagicViewControllerBase ActiveView { get; private set; }

    public string SearchString { get; set; } = string.Empty;

    public bool FavouriteOnly { get; set; }

    public bool UserTemplatesOnly { get; set; }

    public string ByCategory { get; set; } = string.Empty;

    public string ByType { get; set; } = string.Empty;

    public void Search()
    {
      ActiveView.SearchString = SearchString;
      ActiveView.FavouriteOnly = FavouriteOnly;
      ActiveView.UserTemplatesOnly = UserTemplatesOnly;
      ActiveView.ByCategory = ByCategory;
      ActiveView.ByType = ByType;
      ActiveView.Search();
    }

    /// <summary>
    /// Both views load the list anew; the one shown searches it again.
    /// </summary>
    public void Reload()
    {
      foreach (var view in views)
      {
        view.ResetTemplates();
      }
      Search();
    }
  }
}
