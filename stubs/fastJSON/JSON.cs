// Stand-in for the fastJSON library (fastJSON.JSON): object <-> JSON text, built on System.Text.Json.
// Public fields and properties are written under their C# names; reading matches names case-insensitively.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace fastJSON
{
    public static class JSON
    {
        /// <summary>The JSON text of an object, as its runtime type.</summary>
        public static string ToJSON(object obj, JSONParameters param)
        {
            if (obj == null)
            {
                return "null";
            }
            return JsonSerializer.Serialize(obj, obj.GetType(), Options(param));
        }

        /// <summary>An object of type T read from JSON text.</summary>
        public static T ToObject<T>(string json, JSONParameters param)
        {
            return JsonSerializer.Deserialize<T>(json, Options(param));
        }

        private static JsonSerializerOptions Options(JSONParameters param)
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.IncludeFields = true;
            options.PropertyNameCaseInsensitive = true;
            options.NumberHandling = JsonNumberHandling.AllowReadingFromString;
            // UseExtensions is ignored here; fastJSON writes "$type" entries when it is set.
            if (param != null && !param.SerializeNullValues)
            {
                options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            }
            return options;
        }
    }
}
