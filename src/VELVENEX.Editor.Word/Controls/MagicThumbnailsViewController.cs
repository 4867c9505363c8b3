using System.Collections.Generic;
using System.Windows.Forms;
using VELVENEX.Editor.Word.Controls;
using LegislatorWord.Common.Configuration;

namespace VELVENEX.Editor.Word.Controls
{
  /// <summary>
  /// Управляет эскизами шаблонов
  /// </summary>
  internal class MagicThumbnailsViewController : MagicViewControllerBase
  {
    /// <summary>
    /// Создает экземпляр класса
    /// </summary>
    public MagicThumbnailsViewController()
    {
      SuspendLayout();
      Control = new MagicThumbnailsViewControl() { Dock = DockStyle.Fill };
      Control.TemplateClick += Control_TemplateClick;
      Controls.Add(Control);
      ResumeLayout();
    }

    /// <summary>
    /// Хранит элемент управления, на котором содержатся эскизы шаблонов
    /// </summary>
    MagicThumbnailsViewControl Control;

    /// <summary>
    /// Выполняет поиск шаблонов по введенной пользователем строке
    /// </summary>
    public override void Search()
    {
      // Tiles are built once from all templates. Later searches only toggle visibility through
      // Filter.
      if (!Control.ThumnailsCreated)
      {
        //создаем эскизы
        List<LegislatorTemplateInfo> templates = GetAllTemplates();
        Control.AddThumbnails(templates);
      }
      
      // Filter runs on every search, including the first, so new tiles respect the current
      // criteria.
      Filter();
    }

    /// <summary>
    /// Выполняет фильтрацию шаблонов по введенной пользователем строке
    /// </summary>
    public override void Filter()
    {
      // All criteria are passed each time, so visibility always reflects the full current state,
      // not just the search string.
      Control.FindThumbnail(SearchString, UserTemplatesOnly, FavouriteOnly, ByCategory, ByType);
    }

    public override List<LegislatorTemplateInfo> ResetTemplates()
    {
      // Tiles are cleared after the base reset, so the next Search sees no tiles and rebuilds them
      // from the fresh template list.
      var result =  base.ResetTemplates();
      //удаляем эскизы
      Control.DeleteThumbnails();
      return result;
    }

    private void Control_TemplateClick(object sender, LegislatorTemplateInfoClickEventArgs e)
    {
      DoTemplateClick(sender, e);
    }
  }
}
