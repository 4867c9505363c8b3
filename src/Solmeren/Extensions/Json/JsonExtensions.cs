/*
 * Wraps Newtonsoft.Json so strings and objects convert to each other through extension methods.
 * Both deserializers strip a UTF-8 byte order mark (U+FEFF) from the ends of the text before
 * parsing. FromJson and ToJson are shorthands for the generic deserializer and for compact
 * serialization.
 */
using Newtonsoft.Json;
using System;

namespace Solmeren.Extensions.Json
{
    public static class JsonExtensions
    {
        public const char BYTEORDERMARKUTF8 = (char)65279;

        public static object DeserializeObject(string json, Type type)
        {
            // Trim removes the mark only at the start and end, so a mark inside the text still
            // reaches the parser; a null string throws here.
            if (json.Contains(BYTEORDERMARKUTF8.ToString()))
            {
                json = json.Trim(BYTEORDERMARKUTF8);
            }
            return JsonConvert.DeserializeObject(json, type);
        }

        public static T DeserializeObject<T>(this string json)
        {
            if (json.Contains(BYTEORDERMARKUTF8.ToString()))
            {
                json = json.Trim(BYTEORDERMARKUTF8);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string SerializeObject(this Object value, bool indented = false)
        {
            // Properties that hold their type's default value, such as 0, false or null, are left
            // out of the output.
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                Formatting = indented ? Formatting.Indented : Formatting.None
            });
        }

        public static T FromJson<T>(this string json)
        {
            return DeserializeObject<T>(json);
        }

        public static string ToJson(this Object value)
        {
            return SerializeObject(value);
        }
    }
}
