using System.Collections.Generic;
using System.Text;

namespace Solmeren.CommonClasses.Extensions
{
    /// <summary>
    /// Provides methods to convert list to string
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// Converts list of strings to string. When separator is a coma, then result looks like this: value-1, value-2, value-3,...
        /// </summary>
        /// <param name="list">list of strings to convert</param>
        /// <param name="separator">a character which is used to separate elements of list</param>
        /// <returns>converted list</returns>
        public static string ListToString(this List<string> list, char separator)
        {
            return ListToString(list, separator, false);
        }

        /// <summary>
        /// Converts list of strings to string. When separator is a coma, then result looks like this: value-1, value-2, value-3,...
        /// </summary>
        /// <param name="list">list of strings to convert</param>
        /// <param name="separator">a character which is used to separate elements of list</param>
        /// <param name="appendQuotes">if <c>true</c> then every element of list is wrapped in quotes</param>
        /// <returns>converted list</returns>
        public static string ListToString(this List<string> list, char separator, bool appendQuotes)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder listString = new StringBuilder();

            foreach (string listElement in list)
            {
                string quotes = appendQuotes ? "'" : string.Empty;
                // Each item is followed by " " plus the separator. For example, a and b with ','
                // become "a ,b ,", and the trim leaves "a ,b". The separator is placed after the
                // space, not before it.
                listString.AppendFormat("{2}{0}{2} {1}", listElement, separator, quotes);
            }
            // Trimming also removes separator characters that belong to the last element itself.
            return listString.ToString().TrimEnd(separator).TrimEnd(' ');
        }

        /// <summary>
        /// Converts list of integers to string. When separator is a coma, then result looks like this: value-1, value-2, value-3,...
        /// </summary>
        /// <param name="list">list of integers to convert</param>
        /// <param name="separator">a character which is used to separate elements of list</param>
        /// <returns>converted list</returns>
        public static string ListToString(this List<int> list, char separator)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder listString = new StringBuilder();

            foreach (int listElement in list)
            {
                // The same layout as the string overload applies, so 1 and 2 with ',' become "1
                // ,2".
                listString.AppendFormat("{0} {1}", listElement, separator);
            }
            return listString.ToString().TrimEnd(separator).TrimEnd(' ');
        }

        /// <summary>
        /// Converts list of strings to string. Every element of list is put in new line
        /// </summary>
        /// <param name="list">list of strings to convert</param>
        /// <returns>converted list</returns>
        public static string ListToStringInNewLine(this List<string> list)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder listString = new StringBuilder();

            foreach (string listElement in list)
            {
                // Each element, including the last, ends with a newline.
                listString.AppendLine(listElement);
            }
            return listString.ToString();
        }

        /// <summary>
        /// Joins the items with ',' and no spaces. A trailing comma inside the last item is also
        /// trimmed.
        /// </summary>
        public static string ListToItemsSeparetedWithComa(this List<string> list)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder listString = new StringBuilder();

            foreach (string listElement in list)
            {
                listString.AppendFormat( "{0},", listElement );
            }
            string result = listString.ToString().TrimEnd(',');
            return result;
        }
    }
}
