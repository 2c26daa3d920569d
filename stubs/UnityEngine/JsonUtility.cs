// Stand-in for Unity's JsonUtility: public fields only, the object made without its constructor; System.Text.Json does the JSON.
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
            {
                writer.WriteStartObject();
                // Only public fields are written, and nested values follow System.Text.Json, which
                // by default skips fields; Unity also writes private SerializeField fields and the
                // fields of nested serializable classes.
                foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    writer.WritePropertyName(f.Name);
                    JsonSerializer.Serialize(writer, f.GetValue(obj), f.FieldType);
                }
                writer.WriteEndObject();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            object obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    JsonElement value;
                    if (doc.RootElement.TryGetProperty(f.Name, out value)) f.SetValue(obj, value.Deserialize(f.FieldType));
                }
            }
            return (T)obj;
        }
    }
}
