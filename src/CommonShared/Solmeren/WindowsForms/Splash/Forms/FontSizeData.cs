using System;

namespace Solmeren.WindowsForms.Splash.Forms
{
  /// <summary>
  /// Данные о шрифте для поиска в кэше
  /// </summary>
  internal class FontSizeData : IComparable, ICloneable
  {
    /// <summary>
    /// Текст для вывода
    /// </summary>
    public string Text { get; set; }
    /// <summary>
    /// Наименование шрифта
    /// </summary>
    public string FontFamily { get; set; }
    /// <summary>
    /// Размер шрифта
    /// </summary>
    public float FontSize { get; set; }
    /// <summary>
    /// Ширина текста при отрисованном шрифте
    /// </summary>
    public int Width { get; set; }
    
    /// <summary>
    /// Сравнение объекта
    /// </summary>
    public int CompareTo(object obj)
    {
      // Never returns a negative value. It returns 0 only when all four fields match and 1
      // otherwise, so it tests equality rather than ordering.
      if (obj == null)
      {
        return 1;
      }

      FontSizeData font = (obj as FontSizeData);

      if (font.IsNotNull() &&
        font.FontFamily.CompareTo(FontFamily) == 0 &&
        font.FontSize.CompareTo(FontSize) == 0 &&
        font.Text.CompareTo(Text) == 0 &&
        font.Width.CompareTo(Width) == 0)
      {
        return 0;
      }

      return 1;
    }

    /// <summary>
    /// Копируем объект
    /// </summary>
    public FontSizeData CloneObject()
    {
      return Clone() as FontSizeData;
    }

    /// <summary>
    /// Копируем объект
    /// </summary>
    public object Clone()
    {
      // Copies all four fields; the strings are immutable, so the copy shares nothing that can
      // change.
      return new FontSizeData()
      {
        FontFamily = this.FontFamily,
        FontSize = this.FontSize,
        Width = this.Width,
        Text = this.Text
      };
    }
  }
}
