/*
 * Deserializes JSON with Newtonsoft.Json without throwing on content errors. Each error message is
 * recorded and marked handled so parsing carries on, and success means no error was recorded. The
 * shorter overloads default to TypeNameHandling.None, and TryDeserialize discards the messages.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Selvelix.Common.Serialization.Newtonsoft.Json.Helpers
{
    public static class SerializationHelper
    {
        public static bool TryDeserialize<T>(string value, out T deserializedValue)
        {
            return TryDeserializeWithVerbosity(value, out deserializedValue, out _);
        }

        public static bool TryDeserializeWithVerbosity<T>(string value, out T deserializedValue, out string[] errors) =>
            TryDeserializeWithVerbosity(value, TypeNameHandling.None, out deserializedValue, out errors);      

        public static bool TryDeserializeWithVerbosity<T>(string value, TypeNameHandling typeNameHandling, out T deserializedValue, out string[] errors)
        {
            var deserializationErrors = new System.Collections.Generic.List<string>();

            var jsonSettings = new JsonSerializerSettings()
            {
                TypeNameHandling = typeNameHandling,
                Error = (s, e) =>
                {
                    deserializationErrors.Add(e.ErrorContext.Error.Message);
                    // Marking the error handled lets the serializer skip the bad part and
                    // continue, so deserializedValue may be partly filled or default even when
                    // false is returned.
                    e.ErrorContext.Handled = true;
                }
            };

            deserializedValue = JsonConvert.DeserializeObject<T>(value, jsonSettings)!;
            errors = deserializationErrors.ToArray();

            return !errors.Any();
        }
    }
}
