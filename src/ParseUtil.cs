using UnityEngine;
using Parse;
using System;

/// <summary>
/// Signs the Facebook user in to Parse and saves objects. Both wait for the server, so
/// ParseUser.CurrentUser is set when the sign-in returns (on failure it stays as it was), and a
/// save tells whether it succeeded.
/// </summary>
public class ParseUtil {
	public static void ParseLogin(string userId, string accessToken, DateTime expiration){
		try{
			ParseFacebookUtils.LogInAsync(userId, accessToken, expiration).Wait();
		}
		catch(AggregateException e){
			Debug.Log("Parse login failed: " + e.InnerException.Message);
		}
	}

	public static bool ParseSave(ParseObject parseObject){
		try{
			parseObject.SaveAsync().Wait();
			return true;
		}
		catch(AggregateException e){
			Debug.Log("Parse save failed: " + e.InnerException.Message);
			return false;
		}
	}
}
