using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// Json 序列化: System.Text.Json with public fields included, as the data classes use fields.
/// </summary>
public static class JsonHelper
{
    private static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    public static T FromJson<T>(string json)
    {
        return JsonSerializer.Deserialize<T>(json, options);
    }

    public static string ToJson(object obj)
    {
        return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options);
    }
}
