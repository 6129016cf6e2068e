// Replacement for the SimpleJson library, handed on to System.Text.Json with public fields included.
using System.Text.Json;

namespace SimpleJson
{
    public static class SimpleJson
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static string SerializeObject(object json) { return JsonSerializer.Serialize(json, json.GetType(), Options); }

        public static T DeserializeObject<T>(string json) { return JsonSerializer.Deserialize<T>(json, Options); }
    }
}
