/*
 * Static helpers that write player fields onto the current Parse user. Each one uses
 * ParseUser.CurrentUser when set, else logs in through ParseUtil.ParseLogin with the Facebook id
 * and token and reads CurrentUser again, writing nothing if it is still null. myUser keeps the
 * last user written. Saves go through SaveAsync, whose task is not awaited, except in
 * ProfileUpdate, which checks ParseSave's result.
 */
using UnityEngine;
using Parse;
using System;
using System.Net.Mail;

[System.Serializable]
public class ParseScript : MonoBehaviour {
    public static ParseUser myUser;


    public void Start () {

    }
	

	
    public void Update () {

    }
    /// <summary>
    /// Uses the current Parse user, or logs in with the Facebook id and token, then writes the
    /// given gender. Nothing is written when the login fails.
    /// </summary>
    public static void MyParseUser(string gender){
        if(ParseUser.CurrentUser != null){
            myUser = ParseUser.CurrentUser;
            ((ParseObject)myUser)["gender"] = gender;
            ((ParseObject)myUser).SaveAsync();
        }
        else
        {
            Debug.Log("didn't find my user");
            // Unlike ScoreUpdate and CurrencyUpdate, this tries the login without checking
            // FB.IsLoggedIn.
            ParseUtil.ParseLogin(FB.UserId,FB.AccessToken,DateTime.Now);
            Debug.Log("facebook login");
            // Read right after the call, so a user is found only if ParseLogin has set CurrentUser
            // by the time it returns.
            myUser = ParseUser.CurrentUser;
            if(myUser == null) return;
            ((ParseObject)myUser)["gender"] = gender;
            ((ParseObject)myUser).SaveAsync();
            
        }
    }
    /// <summary>
    /// Does nothing when there is neither a Parse user nor a Facebook login, or the login fails.
    /// </summary>
    public static void ScoreUpdate(int score){
        if(ParseUser.CurrentUser != null){
            // The score overwrites the stored one whether it is higher or lower.
            myUser = ParseUser.CurrentUser;
            Debug.Log("Found my logged in user in Score Function");
            ((ParseObject)myUser)["score"] = score;
            ((ParseObject)myUser).SaveAsync();
        }
        else if (FB.IsLoggedIn){
            ParseUtil.ParseLogin(FB.UserId,FB.AccessToken,DateTime.Now);
            myUser = ParseUser.CurrentUser;
            if(myUser == null) return;
            Debug.Log("Found my logged in user in Score Function");
            ((ParseObject)myUser)["score"] = score;
            ((ParseObject)myUser).SaveAsync();
        }
    }

    /// <summary>
    /// The Parse Profile pref is set only after the profile is saved, so a failed save is tried
    /// again the next time.
    /// </summary>
    public static void ProfileUpdate(string userName, string email, string gender, string facebookUserName, string locale){
        // Six fields are set, with facebook_id taken from FB.UserId rather than a parameter.
        if(ParseUser.CurrentUser != null){
            myUser = ParseUser.CurrentUser;
            Debug.Log("Found my parse logged in user in Score Function");
            ((ParseObject)myUser)["real_name"] = userName;
            ((ParseObject)myUser)["email"] = email;
            ((ParseObject)myUser)["gender"] = gender;
            ((ParseObject)myUser)["facebook_username"] = facebookUserName;
            ((ParseObject)myUser)["locale"] = locale;
            ((ParseObject)myUser)["facebook_id"] = FB.UserId;
            // ParseSave reports success as a bool, unlike the SaveAsync calls elsewhere here.
            if(ParseUtil.ParseSave(myUser))
                PlayerPrefs.SetInt("Parse Profile",1);
        }
        else
        {
            // Also logs in without checking FB.IsLoggedIn.
            ParseUtil.ParseLogin(FB.UserId,FB.AccessToken,DateTime.Now);
            if(ParseUser.CurrentUser != null){
                myUser = ParseUser.CurrentUser;
                Debug.Log("Found my parse logged in user in Score Function");
                ((ParseObject)myUser)["real_name"] = userName;
                ((ParseObject)myUser)["email"] = email;
                ((ParseObject)myUser)["gender"] = gender;
                ((ParseObject)myUser)["facebook_username"] = facebookUserName;
                ((ParseObject)myUser)["locale"] = locale;
                ((ParseObject)myUser)["facebook_id"] = FB.UserId;
                if(ParseUtil.ParseSave(myUser))
                    PlayerPrefs.SetInt("Parse Profile",1);
            }
        }
    }
    /// <summary>
    /// Writes both balances on the user; like ScoreUpdate it logs in only when Facebook reports a
    /// login and otherwise writes nothing.
    /// </summary>
    public static void CurrencyUpdate(int potions, int coins){
        if(ParseUser.CurrentUser != null){
            myUser = ParseUser.CurrentUser;
            Debug.Log("Found my logged in user in Score Function");
            ((ParseObject)myUser)["currency_coins"] = coins;
            ((ParseObject)myUser)["currency_potions"] = potions;
            ((ParseObject)myUser).SaveAsync();
        }
        else if (FB.IsLoggedIn){
            ParseUtil.ParseLogin(FB.UserId,FB.AccessToken,DateTime.Now);
            myUser = ParseUser.CurrentUser;
            if(myUser == null) return;
            Debug.Log("Found my logged in user in Score Function");
            ((ParseObject)myUser)["currency_coins"] = coins;
            ((ParseObject)myUser)["currency_potions"] = potions;
            ((ParseObject)myUser).SaveAsync();
        }
    }
}
