/*
 * Reflection and conversion helpers: attribute lookups with fallback values, property get and set
 * by name or by type, tolerant conversion of objects to numbers, booleans and dates, and building
 * DataTables, dictionaries and lookups from enum types. The To... converters catch exceptions and
 * return a default such as 0, false, DateTime.MinValue or null, so callers cannot tell a failed
 * conversion from a genuine default. The enum-table and enum-name methods share the withReplace
 * rule, which turns underscores in member names into hyphens.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Solmeren.Common.Attributes;
using CommonShared;
using CommonShared.Extensions;
using PropertyVisibilityAttribute = Solmeren.Common.Attributes.PropertyVisibilityAttribute;
using ElementNameAttribute = CommonShared.Attributes.ElementNameAttribute;

namespace System
{
	public static class TypeExtensions
	{
		/// <summary>
		/// A member counts as visible when it has no PropertyVisibilityAttribute or when the lookup
		/// throws.
		/// </summary>
		public static bool GetPropertyVisibility(this MemberInfo memberInfo)
		{
			try
			{
				var attrs = (PropertyVisibilityAttribute[])memberInfo.GetCustomAttributes(typeof(PropertyVisibilityAttribute), false);
				return attrs.Length > 0 ? attrs[0].Visible : true;
			}
			catch
			{
				return true;
			}

		}
		public static bool GetPropertyVisibility(this Type type)
		{
			try
			{
				var attrs = (PropertyVisibilityAttribute[])type.GetCustomAttributes(typeof(PropertyVisibilityAttribute), false);
				return attrs.Length > 0 ? attrs[0].Visible : true;
			}
			catch
			{
				return true;
			}
		}
		public static T Clone<T>(this T source)
		{
			return Cloner.CloneWithBinaryFormatter(source);
		}      

		public static T GetPropertyValue<T>(this object source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			// Only non-public instance properties are searched, and types are compared by their
			// short Name. A same-named type from another namespace therefore also matches, and the
			// cast can then fail.
			var P = source.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(x => x.PropertyType.Name == typeof(T).Name);

			if (P.IsNotNull() && P.Count() > 0)
				return (T)P.First().GetValue(source, null);

			return default(T);
		}

		public static T GetPropertyValue<T>(this object source, string property)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			Type myType = source.GetType();
			// The name must match exactly, including case. Public properties, static ones
			// included, are tried before non-public instance properties.
			IEnumerable<PropertyInfo> properties = myType.GetProperties().Where(s => s.Name.Equals(property));
			if (properties.Count() == 0)
				properties = myType.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic).Where(s => s.Name.Equals(property));

			if (properties.Count() > 0)
			{
				object o = properties.First().GetValue(source, null);
				// A non-null value is unboxed or cast directly, so a boxed long read as int throws
				// InvalidCastException. Callers such as AsEnumerable wrap the call in try/catch.
				return o == null ? default(T) : (T)o;
			}
			return default(T);
		}

		/// <summary>
		/// Returns false when no property has that name or when SetValue throws, for example on a
		/// read-only property or on a value of the wrong type.
		/// </summary>
		public static bool SetPropertyValue(this object source, string property, object value)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			try
			{
				Type myType = source.GetType();
				IEnumerable<PropertyInfo> properties = myType.GetProperties().Where(s => s.Name.Equals(property));
				if (properties.Count() == 0)
					properties = myType.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic).Where(s => s.Name.Equals(property));

				if (properties.Count() > 0)
				{
					properties.First().SetValue(source, value, null);
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		public static bool ToBool(this object o)
		{
			try
			{
				if (o.IsNotNull())
				{
					string v = o.ToString().ToLower();
					// The comparison ignores case after ToString, so "True", "1" and "TAK" give
					// true. Anything else, "yes" included, gives false.
					return v == "true" || v == "1" || v == "tak";
				}
			}
			catch { }
			return false;
		}

		public static int ToInt(this object o)
		{
			if (o.IsNull())
				return 0;
			if (o is string && o.ToString().IsNullOrEmpty())
				return 0;

			try
			{
				// Convert.ToInt32 parses strings with the current culture and rounds fractional
				// numbers to even, so 2.5 gives 2 and 3.5 gives 4. Overflow or unparsable text
				// gives 0.
				return Convert.ToInt32(o);
			}
			catch
			{
				return 0;
			}
		}

		public static short ToShort(this object o)
		{
			if (o.IsNull())
				return 0;
			if (o is string && o.ToString().IsNullOrEmpty())
				return 0;

			try
			{
				return Convert.ToInt16(o);
			}
			catch
			{
				return 0;
			}
		}

		public static Int64 ToLong(this object o)
		{
			try
			{
				// A direct unbox succeeds only for a boxed long, so a boxed int or a string
				// returns 0. ToInt64, by contrast, converts these values.
				return (long)o;
			}
			catch
			{
				return 0;
			}
		}

		public static int? ToNullableInt(this object o)
		{
			if (o == null)
				return null;
			// A non-null value that cannot be converted becomes 0, not null.
			return o.ToInt();
		}

		public static int ToInt(this object o, int defaultValue)
		{
			if (o.IsNull())
				return defaultValue;
			if (o is string && o.ToString().IsNullOrEmpty())
				return defaultValue;

			try
			{
				return Convert.ToInt32(o);
			}
			catch
			{
				return defaultValue;
			}
		}

		public static long ToInt64(this object o)
		{
			try
			{
				return Convert.ToInt64(o);
			}
			catch
			{
				return 0;
			}
		}

		public static DateTime ToDateTime(this object o)
		{
			try
			{
				return Convert.ToDateTime(o);
			}
			catch
			{
				return DateTime.MinValue;
			}
		}

		public static DateTime? ToNullableDateTime(this object o)
		{
			try
			{
				DateTime dt = Convert.ToDateTime(o);
				// DateTime.MinValue, which Convert.ToDateTime also returns for null, is mapped to
				// null.
				return dt == DateTime.MinValue ? (DateTime?)null : dt;
			}
			catch
			{
				return null;
			}
		}

		public static DateTime ToDate(this string o)
		{
			try
			{
				if (o.IsNotNullOrEmpty())
				{
					// Reads the yyMMdd layout with the year counted from 2000, so year digits 07
					// give 2007. Any other length, or an invalid date, gives MinValue.
					if (o.Length == 6)
					{
						int year = int.Parse(o.Substring(0, 2)) + 2000;
						int month = int.Parse(o.Substring(2, 2));
						int day = int.Parse(o.Substring(4, 2));
						return new DateTime(year, month, day);
					}
					return DateTime.MinValue;
				}
			}
			catch
			{
			}
			return DateTime.MinValue;
		}

		public static string ToDate(this DateTime o)
		{
			try
			{
				// Only the years 2000 to 2099 give the six-character form that ToDate(string)
				// reads back. Other years give a negative or three-digit year part.
				string year = (o.Year - 2000).ToString();
				if (year.Length == 1)
					year = "0" + year;
				string month = o.Month.ToString();
				if (month.Length == 1)
					month = "0" + month;
				string day = o.Day.ToString();
				if (day.Length == 1)
					day = "0" + day;
				return year + month + day;
			}
			catch
			{
				return String.Empty;
			}
		}

		public static double ToDouble(this object o)
		{
			try
			{
				return Convert.ToDouble(o);
			}
			catch
			{
				try
				{
					// Retries with dots replaced by commas when the first parse under the current
					// culture fails. A second failure gives 0.
					return Convert.ToDouble(o.ToString().Replace('.', ','));
				}
				catch
				{
					return 0;
				}
			}
		}

		public static IEnumerable<T> GetEnumTable<T>(this Type type)
				 where T : struct
		{
			return Enum.GetValues(type).Cast<T>();
		}

		public static DataTable GetEnumTable(this Type type)
		{
			return GetEnumTable(type, false);
		}

		/// <summary>
		/// Builds rows of (name, description) with a string Oid. withReplace turns "A_B" into
		/// "A-B", and names that ContainsInTable matches against withoutElements are skipped.
		/// </summary>
		public static DataTable GetEnumTable(this Type type, bool withReplace, params string[] withoutElements)
		{
			var list = new DataTable();
			list.Columns.Add("Oid", typeof(string));
			list.Columns.Add("Name", typeof(string));
			foreach (var e in Enum.GetValues(type))
			{
				if (withoutElements == null || withoutElements.Length == 0 || !e.ToString().ContainsInTable(true, withoutElements))
				{
					if (withReplace)
						list.Rows.Add(e.ToString().Replace("_", "-"), ((Enum)e).GetDescription());
					else
						list.Rows.Add(e.ToString(), ((Enum)e).GetDescription());
				}
			}
			return list;
		}
		/// <summary>
		/// Zwraca tabelę data_row[Oid] + data_row[Name]
		/// </summary>
		/// <typeparam name="T">Struktura z wartościami</typeparam>
		/// <param name="ignoreList">Lista ignorowanych wartości</param>
		/// <returns></returns>
		public static DataTable GetEnumTable<T>(params T[] ignoreList) where T : struct
		{
			var type = typeof(T);
			var list = new DataTable();
			// Unlike the Type overload, Oid holds the enum value itself, and rows are ordered by
			// description.
			list.Columns.Add("Oid", type);
			list.Columns.Add("Name", typeof(string));
			var items = Enum.GetValues(type).Cast<T>().OrderBy(x => (x as Enum).GetDescription());
			foreach (var e in items)
			{
				bool withoutElement = false;
				if (ignoreList != null)
					foreach (var we in ignoreList)
						if (object.Equals(we, e))
						{
							withoutElement = true;
							break;
						}
				if (withoutElement)
				{
					withoutElement = false;
					continue;
				}
				list.Rows.Add(e, (e as Enum).GetDescription());
			}
			return list;
		}

		public static DataTable GetEnumTableCategory<T>(params T[] ignoreList) where T : struct
		{
			var type = typeof(T);
			var list = new DataTable();
			list.Columns.Add("Oid", type);
			list.Columns.Add("Name", typeof(string));
			var items = Enum.GetValues(type).Cast<T>().OrderBy(x => (x as Enum).GetDescription());
			foreach (var e in items)
			{
				bool withoutElement = false;
				if (ignoreList != null)
					foreach (var we in ignoreList)
						if (object.Equals(we, e))
						{
							withoutElement = true;
							break;
						}
				if (withoutElement)
				{
					withoutElement = false;
					continue;
				}
				// Works like GetEnumTable<T>, except that Name holds GetCategory instead of the
				// description.
				list.Rows.Add(e, (e as Enum).GetCategory());
			}
			return list;
		}

        public static Enum GetEnumByName(this Type type, string name)
		{
			return GetEnumByName(type, name, false);
		}

		public static T GetEnumByName<T>(this string name) where T : struct
		{
			if (!typeof(T).IsEnum)
				throw new Exception("Wskazany typ nie jest wyliczeniem!");

			var returnObject = GetEnumByName(typeof(T), name);
			if (returnObject != null)
				return (T)(object)returnObject;

			// new T() is the enum's zero value, returned when no member name matches.
			return new T();
		}

		public static Enum GetEnumByName(this Type type, string name, bool withReplace)
		{
			foreach (Enum e in Enum.GetValues(type))
			{
				string enumName = e.ToString();
				// Names are compared without regard to case, and with withReplace a name such as
				// "a-b" also matches member A_B.
				if (name.ToLower() == enumName.ToLower())
				{
					return e;
				}
				if (withReplace)
				{
					enumName = enumName.Replace("_", "-");
				}
				if (name.ToLower() == enumName.ToLower())
				{
					return e;
				}
			}
			return null;
		}

		public static string GetElementName(this Type value)
		{
			var attrs = (ElementNameAttribute[])value.GetCustomAttributes(typeof(ElementNameAttribute), false);
			// Falls back to Type.ToString, which gives the namespace-qualified name.
			if (attrs.Length == 0)
				return value.ToString();
			return attrs[0].Name;
		}

        public static IDictionary<string, string> GetEnumDictionaryPluralName(this Type type, bool withReplace)
        {
            var list = new Dictionary<string,string>();
            foreach (var e in Enum.GetValues(type))
            {
                if (withReplace)
                    list.Add(e.ToString().Replace("_","-"), ((Enum)e).GetPluralName());
                else
                    list.Add(e.ToString(), ((Enum)e).GetPluralName());
            }
            return list;
        }

        public static Enum GetEnumByElementNameAttributeString(this Type type, string value)
        {
            try
            {
                foreach (var member in type.GetMembers())
                {
                    // Only fields are inspected, and an enum's members are its public static
                    // fields. The first field whose ElementNameAttribute name equals value exactly
                    // is returned. No match, or an exception, gives null.
                    if (member.MemberType == MemberTypes.Field)
                    {
                        FieldInfo field = (FieldInfo)member;
                        var attrs = (ElementNameAttribute[])field.GetCustomAttributes(typeof(ElementNameAttribute), false);
                        if (attrs.Length > 0)
                        {
                            if (attrs[0].Name == value)
                                return (Enum)Enum.Parse(type, field.Name);
                        }

                    }
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        public static Enum GetEnumByNameString(this Type type, string value)
        {
            try
            {
                foreach (var member in type.GetMembers())
                {
                    if (member.MemberType == MemberTypes.Field)
                    {
                        FieldInfo field = (FieldInfo)member;
                        // The field name is matched without regard to case. Null is returned when
                        // nothing matches or the lookup throws.
                        if (field.Name.ToString().ToLower() == value.ToLower())
                            return (Enum)Enum.Parse(type, field.Name);
                    }
                }
            }
            catch
            {
            }
            return null;
        }
	}
}
