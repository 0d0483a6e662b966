// Stand-in for the Facebook SDK (sign-in and Graph service), written for this project from the
// scripts' calls; not the maker's code. Nothing leaves the machine: a small local graph (the
// player's --facebook file, else one default user) answers, every answer comes on a later frame,
// and what is sent out (requests, feed posts, photos, achievements) is kept and printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
	public FBResult(string text) { Text = text; }

	public string Text { get; private set; }
	public Texture2D Texture { get; internal set; }
}

public static class FB
{
	static JsonObject graph = DefaultGraph();

	public static string AppId { get { return (string)graph["appId"]; } }
	public static string UserId { get; private set; } = "";
	public static string AccessToken { get; private set; } = "";
	public static bool IsLoggedIn { get; private set; }

	static JsonObject DefaultGraph()
	{
		return new JsonObject
		{
			["appId"] = "app",
			["user"] = new JsonObject { ["id"] = "user", ["name"] = "Player" },
			["friends"] = new JsonArray(),
			["requests"] = new JsonArray(),
			["scores"] = new JsonArray()
		};
	}

	/// <summary>The host loads the local graph from a file (app id, user, friends, requests to the user, scores).</summary>
	public static void LoadGraph(string path)
	{
		JsonObject loaded = JsonNode.Parse(File.ReadAllText(path)).AsObject();
		foreach (KeyValuePair<string, JsonNode> entry in DefaultGraph())
			if (!loaded.ContainsKey(entry.Key)) loaded[entry.Key] = entry.Value.DeepClone();
		graph = loaded;
	}

	static JsonObject User { get { return graph["user"].AsObject(); } }
	static JsonArray Requests { get { return graph["requests"].AsArray(); } }
	static JsonArray Scores { get { return graph["scores"].AsArray(); } }

	static void Answer(FacebookDelegate callback, string text, Texture2D texture = null)
	{
		if (callback != null) Engine.Later(() => callback(new FBResult(text) { Texture = texture }));
	}

	/// <summary>
	/// Only onInitComplete is used, on a later frame; onHideUnity is never called and authResponse
	/// is ignored, whereas the Facebook SDK calls onHideUnity when its own views cover the game.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
	{
		Engine.Later(() => onInitComplete());
	}

	/// <summary>Signs the graph's user in.</summary>
	public static void Login(string scope, FacebookDelegate callback)
	{
		UserId = (string)User["id"];
		AccessToken = "token-" + UserId;
		IsLoggedIn = true;
		Engine.Print("facebook: signed in as " + User["name"]);
		Answer(callback, new JsonObject { ["user_id"] = UserId, ["access_token"] = AccessToken }.ToJsonString());
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		string path = query.Split('?')[0].TrimStart('/');
		string[] parts = path.Split('/');
		string edge = parts.Length > 1 ? parts[1] : "";
		if (!IsLoggedIn) { Answer(callback, Error("not signed in")); return; }
		if (method == HttpMethod.GET && edge == "apprequests")
			Answer(callback, Data(Requests));
		else if (method == HttpMethod.DELETE && parts.Length == 1)
		{
			JsonNode request = Requests.FirstOrDefault(r => (string)r["id"] == parts[0]);
			if (request != null) { Requests.Remove(request); Engine.Print("facebook: request " + parts[0] + " deleted"); }
			Answer(callback, request != null ? "true" : "false");
		}
		else if (method == HttpMethod.GET && edge == "scores" && parts[0] == AppId)
			Answer(callback, Data(new JsonArray(Scores.OrderByDescending(s => (int)s["score"]).Select(s => s.DeepClone()).ToArray())));
		else if (method == HttpMethod.GET && edge == "scores")
			Answer(callback, Data(new JsonArray(Scores.Where(s => (string)s["user"]["id"] == parts[0]).Select(s => s.DeepClone()).ToArray())));
		else if (method == HttpMethod.POST && edge == "scores")
		{
			JsonNode mine = Scores.FirstOrDefault(s => (string)s["user"]["id"] == UserId);
			if (mine == null) Scores.Add(mine = new JsonObject { ["user"] = new JsonObject { ["id"] = UserId, ["name"] = (string)User["name"] } });
			mine["score"] = int.Parse(formData["score"]);
			Engine.Print("facebook: score " + formData["score"] + " posted");
			Answer(callback, "true");
		}
		else if (method == HttpMethod.POST && edge == "achievements")
		{
			Engine.Print("facebook: achievement " + formData["achievement"] + " posted");
			Answer(callback, "true");
		}
		else if (method == HttpMethod.GET && edge == "picture")
			Answer(callback, "", new Texture2D(50, 50, TextureFormat.ARGB32, false));
		else if (method == HttpMethod.GET && parts.Length == 1 && parts[0] == (string)User["id"])
			Answer(callback, User.ToJsonString());
		else
			Answer(callback, Error("unknown path " + query));
	}

	public static void API2(string query, HttpMethod method, FacebookDelegate callback, WWWForm form)
	{
		int bytes = form.files.Values.Sum(f => f.Length);
		string message;
		form.fields.TryGetValue("message", out message);
		Engine.Print("facebook: photo posted to " + query + " (" + bytes + " bytes): " + message);
		Answer(callback, new JsonObject { ["id"] = "photo" }.ToJsonString());
	}

	/// <summary>
	/// No dialog is shown and the answer always reports the request as sent; filters, excludeIds,
	/// maxRecipients and title are ignored, while the SDK's request dialog lets the user choose
	/// recipients or cancel.
	/// </summary>
	public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		string recipients = to == null ? "friends to choose" : string.Join(",", to);
		Engine.Print("facebook: app request \"" + message + "\" (" + data + ") to " + recipients);
		Answer(callback, new JsonObject { ["request"] = "sent", ["data"] = data }.ToJsonString());
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Engine.Print("facebook: feed post \"" + linkName + "\": " + linkCaption);
		Answer(callback, new JsonObject { ["id"] = "post" }.ToJsonString());
	}

	static string Data(JsonArray items) { return new JsonObject { ["data"] = items.DeepClone() }.ToJsonString(); }
	static string Error(string message) { return new JsonObject { ["error"] = new JsonObject { ["message"] = message } }.ToJsonString(); }
}
