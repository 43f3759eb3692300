/*
 * Wraps System.Text.Json with fixed settings: reading matches property names regardless of case,
 * while writing omits null properties and uses relaxed escaping.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Helpers
{
    public static class JsonSerializerHelper
    {
        private static JsonSerializerOptions _defaultOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };

        public static T Deserialize<T>(string json, JsonSerializerOptions? options = null)
        {
            options ??= _defaultOptions;
            // A JSON literal null deserializes to null and is turned into an ArgumentException, so
            // callers never receive a null result.
            return JsonSerializer.Deserialize<T>(json, options) ?? throw new ArgumentException("Unable to deserialze");
        }

        public static string Serialize<T>(T instance, bool writeIndented = false) where T : class
        {
            var options = new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                WriteIndented = writeIndented
            };
            // Serializing by runtime type writes the properties of derived request classes even
            // when T is only their base type.
            return JsonSerializer.Serialize(instance, instance.GetType(), options);
        }
    }
}
