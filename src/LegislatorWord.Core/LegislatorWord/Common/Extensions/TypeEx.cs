/*
 * Builds DataTables of enum values, with an Oid column and the value's description as Name, for
 * binding. Also looks enum values up by name without regard to case, optionally treating
 * underscores in value names as hyphens.
 */
using CommonShared.Extensions;
using System;
using System.Data;
using System.Linq;

namespace LegislatorWord.Common.Extensions
{
    public static class TypeEx
    {
        public static DataTable GetEnumTable(this Type type)
        {
            return GetEnumTable(type, false);
        }
        /// <summary>
        /// Oid holds the value name as text. With withReplace, underscores become hyphens, so A_B
        /// is stored as A-B, which GetEnumByName accepts when withReplace is set. Values whose
        /// names match withoutElements, as judged by ContainsInTable, are left out.
        /// </summary>
        public static DataTable GetEnumTable(this Type type, bool withReplace, params string[] withoutElements)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Oid", typeof(string));
            table.Columns.Add("Name", typeof(string));
            // Rows follow the order of Enum.GetValues, which sorts by the values' numeric
            // magnitude, not by name or description.
            var arr = Enum.GetValues(type);

            foreach (Enum e in arr)
            {
                if (withoutElements == null || withoutElements.Length == 0 ||
                    !e.ToString().ContainsInTable(true, withoutElements))
                {
                    if (withReplace)
                        table.Rows.Add(new object[] { e.ToString().Replace("_", "-"), e.GetDescription() });
                    else
                        table.Rows.Add(new object[] { e.ToString(), e.GetDescription() });
                }
            }
            return table;
        }
        /// <summary>
        /// Unlike the non-generic version, Oid is typed as T itself and rows are sorted by
        /// description. An entry is skipped when any ignoreList item equals its name or its
        /// description, ignoring case.
        /// </summary>
        public static DataTable GetEnumTable<T>(params string[] ignoreList) where T : struct
        {
            Type type = typeof(T);
            DataTable table = new DataTable();
            table.Columns.Add("Oid", type);
            table.Columns.Add("Name", typeof(string));
            // T is constrained only to struct, so a non-enum T fails here with an
            // ArgumentException from Enum.GetValues.
            var arr = Enum.GetValues(type).Cast<T>().OrderBy(xe => (xe as Enum).GetDescription());

            foreach (var e in arr)
            {
                bool ignoreAttribute = false;
                if (ignoreList != null)
                {
                    foreach (string ig in ignoreList)
                    {
                        if (ig.ToLower() == e.ToString().ToLower() ||
                            ig.ToLower() == (e as Enum).GetDescription().ToLower())
                        {
                            ignoreAttribute = true;
                            break;
                        }
                    }
                }
                if (ignoreAttribute)
                    ignoreAttribute = false;
                else
                    table.Rows.Add(new object[] { e, (e as Enum).GetDescription() });
            }
            return table;
        }
        public static Enum GetEnumByName(this Type type, String name)
        {
            return GetEnumByName(type, name, false);
        }
        /// <summary>
        /// When no name matches, the result is default(T), the zero value, so an unmatched name
        /// cannot be told apart from the member whose value is 0.
        /// </summary>
        public static T GetEnumByName<T>(this String name) where T : struct
        {
            if (!typeof(T).IsEnum)
                throw new Exception("Wskazany typ nie jest wyliczeniem!");
            var val = GetEnumByName(typeof(T), name);
            if (val != null)
                return (T)(object)val;
            return Activator.CreateInstance<T>();
        }
        public static Enum GetEnumByName(this Type type, String name, bool withReplace)
        {
            // Each value is compared first by its plain name, then, when withReplace is set, by
            // its name with underscores turned into hyphens. For example, "a-b" matches A_B only
            // with withReplace. Returns null when nothing matches.
            foreach (Enum e in Enum.GetValues(type))
            {
                string v = e.ToString();
                if (name.ToLower() == v.ToLower())
                    return e;
                else
                {
                    if (withReplace)
                        v = v.Replace("_", "-");
                    if (name.ToLower() == v.ToLower())
                        return e;
                }
            }
            return null;
        }
        /// <summary>
        /// Compares the requested text, ignoring case, with the type's public field names and
        /// parses the matching one. Any exception, including one from a null value, gives null.
        /// </summary>
        public static Enum GetEnumByNameString(this Type type, String value)
        {
            try
            {
                foreach (var vi in type.GetMembers())
                {
                    if (vi.MemberType == System.Reflection.MemberTypes.Field)
                    {
                        System.Reflection.FieldInfo fi = (System.Reflection.FieldInfo)vi;
                        if (fi.Name.ToString().ToLower() == value.ToLower())
                            return (Enum)Enum.Parse(type, fi.Name);
                    }
                }
            }
            catch { }

            return null;
        }
    }
}
