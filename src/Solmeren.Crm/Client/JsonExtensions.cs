/*
 * Thin Json.NET wrappers used for every request and reply body: readers strip a UTF-8 byte order
 * mark, and writers drop default-valued members.
 */
namespace Solmeren.Crm.Client
{
    using Newtonsoft.Json;

    internal static class JsonExtensions
    {
        public const char BYTEORDERMARKUTF8 = '\xFEFF';

        public static object DeserializeObject(string json, System.Type type)
        {
            if (json.Contains(BYTEORDERMARKUTF8.ToString()))
            {
                // Trim removes the mark only at either end; a mark inside the text stays and
                // reaches the parser.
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

        public static string SerializeObject(this object value, bool indented = false)
        {
            // DefaultValueHandling.Ignore leaves out members equal to their type default, so a
            // property holding 0, false or null is absent from the JSON rather than sent.
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, Formatting = indented ? Formatting.Indented : Formatting.None });
        }

        public static T FromJson<T>(this string json)
        {
            return DeserializeObject<T>(json);
        }

        public static string ToJson(this object value)
        {
            return SerializeObject(value);
        }
    }
}
