using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LegislatorWord.Common.Configuration;

namespace VELVENEX.Editor.Word.Controls
{
  /// <summary>
  /// The list view of the templates: a grid of their name, type, category, description and author; a double
  /// click opens the template.
  /// </summary>
  internal class MagicGridViewControl : DevExpress.XtraEditors.XtraUserControl
  {
    private readonly GridControl grid = new GridControl { Dock = System.Windows.Forms.DockStyle.Fill };
    private readonly GridView view = new GridView();
    private List<LegislatorTemplateInfo> templates = new List<LegislatorTemplateInfo>();

    public MagicGridViewControl()
    {
      string[,] columns = { { "Name", "Nazwa" }, { "Type", "Typ dokumentu" }, { "Category", "Kategoria" }, { "ShortDescription", "Opis" }, { "Author", "Autor" } };
      for (int i = 0; i < columns.GetLength(0); i++)
      {
        view.Columns.Add(new GridColumn { FieldName = columns[i, 0], Caption = columns[i, 1], Visible = true, VisibleIndex = i });
      }
      grid.MainView = view;
      view.DoubleClick += (sender, e) =>
      {
        var template = view.GetFocusedRow() as LegislatorTemplateInfo;
        if (template.IsNotNull() && TemplateClick.IsNotNull())
        {
          TemplateClick(this, new LegislatorTemplateInfoClickEventArgs(template));
        }
      };
      Controls.Add(grid);
    }

    public event LegislatorTemplateInfoClickHandler TemplateClick;

    public void LoadTemplates(List<LegislatorTemplateInfo> templates)
    {
      this.templates = templates ?? new List<LegislatorTemplateInfo>();
      grid.DataSource = this.templates;
    }

    /// <summary>
    /// Shows the loaded templates that have one of the search's words in their name, description, short
    /// description or type; all of them for an empty search.
    /// </summary>
    public void Filter(string searchText)
    {
      string[] words = (searchText ?? string.Empty).Split(' ');
      grid.DataSource = searchText.IsNullOrEmpty() ? templates : templates.Where(x => x.Name.ContainsInTable(false, words)
        || x.Description.ContainsInTable(false, words) || x.ShortDescription.ContainsInTable(false, words) || x.Type.ContainsInTable(false, words)).ToList();
    }
  }
}
