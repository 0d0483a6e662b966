// Stand-in for the Parse backend SDK, written for this project from the scripts' calls; not the
// maker's code. No server: users live in a local store keyed by Facebook id, and a save stores
// and prints the fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		internal readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public object this[string key] { get { return fields[key]; } set { fields[key] = value; } }

		public Task SaveAsync()
		{
			foreach (KeyValuePair<string, object> f in fields) saved[f.Key] = f.Value;
			Engine.Print("parse: saved " + string.Join(", ", saved.OrderBy(f => f.Key).Select(f => f.Key + "=" + f.Value)));
			return Task.CompletedTask;
		}
	}

	public class ParseUser : ParseObject
	{
		internal static readonly Dictionary<string, ParseUser> store = new Dictionary<string, ParseUser>();

		public static ParseUser CurrentUser { get; internal set; }
	}

	public static class ParseFacebookUtils
	{
		/// <summary>Finds or creates the user of this Facebook id and makes it the current user.</summary>
		public static Task<ParseUser> LogInAsync(string userId, string accessToken, DateTime expiration)
		{
			if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(accessToken))
				return Task.FromException<ParseUser>(new InvalidOperationException("no Facebook session"));
			ParseUser user;
			if (!ParseUser.store.TryGetValue(userId, out user))
			{
				ParseUser.store[userId] = user = new ParseUser();
				Engine.Print("parse: new user for " + userId);
			}
			ParseUser.CurrentUser = user;
			return Task.FromResult(user);
		}
	}
}
