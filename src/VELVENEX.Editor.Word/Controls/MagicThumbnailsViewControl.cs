using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VELVENEX.Editor.Word;
using VELVENEX.Editor.Word.Controls;
using LegislatorWord.Common.Configuration;

namespace VELVENEX.Editor.Word.Controls
{
  internal partial class MagicThumbnailsViewControl : DevExpress.XtraEditors.XtraUserControl
  {
    public event LegislatorTemplateInfoClickHandler TemplateClick;

    /// <summary>
    /// Проверяет, были ли приготовлены эскизы в текущем представлении
    /// </summary>
    public bool ThumnailsCreated
    {
      get
      {
        // This is true once any tile exists, even if every tile is hidden by the filter.
        return flowLayoutPanel.Controls.Count > 0;
      }
    }

    /// <summary>
    /// Создает экземпляр класса
    /// </summary>
    public MagicThumbnailsViewControl()
    {
      InitializeComponent();
    }
    /// <summary>
    /// Создает экземпляр класса с последующим форматированием списка шаблонов
    /// </summary>
    /// <param name="templates">Список с шаблонами</param>
    public MagicThumbnailsViewControl(List<LegislatorTemplateInfo> templates)
    : this()
    {
      AddThumbnails(templates);
    }

    /// <summary>
    /// Формирует эскизы всех шаблонов и добавляет их в представление
    /// </summary>
    /// <param name="templates">Список с информацией о шаблонах</param>
    public void AddThumbnails(List<LegislatorTemplateInfo> templates)
    {
      // A null list leaves the current tiles untouched. Any other list replaces them all.
      if (templates.IsNotNull())
        try
        {
          // Layout is suspended so that the whole batch lays out once. The finally block resumes
          // it even if building a tile throws.
          flowLayoutPanel.SuspendLayout();
          flowLayoutPanel.Controls.Clear();
          foreach (var t in templates)
          {
            AddThumbnail(t);
          }
        }
        finally
        {
          flowLayoutPanel.ResumeLayout();
        }
    }

    /// <summary>
    /// Формирует и добавляет эскиз одного шаблона
    /// </summary>
    /// <param name="t">Информация о шаблоне</param>
    public void AddThumbnail(LegislatorTemplateInfo t)
    {
      MagicThumbnailsControl c = new MagicThumbnailsControl(t);
      c.TemplateClick += Thumbnail_TemplateClick;
      // Each tile is subscribed before it is added, so clicks are forwarded from the moment it is
      // visible.
      flowLayoutPanel.Controls.Add(c);
    }

    private void Thumbnail_TemplateClick(object sender, LegislatorTemplateInfoClickEventArgs e)
    {
      // The original tile is passed as sender, not this view.
      if (TemplateClick.IsNotNull())
        TemplateClick(sender, e);
    }


    /// <summary>
    /// Удаляет все эскизы
    /// </summary>
    public void DeleteThumbnails()
    {
      flowLayoutPanel.Controls.Clear();
    }

    /// <summary>
    /// Удаляет эскиз шаблона
    /// </summary>
    /// <param name="t">Информация о шаблоне</param>
    public void DeleteThumbnail(LegislatorTemplateInfo t)
    {
      Control toDelete = null;
      foreach (Control c in flowLayoutPanel.Controls)
      {
        // Only the first tile whose template compares equal with == is removed.
        if (c is MagicThumbnailsControl && (c as MagicThumbnailsControl).Template == t)
        {
          toDelete = c;
          break;
        }
      }
      // If no tile matches, nothing changes.
      if (toDelete != null) flowLayoutPanel.Controls.Remove(toDelete);
    }

    /// <summary>
    /// Выводит на экран те эскизы, которые удовлетворяют заданным условиям выборки
    /// </summary>
    /// <param name="searchText">Поисковая строка</param>
    /// <param name="userTemplate">Отображать ли только шаблоны, загруженные пользователем</param>
    /// <param name="favourite">Отображать ли только избранные шаблоны</param>
    /// <param name="category">Категория шаблонов</param>
    /// <param name="type">Тип шаблонов</param>
    public void FindThumbnail(string searchText, bool userTemplate, bool favourite, string category, string type)
    {
      // With an empty search string, only flags, category and type decide visibility, and every
      // tile is shown or hidden.
      if (searchText.IsNullOrEmpty())
      {
        try
        {
          flowLayoutPanel.SuspendLayout();
          flowLayoutPanel.Controls.Each<MagicThumbnailsControl>(x =>
          {
            if ((!userTemplate || !x.Template.Predefined) && (!favourite || x.Template.Favourite)
            && (category.IsNotNullOrEmpty() ? x.Template.Category.IsNotNullOrEmpty() && x.Template.Category.ToLower().Contains(category.Trim().ToLower()) : true)
            && (type.IsNotNullOrEmpty() ? x.Template.Type.ToLower().Contains(type.Trim().ToLower()) : true))
            {
              x.Visible = true;
            }
            else
            {
              x.Visible = false;
            }
          }
          );
        }
        finally
        {
          flowLayoutPanel.ResumeLayout();
        }
        return;
      }
      //разобьем строку на слова
      string[] words = searchText.Split(' ');

      // Tiles are hidden rather than removed, so clearing the search can show them again without
      // rebuilding.
      try
      {
        flowLayoutPanel.SuspendLayout();
        flowLayoutPanel.Controls.Each<MagicThumbnailsControl>(x =>
      {
        // A tile stays visible only if some search word occurs in its name, description, short
        // description or type, and it also passes the same flag, category and type rules as the
        // empty-search branch.
        if ((x.Template.Name.ContainsInTable(false, words)
        || x.Template.Description.ContainsInTable(false, words)
        || x.Template.ShortDescription.ContainsInTable(false, words)
        || x.Template.Type.ContainsInTable(false, words))
        && (!userTemplate || !x.Template.Predefined)
        && (!favourite || x.Template.Favourite)
        && (category.IsNotNullOrEmpty() ? x.Template.Category.IsNotNullOrEmpty() && x.Template.Category.ToLower().Contains(category.Trim().ToLower()) : true)
        && (type.IsNotNullOrEmpty() ? x.Template.Type.ToLower().Contains(type.Trim().ToLower()) : true))
        {
          x.Visible = true;
        }
        else
        {
          x.Visible = false;
        }
      }
      );
      }
      finally
      {
        flowLayoutPanel.ResumeLayout();
      }
    }
  }
}
