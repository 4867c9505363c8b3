/*
 * Wraps one value of T together with the Description and Category that CommonShared's
 * EnumExtensions reads for it. Each property falls back to an empty string on any exception, and
 * ToString returns Description.
 */
namespace System
{
  using CommonShared.Extensions;

  /// <summary>
  /// Wartość wyliczenia wraz z jej opisem i kategorią
  /// </summary>
  public class EnumInfo<T> where T : struct
  {
    public EnumInfo(T entity)
    {
      Value = entity;
    }

    public T Value { get; private set; }

    public string Description
    {
      get
      {
        try
        {
          return CommonShared.Extensions.EnumExtensions.GetDescription((object)Value as Enum);
        }
        catch
        {
          return string.Empty;
        }
      }
    }

    public string Category
    {
      get
      {
        try
        {
          return CommonShared.Extensions.EnumExtensions.GetCategory((object)Value as Enum);
        }
        catch
        {
          return string.Empty;
        }
      }
    }

    public override string ToString()
    {
      return Description;
    }
  }
}
