using System;
using System.Linq;
using System.Windows.Forms;
using VELVENEX.Editor.Word.Controls;
using LegislatorWord.Common.Configuration;

namespace VELVENEX.Editor.Word.Controls
{
  /// <summary>
  /// Контроллер представления, выводящего список шаблонов в виде плиток
  /// </summary>
  internal class MagicGridViewController : MagicViewControllerBase
  {
    private MagicGridViewControl Control;

    /// <summary>
    /// Создает экземпляр класса
    /// </summary>
    public MagicGridViewController()
    {
      // Layout is suspended so that adding the docked control causes a single layout pass.
      SuspendLayout();
      Control = new MagicGridViewControl() { Dock = DockStyle.Fill };
      Control.TemplateClick += Control_TemplateClick;

      Controls.Add(Control);

      ResumeLayout();
    }

    /// <summary>
    /// Выполняет поиск шаблонов по введенной пользователем строке
    /// </summary>
    public override void Search()
    {
      //разобьем строку на слова
      string[] words = SearchString.Split(' ');

      // Flags, category and type are applied here and the search words are left to Filter. An
      // empty category or type means no restriction; otherwise the trimmed value is matched as a
      // case-insensitive substring.
      var templates = GetAllTemplates().Where(x => (!UserTemplatesOnly || !x.Predefined)
        && (!FavouriteOnly || x.Favourite)
        && (ByCategory.IsNotNullOrEmpty() ? x.Category.IsNotNullOrEmpty() && x.Category.ToLower().Contains(ByCategory.Trim().ToLower()) : true)
        && (ByType.IsNotNullOrEmpty() ? x.Type.ToLower().Contains(ByType.Trim().ToLower()) : true)).ToList();
      // The list must be loaded before Filter runs, because Filter only narrows what the control
      // already holds.
      Control.LoadTemplates(templates);
      Filter();
    }

    /// <summary>
    /// Выполняет фильтрацию шаблонов по введенной пользователем строке
    /// </summary>
    public override void Filter()
    {
      Control.Filter(SearchString);
    }

    private void Control_TemplateClick(object sender, LegislatorTemplateInfoClickEventArgs e)
    {
      DoTemplateClick(sender, e);
    }
  }
}
