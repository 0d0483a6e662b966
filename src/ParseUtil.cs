using UnityEngine;
using Parse;
using System;

/// <summary>
/// Signs the Facebook user in to Parse. It waits for the sign-in, so ParseUser.CurrentUser is set
/// when it returns; on failure CurrentUser stays as it was.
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
}
