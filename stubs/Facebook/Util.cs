// Stand-in for the Facebook SDK for Unity: the helpers the game uses to read score lists and to
// make profile picture addresses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public static class Util
{
    // The "data" list of a Graph API answer, each item a Dictionary<string, object> as JSON has it.
    public static List<object> DeserializeScores(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json))
        {
            JsonElement data;
            if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("data", out data)
                && data.ValueKind == JsonValueKind.Array)
            {
                return (List<object>)ToObject(data);
            }
            return new List<object>();
        }
    }

    public static string GetPictureURL(string id, int? width = null, int? height = null)
    {
        var query = new List<string>();
        if (width.HasValue)
        {
            query.Add("width=" + width.Value);
        }
        if (height.HasValue)
        {
            query.Add("height=" + height.Value);
        }
        return "https://graph.facebook.com/" + Uri.EscapeDataString(id) + "/picture"
            + (query.Count > 0 ? "?" + string.Join("&", query) : string.Empty);
    }

    // Whole numbers become long, others double.
    private static object ToObject(JsonElement e)
    {
        long whole;
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                return e.EnumerateObject().ToDictionary(p => p.Name, p => ToObject(p.Value));
            case JsonValueKind.Array:
                return e.EnumerateArray().Select(ToObject).ToList();
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                return e.TryGetInt64(out whole) ? (object)whole : e.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
