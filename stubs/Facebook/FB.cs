// Stand-in for the Facebook SDK for Unity: sign-in of this machine's player and a score list kept in
// a local file in the Graph API's JSON form; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public FBResult(string text, string error)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }

    public string Error { get; private set; }
}

public static class FB
{
    private const string StoreFile = "facebook-scores.json";
    private static string userName;

    public static bool IsLoggedIn { get; private set; }

    public static string UserId { get; private set; }

    // A new session starts signed out.
    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
    {
        IsLoggedIn = false;
        UserId = null;
        userName = null;
        // onHideUnity is never called here, whereas the SDK calls it when its own view hides or
        // shows the game.
        if (onInitComplete != null)
        {
            onInitComplete();
        }
    }

    // Signs in this machine's user; the id is the user name lower-cased.
    public static void Login(string scope, FacebookDelegate callback)
    {
        // The scope is ignored and no dialog appears, whereas the SDK asks the player to sign in
        // and grant the requested permissions.
        string name = Environment.UserName;
        if (string.IsNullOrEmpty(name))
        {
            name = "player";
        }
        string id = name.ToLowerInvariant();
        JsonArray data;
        string error = Load(out data);
        if (error == null && Find(data, id) == null)
        {
            data.Add(Entry(id, name, 0));
            error = Save(data);
        }
        if (error == null)
        {
            IsLoggedIn = true;
            UserId = id;
            userName = name;
        }
        Answer(callback, error == null ? new JsonObject { ["id"] = id, ["name"] = name }.ToJsonString() : null, error);
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
    {
        if (!IsLoggedIn)
        {
            Answer(callback, null, "not logged in");
            return;
        }
        bool postScore = query == "/me/scores" && method == Facebook.HttpMethod.POST;
        // Only these two requests get an answer, and every other query fails with "unsupported",
        // whereas the SDK sends any query to the Graph API.
        if (!postScore && !(query == "/app/scores" && method == Facebook.HttpMethod.GET))
        {
            Answer(callback, null, "unsupported");
            return;
        }
        JsonArray data;
        string error = Load(out data);
        if (error != null)
        {
            Answer(callback, null, error);
            return;
        }
        if (postScore)
        {
            string text;
            int score;
            if (formData == null || !formData.TryGetValue("score", out text) || !int.TryParse(text, out score))
            {
                Answer(callback, null, "score missing or not a whole number");
                return;
            }
            JsonObject entry = Find(data, UserId);
            if (entry == null)
            {
                data.Add(Entry(UserId, userName, score));
            }
            else
            {
                entry["score"] = score;
            }
            error = Save(data);
            Answer(callback, error == null ? "true" : null, error);
            return;
        }
        // OrderByDescending is stable: equal scores keep the order in which the players signed in.
        var sorted = new JsonArray(data.OrderByDescending(ScoreOf).Select(e => e?.DeepClone()).ToArray());
        Answer(callback, new JsonObject { ["data"] = sorted }.ToJsonString(), null);
    }

    public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
        string picture, string mediaSource, string actionName, string actionLink, string reference)
    {
        string[] names = { "to", "link", "name", "caption", "description", "picture", "source", "action", "action link", "ref" };
        string[] values = { toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, actionName, actionLink, reference };
        // Only the fields the game filled in are printed.
        Debug.Log("FB.Feed: " + string.Join(" | ", names.Zip(values, (n, v) => string.IsNullOrEmpty(v) ? null : n + ": " + v).Where(p => p != null)));
    }

    private static void Answer(FacebookDelegate callback, string text, string error)
    {
        if (callback != null)
        {
            callback(new FBResult(text, error));
        }
    }

    private static string StorePath()
    {
        return Path.Combine(Application.persistentDataPath ?? string.Empty, StoreFile);
    }

    // Reads the store's "data" array (empty when there is no file); returns an error text or null.
    private static string Load(out JsonArray data)
    {
        data = new JsonArray();
        try
        {
            string path = StorePath();
            if (File.Exists(path))
            {
                var list = JsonNode.Parse(File.ReadAllText(path))?["data"] as JsonArray;
                if (list != null)
                {
                    data = list;
                }
            }
            return null;
        }
        catch (Exception e) when (e is IOException || e is JsonException || e is UnauthorizedAccessException)
        {
            return "score store unreadable: " + e.Message;
        }
    }

    private static string Save(JsonArray data)
    {
        try
        {
            string path = StorePath();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, new JsonObject { ["data"] = data.DeepClone() }.ToJsonString());
            return null;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return "score store unwritable: " + e.Message;
        }
    }

    private static JsonObject Find(JsonArray data, string id)
    {
        return data.OfType<JsonObject>().FirstOrDefault(e => (string)e["user"]?["id"] == id);
    }

    private static int ScoreOf(JsonNode entry)
    {
        int score;
        return entry?["score"] is JsonValue value && value.TryGetValue(out score) ? score : 0;
    }

    private static JsonObject Entry(string id, string name, int score)
    {
        return new JsonObject { ["user"] = new JsonObject { ["id"] = id, ["name"] = name }, ["score"] = score };
    }
}
