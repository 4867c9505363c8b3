namespace System
{
  using CommonShared.Extensions;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;

  /// <summary>
  /// Dodatkowe rozszerzenia typu Type
  /// </summary>
  public static class TypeExtensions2
  {
    /// <summary>
    /// Metoda sprawdza czy zadany obiekt implementuje interfejs
    /// </summary>
    public static bool Implements(this object o, params Type[] types)
    {
      foreach (Type t in types)
      {
        if (t.IsInterface)
        {
          // Interfaces are matched by simple Name only, so same-named interfaces from different
          // namespaces or generic arities also match.
          Type[] interfaces = o.GetType().GetInterfaces();
          if (interfaces.Where(x => x.Name == t.Name).Count() > 0)
            return true;
        }
        else
        {
          // Non-interface types match only the exact runtime type name; base classes never match.
          if(o.GetType().Name == t.Name)
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Metoda zwraca listę opisów enumeratora
    /// </summary>
    /// <param name="type">Konkretny enumerator</param>
    public static IList<string> GetDescriptions(this Type type)
    {
      IList<string> result = new List<string>();

      // Get an Array of all the values declared in the Enum.
      Array enumValueArray = Enum.GetValues(type);

      // Order follows Enum.GetValues, which sorts by underlying value, not by declaration order.
      foreach (Enum enumValue in enumValueArray)
      {
        result.Add(enumValue.GetDescription());
      }
      return result;
    }

    /// <summary>
    /// Metoda wyciąga atrybut "Description"
    /// </summary>
    public static string GetDescription(this PropertyInfo pi)
    {
      try
      {
        // A missing attribute makes the indexing throw, which is turned into an empty string.
        var myAttribute = (DescriptionAttribute)pi.GetCustomAttributes(typeof(DescriptionAttribute), true)[0];
        return myAttribute.Description;
      }
      catch
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Metoda wyciąga atrybut "Description"
    /// </summary>
    public static string GetDescription(this Type value)
    {
      DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetCustomAttributes(typeof(DescriptionAttribute), false);
      // Without the attribute, the full type name is returned instead.
      return attributes.Length > 0 ? attributes[0].Description : value.ToString();
    }

    /// <summary>
    /// Metoda wyciąga atrybut "Category"
    /// </summary>
    public static string GetCategory(this Type value)
    {
      CategoryAttribute[] attributes = (CategoryAttribute[])value.GetCustomAttributes(typeof(CategoryAttribute), false);
      return attributes.Length > 0 ? attributes[0].Category : value.ToString();
    }

    /// <summary>
    /// Metoda zwracająca słownik wartości/opisów danego przyliczenia.
    /// </summary>
    public static IDictionary<string, string> GetEnumDictionary(this Type type, bool withReplace)
    {
      IDictionary<string, string> dictionary = new Dictionary<string, string>();

      // Get an Array of all the values declared in the Enum.
      Array enumValueArray = Enum.GetValues(type);

      foreach (Enum enumValue in enumValueArray)
      {
        // Keys with '_' become '-', so two members differing only in those characters throw a
        // duplicate-key error from Add.
        if (withReplace)
          dictionary.Add(enumValue.ToString().Replace("_", "-"), enumValue.GetDescription());
        else
          dictionary.Add(enumValue.ToString(), enumValue.GetDescription());
      }
      return dictionary;
    }

    /// <summary>
    /// Metoda zwracającą listę opisów danego przyliczenia
    /// </summary>
    public static string[] GetEnumDescriptionList(this Type type)
    {
      List<string> ret = new List<string>();

      // Get an Array of all the values declared in the Enum.
      Array enumValueArray = Enum.GetValues(type);
      foreach (Enum enumValue in enumValueArray)
      {
        ret.Add(enumValue.GetDescription());
      }

      return ret.ToArray();
    }

    public static IEnumerable<T> GetEnumList<T>() where T : struct
    {
      List<T> ret = new List<T>();

      // Get an Array of all the values declared in the Enum.
      Array enumValueArray = Enum.GetValues(typeof(T));
      foreach (object enumValue in enumValueArray)
      {
        ret.Add((T)enumValue);
      }

      return ret;
    }

    public static IEnumerable<EnumInfo<T>> GetEnumDictionaryList<T>() where T : struct
    {
      List<EnumInfo<T>> ret = new List<EnumInfo<T>>();

      // Get an Array of all the values declared in the Enum.
      Array enumValueArray = Enum.GetValues(typeof(T));
      foreach (object enumValue in enumValueArray)
      {
        ret.Add(new EnumInfo<T>((T)enumValue));
      }

      return ret;
    }

    public static bool IsInEnumDictionary(this Type type, string value, bool withReplace)
    {
      var dict = type.GetEnumDictionary(withReplace);
      if (dict != null && dict.Keys.Count > 0)
      {
        foreach (var key in dict.Keys)
        {
          // The key is compared both as given and with '_' turned into '-', so "A_B" matches the
          // key "A-B".
          if (key == value || key == value.Replace("_", "-"))
            return true;
        }
      }
      return false;
    }

    /// <summary>
    ///  Zwraca enum mając Description
    /// </summary>
    public static T GetEnumByDescriptionAttributeString<T>(string value) where T : struct, IConvertible
    {
      if (!typeof(T).IsEnum)
        throw new Exception("Wskazany typ nie jest wyliczeniem!");

      // Holds the first value from GetValues, the lowest one, returned when no description
      // matches.
      object nullValue = null;
      // Get an Array of all the values declared in the Enum.
      Array enumValueArray = Enum.GetValues(typeof(T));
      foreach (object enumValue in enumValueArray)
      {
        if (nullValue == null)
          nullValue = enumValue;

        // Comparison ignores case and surrounding spaces on both sides; a null value throws.
        if (((Enum)enumValue).GetDescription().ToLower().Trim() == value.ToLower().Trim())
          return (T)enumValue;
      }
      if (nullValue != null)
        return (T)nullValue;

      // Reached only for an enum with no members; it gives the zero value.
      return new T();
    }

    /// <summary>
    /// Zwraca enum mając Description
    /// </summary>
    public static Enum GetEnumByDescriptionAttributeString(this Type type, string value)
    {
      try
      {
        foreach (MemberInfo member in type.GetMembers())
        {
          if (member.MemberType == MemberTypes.Field)
          {
            FieldInfo fieldInfo = (FieldInfo)member;
            DescriptionAttribute[] descr = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Only the first Description attribute is checked, case-insensitively; any exception,
            // such as a null value, yields null.
            if (descr.Length > 0 && descr[0].Description.ToLower() == value.ToLower())
              return (Enum)Enum.Parse(type, fieldInfo.Name);
          }
        }
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// enum mając Category
    /// </summary>
    public static Enum GetEnumByCategoryAttributeString(this Type type, string value)
    {
      try
      {
        foreach (MemberInfo member in type.GetMembers())
        {
          if (member.MemberType == MemberTypes.Field)
          {
            FieldInfo fieldInfo = (FieldInfo)member;
            CategoryAttribute[] descr = (CategoryAttribute[])fieldInfo.GetCustomAttributes(typeof(CategoryAttribute), false);
            // Category match is case-sensitive, unlike the description lookup.
            if (descr.Length > 0 && descr[0].Category == value)
              return (Enum)Enum.Parse(type, fieldInfo.Name);
          }
        }
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// Metoda zwraca słownik nazw i opisów pól dla zadanej klasy.
    /// </summary>
    public static Dictionary<string, string> GetMembersDescriptions(this Type type)
    {
      Dictionary<string, string> result = new Dictionary<string, string>();
      MemberInfo[] members = type.GetMembers();

      foreach (MemberInfo member in members)
      {
        // Only public properties with a Description attribute are included; fields and methods are
        // skipped.
        switch (member.MemberType)
        {
          case MemberTypes.Property:
            GetMemberDescription(result, member);
            break;
        }
      }
      return result;
    }

    private static void GetMemberDescription(Dictionary<string, string> descriptions, MemberInfo member)
    {
      var attr = (DescriptionAttribute[])member.GetCustomAttributes(typeof(DescriptionAttribute), false);
      if (attr.Length > 0)
        descriptions.Add(member.Name, attr[0].Description);
    }
  }
}
