/*
 * Provides null-tolerant Value readers for XAttribute, XElement and XText that return a string
 * instead of throwing. When the node is missing or its text is empty, they return a default or the
 * empty string.
 */
using System.Xml.Linq;

namespace LegislatorWord.Document.Main.Extensions
{
    internal static class XElementExt
    {
        public static string Value(this XAttribute attribute)
        {
            if (attribute != null) return Value(attribute, string.Empty);
            else return string.Empty;
        }

        public static string Value(this XAttribute attribute, string defaultValue)
        {
            // An attribute that is present but empty also gets the default, so callers cannot tell
            // it apart from a missing one.
            if (attribute != null && !string.IsNullOrEmpty(attribute.Value)) return attribute.Value;
            else return defaultValue;
        }

        public static string Value(this XElement e, string defaultValue)
        {
            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.Value))
                    return e.Value;
                else
                    return defaultValue;
            }

            // When the element itself is missing, a null default is replaced by the empty string.
            if (defaultValue != null) return defaultValue;
            else return string.Empty;
        }

        public static string Value(this XElement e)
        {
            if (e == null) return string.Empty;
            else
            return Value(e, string.Empty);
        }

        /// <summary>
        /// For XText, a missing node gives the empty string whatever default is passed; the default
        /// only replaces empty text.
        /// </summary>
        public static string Value(this XText e, string defaultValue)
        {
            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.Value))
                    return e.Value;
                else
                    return defaultValue;
            }
            else return string.Empty;
        }

        public static string Value(this XText e)
        {
            return Value(e, string.Empty);
        }

    }
}
