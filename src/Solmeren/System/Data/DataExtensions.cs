/*
 * Extension helpers for System.Data: copying a column's settings, copying one row's values into
 * another row by column name, and reading a typed field with a fallback when the column is absent.
 */
using System.Data;
using System.Linq;

namespace System.Data
{
  public static class DataExtensions
  {
    /// <summary>
    /// Metoda kopiuje kolumnę
    /// </summary>
    public static DataColumn Copy(this DataColumn dc)
    {
      DataColumn result = new DataColumn(dc.ColumnName);
      // AutoIncrement is forced off rather than copied; Expression, ColumnMapping and the
      // AutoIncrement seed and step are not carried over either.
      result.AutoIncrement = false;
      result.AllowDBNull = dc.AllowDBNull;
      result.Caption = dc.Caption;
      result.DataType = dc.DataType;
      result.DateTimeMode = dc.DateTimeMode;
      result.DefaultValue = dc.DefaultValue;
      result.MaxLength = dc.MaxLength;
      result.Namespace = dc.Namespace;
      result.Prefix = dc.Prefix;
      result.ReadOnly = dc.ReadOnly;
      result.Unique = dc.Unique;

      return result;
    }

    /// <summary>
    /// Metoda przenosi wszystkie wartości z jednego wiersza do drugiego.
    /// </summary>
    /// <param name="source">Źródło danych</param>
    /// <param name="target">Cel</param>
    public static void Copy(this DataRow source, DataRow target)
    {
      // Columns are matched by name, so target must have a column for every column of the source
      // table; extra target columns are left untouched.
      foreach (DataColumn dc in source.Table.Columns)
      {
        target[dc.ColumnName] = source[dc.ColumnName];
      }
    }

    public static T GetValue<T>(this DataRow dr, string columnName, T nullValue)
    {
      // nullValue is returned only when the row has no table or the column does not exist; a
      // DBNull in an existing column still goes through Field<T>.
      if (dr.Table != null && dr.Table.Columns.Contains(columnName))
        return dr.Field<T>(columnName);

      return nullValue;
    }
  }
}
