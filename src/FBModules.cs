/*
 * Wraps the Facebook SDK for a Unity game. Start initialises the SDK, and once a user is logged in
 * (at init or through any of the three login entry points) the same three requests fetch pending
 * app requests, the app's score list and the user's own score. Each callback parses the reply with
 * SimpleJSON, writes the results into static fields and parallel arrays, and then raises flags
 * such as isGiftsLoaded or isLeaderboardLoaded. The picture-loading coroutines read those arrays
 * afterwards, so they must run only after the matching callback has filled them. Gift handling
 * deletes requests by id and grants potions through the store inventory when a delete is
 * confirmed.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using Parse;
using System;
using com.soomla.unity;

[Serializable]
public class FBModules : MonoBehaviour
{
	public string status = "READY DUDE?";
	public int score =10000;
	
	
	[NonSerialized]
	public static bool isInit;
	/// <summary>
	/// The life and ask-life arrays are parallel: at a given index, the friend name, sender id,
	/// request id and texture all describe the same app request. LifeRequestsCallback replaces all
	/// of them together on every reply.
	/// </summary>
	[NonSerialized]
	public static string[] lifeFriendsIDString;
	[NonSerialized]
	public static string[] askLifeFriendsIDString;
	[NonSerialized]
	public static Texture2D[] lifeUserTexture;
	[NonSerialized]
	public static string[] lifeFriends;
	[NonSerialized]
	public static string[] lifeRequestsID;
	[NonSerialized]
	public static Texture2D[] askLifeUserTexture;
	[NonSerialized]
	public static string[] askLifeFriends;
	[NonSerialized]
	public static string[] askLifeRequestsID;
	/// <summary>
	/// numberOfGifts counts every returned entry, while numberOfLife and numberOfAskLife count only
	/// entries tagged "life" or "asklife" and set the sizes of the arrays above.
	/// </summary>
	[NonSerialized]
	public static int numberOfGifts;
	[NonSerialized]
	public static int numberOfLife;
	[NonSerialized]
	public static int numberOfAskLife;
	/// <summary>
	/// Start clears isGiftPictures and isScorePictures. The gift and leaderboard callbacks set them
	/// once their texture arrays hold placeholders that the picture coroutines can fill.
	/// </summary>
	[NonSerialized]
	public static bool isGiftPictures;
	[NonSerialized]
	public static UnityScript.Lang.Array lifeFriendsIDArray= new UnityScript.Lang.Array(new System.Object[] {
        typeof(string)
    });
	[NonSerialized]
	public static UnityScript.Lang.Array askLifeFriendsIDArray= new UnityScript.Lang.Array(new System.Object[] {
        typeof(string)
    });
	[NonSerialized]
	public static Texture2D sampleProfilePic;
	/// <summary>
	/// Raised by one in GiftConfirmCallback for each request deleted through ReceiveLife.
	/// </summary>
	[NonSerialized]
	public static int life;
	[NonSerialized]
	public static UnityScript.Lang.Array profilePictures= new UnityScript.Lang.Array();
	[NonSerialized]
	public static bool loaded;
	[NonSerialized]
	public static WWW url;
	[NonSerialized]
	public static WWW profilePictureInfo;
	[NonSerialized]
	public static string url1 = "https://graph.facebook.com/1234567890/picture";
	[NonSerialized]
	public static Texture profilePictures1;
	[NonSerialized]
	public static WWW pictureURL;
	[NonSerialized]
	public static int fbScore;
	[NonSerialized]
	public static bool isFBScoreUpdated;
	/// <summary>
	/// The leaderboard arrays are parallel by index and are sized and filled by
	/// FriendScoresCallback from the app's score list.
	/// </summary>
	[NonSerialized]
	public static string[] friendsScores;
	[NonSerialized]
	public static UnityScript.Lang.Array friendsScoresJSArray= new UnityScript.Lang.Array();
	[NonSerialized]
	public static string[] friendScoresID;
	[NonSerialized]
	public static string[] friendScoresName;
	[NonSerialized]
	public static int numberOfScores;
	[NonSerialized]
	public static Texture2D userTexture;
	[NonSerialized]
	public static Texture2D[] leaderboardUserTexture;
	[NonSerialized]
	public static Texture2D myProfilePicture;
	[NonSerialized]
	public static string myScore;
	[NonSerialized]
	public static bool isScorePictures;
	[NonSerialized]
	public static bool isLeaderboardLoaded;
	[NonSerialized]
	public static bool isGiftsLoaded;
	
	/// <summary>
	/// The flags are cleared before CallFBInit, so a completion that sets them afterwards is not
	/// overwritten. sampleProfilePic is a blank 64x64 texture.
	/// </summary>
	public virtual void  Start()
	{
		isScorePictures =false;
		isGiftPictures =false;
		isFBScoreUpdated =false;
		isLeaderboardLoaded =false;
		isGiftsLoaded =false;
		sampleProfilePic = new Texture2D(64, 64, TextureFormat.ARGB32, false);
		CallFBInit();
		Debug.Log("FBInit by" + FB.AppId);
	}
	
	public virtual void  Update()
	{
	}
	
	public static void  CallFBInit() {
		
		FB.Init(OnInitComplete, OnHideUnity, null);
	}
	
	/// <summary>
	/// Runs the three initial loads only when a session already exists; isInit is set either way.
	/// </summary>
	public static void  OnInitComplete() {
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
		if(FB.IsLoggedIn) // fb modules started only if we are logged in, otherwise it wont work
		{
			GetGiftRequests();
			GetFriendsScores();
			ReadFBScore();
		}
	}
	
	public static void  OnHideUnity(bool isGameShown) {
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	
	public static void  AskLifeRequest() {	
		Debug.Log("AskLifeRequest");
		// LifeRequestsCallback matches on the "asklife" data tag to sort this request into the
		// ask-life arrays.
		FB.AppRequest("Help me with a free potion", null, null, null, null, "asklife", "Free Potion Request", LogCallback);
	}
	
	//send life rquests back
	public static void  SendLifeBack(string[] a) {
		// Sends the request to the ids in a with the "life" tag, which the receiver's
		// LifeRequestsCallback counts as a potion gift.
		FB.AppRequest("Enjoy a free Potion", a, null, null, null, "life", "Free Potion", LogCallback);
	}
	
	
	//read gift requests
	public static void  GetGiftRequests() {
		Debug.Log("GetGiftRequests");
		// isGiftsLoaded is cleared only after the request is issued, and LifeRequestsCallback sets
		// it again once the reply is parsed.
		FB.API("/" + FB.UserId + "/apprequests", HttpMethod.GET, LifeRequestsCallback);
		isGiftsLoaded= false;
	}
	
	/// <summary>
	/// Makes two passes over data. The first counts tags to size the arrays, and the second fills
	/// them using separate running indices. Example: tags life, asklife, life, other give
	/// numberOfGifts 4, numberOfLife 2 and numberOfAskLife 1, and the "other" entry lands in no
	/// array.
	/// </summary>
	public static void  LifeRequestsCallback(FBResult response) {
		numberOfLife=0;
		numberOfAskLife=0;
		Debug.Log("GiftRequestsCallback");
		Debug.Log(response);
		Debug.Log(response.Text);
		SimpleJSON.JSONNode response1 = SimpleJSON.JSON.Parse(response.Text);
		numberOfGifts = response1["data"].Count;
		int i=0;
		
		for(i=0;i<(numberOfGifts);i++ ){
			if(response1["data"][i]["data"].Value == "life"){
				numberOfLife++;
			}else{
				if(response1["data"][i]["data"].Value == "asklife"){
					numberOfAskLife++;
				}
			}
		}
		lifeFriendsIDString = new string[numberOfLife];
		lifeFriends = new string[numberOfLife];
		lifeUserTexture = new Texture2D[numberOfLife];
		lifeRequestsID = new string[numberOfLife];
		askLifeFriendsIDString = new string[numberOfAskLife];
		askLifeUserTexture = new Texture2D[numberOfAskLife];
		askLifeFriends = new string[numberOfAskLife];
		askLifeRequestsID = new string[numberOfAskLife];
		Debug.Log("number of gift requests are " + numberOfGifts);
		
		int giftarrayIndex =0;
		int asklifearrayIndex=0;
		for(i=0; i<numberOfGifts; i++){
			if(response1["data"][i]["data"].Value == "life"){
				lifeFriends[giftarrayIndex] = response1["data"][i]["from"]["name"].Value;
				lifeFriendsIDString[giftarrayIndex] = response1["data"][i]["from"]["id"].Value;
				lifeRequestsID[giftarrayIndex] = response1["data"][i]["id"].Value;
				// A blank 64x64 texture stands in until GiftPictureCallback replaces it with the
				// downloaded picture.
				lifeUserTexture[giftarrayIndex] = new Texture2D(64, 64, TextureFormat.ARGB32, false);
				giftarrayIndex++;
			}
			if(response1["data"][i]["data"].Value == "asklife"){
				askLifeFriends[asklifearrayIndex] = response1["data"][i]["from"]["name"].Value;
				askLifeFriendsIDString[asklifearrayIndex] = response1["data"][i]["from"]["id"].Value;
				askLifeRequestsID[asklifearrayIndex] = response1["data"][i]["id"].Value;
				askLifeUserTexture[asklifearrayIndex] = new Texture2D(64, 64, TextureFormat.ARGB32, false);
				asklifearrayIndex++;
			}
		}

		
		isGiftPictures=true;
		isGiftsLoaded=true;
	}
	
	//get picture from gift requests
	public static System.Collections.IEnumerator GiftPictureCallback() {
		Debug.Log ("GiftPictureCallback");
		int j=0;
		while(j<numberOfLife){
			Debug.Log("calling successful");
			WWW url = new WWW("https://graph.facebook.com/" + lifeFriendsIDString[j] + "/picture");
			Debug.Log("url id is" + lifeFriendsIDString[j]);
			yield return url;
			Debug.Log("Yield Successful");
			lifeUserTexture[j] = url.texture;
			j++;
			
		}
		
		int k=0;
		
		while(k<numberOfAskLife){
			Debug.Log("calling successful");
			WWW url = new WWW("https://graph.facebook.com/" + askLifeFriendsIDString[k] + "/picture");
			Debug.Log("url is" + askLifeFriendsIDString[k]);
			yield return url;
			Debug.Log("Yield Successful");
			askLifeUserTexture[k] = url.texture;
			k++;
			
		}
	}
	
	//send confirmation of life requests acceptance + log for delete responses
	public static void  AcceptLifeRequests() {		
		int d=0;
		while(d<numberOfLife){
			FB.API("/"+ lifeRequestsID[d], HttpMethod.DELETE, lifeConfirmCallback);
			d++;
		}
		numberOfLife=0;
	}
	
	public static void  lifeConfirmCallback(FBResult response) {
		Debug.Log("lifeConfirmCallback");	
		if(response.Text=="true"){
			Debug.Log("Gift Request delete confirmation");	
			// Grants one potion per confirmed delete and copies the new balance into
			// PauseMenuScript.potionBalance.
			StoreInventory.GiveItem("currency_potion",1);
			PauseMenuScript.potionBalance = StoreInventory.GetItemBalance("currency_potion");
		}
		
	}
	
	public static void  askLifeConfirmCallback(FBResult response) {
		Debug.Log("lifeConfirmCallback");	
		if(response.Text=="true"){
			Debug.Log("Gift Request delete confirmation");	
		}
	}
	
	/// <summary>
	/// Runs the same deletion loop for ask-life requests, with no reward in the callback, and then
	/// zeroes numberOfAskLife.
	/// </summary>
	public static void  DeleteAskLifeRequests() {
		int d=0;
		while(d<numberOfAskLife){
			FB.API("/" + askLifeRequestsID[d], HttpMethod.DELETE, askLifeConfirmCallback);
			d++;
		}
		numberOfAskLife =0;
	}
	
	
	/// <summary>
	/// Deletes the ask-life requests as DeleteAskLifeRequests does, but leaves numberOfAskLife
	/// unchanged and only logs each reply.
	/// </summary>
	public static void  SendLifeRequest() {
		int d=0;
		while(d<numberOfAskLife){
			FB.API("/" + askLifeRequestsID[d], HttpMethod.DELETE, sendLifeConfirmCallback);
			d++;
		}
	}
	
	public static void  sendLifeConfirmCallback(FBResult response) {
		Debug.Log("sendLifeConfirmCallback");
		Debug.Log(response.Text);
	}
	
	
	public static void  ReceiveLife() {
		FB.API("/" + FB.UserId + "/apprequests", HttpMethod.GET, GiftCallback);
	}
	
	
	public static void  GiftCallback(FBResult response) {
		Debug.Log(response);
		Debug.Log(response.Text);
		
		//getting gift request information
		SimpleJSON.JSONNode response1 = SimpleJSON.JSON.Parse(response.Text);
		
		// Only the first entry of data is examined; any other pending requests wait for a later
		// call.
		if(response1["data"][0]["data"].Value == "life"){
			Debug.Log("Life request found");
			FB.API("/"+ response1["data"][0]["id"].Value, HttpMethod.DELETE, GiftConfirmCallback);
			Debug.Log ("Delete request has been called");
			Debug.Log("Request id is" + response1["data"][0]["id"].Value);
		}else{
			Debug.Log("No life request found");
		}
	}
	
	public static void  GiftConfirmCallback(FBResult response) {
		Debug.Log("Gift Request delete confirmation");	
		// Increments life on every reply, without checking the reply text as lifeConfirmCallback
		// does.
		life=life+1;
		Debug.Log("Life increased to: " + life);
	}
	
	
	public static void  Login() {
		FB.Login("publish_actions,email", LoginCallback);
	}
	
	/// <summary>
	/// After a successful login, runs the same three loads as OnInitComplete. It then records the
	/// login with ParseUtil, passing the user id, the access token and the local time.
	/// </summary>
	public static void  LoginCallback(FBResult response) {
		Debug.Log(response);
		Debug.Log("User id is " + FB.UserId);
		Debug.Log(response.Text);
		Debug.Log("User reached to LoginCallback function");
		// A cancelled or failed login leaves no user id to ask for.
		if(!FB.IsLoggedIn) return;
		GetGiftRequests();
		GetFriendsScores();
		ReadFBScore();
		ParseUtil.ParseLogin(FB.UserId, FB.AccessToken, DateTime.Now);
	}
	
	public static void  LogCallback(FBResult response) {
		Debug.Log(response);
		Debug.Log(response.Text);
	}
	
	
	public static void  GetProfilePicture() {
		url = new WWW("http://graph.facebook.com/" + FB.UserId.ToString() + "/picture");
		profilePictureInfo = new WWW("http://graph.facebook.com/" + FB.UserId.ToString() + "/picture?redirect=false");
		Debug.Log("www url " + url.url);
		// isDone is checked right after the requests are created, so the image is loaded only if
		// the download has already finished; loaded limits this to a single time.
		if(url.isDone && !loaded)
		{
			loaded = true;
			Texture2D profilePicture1 = new Texture2D(50, 50, TextureFormat.ARGB32, false);
			url.LoadImageIntoTexture(profilePicture1);
		}
	}
	
	
	//send api call to get profile picture
	public static void  ProfilePicture() {
		// DPCallback stores the returned texture in profilePictures1.
		FB.API("/" + FB.UserId + "/picture?width=50&height=50&return_ssl_resources=1", HttpMethod.GET, DPCallback);
	}
	
	public static string GetPictureURL(string facebookID, int width, int height, string type, bool secure)
	{
		string url = "https://graph.facebook.com/" + facebookID + "/picture";
		// query always starts with "&width=", so the "?g" prefix is always added. Example: id
		// "42", 50, 50 and a null type give a path ending in
		// 42/picture?g&width=50&height=50&access_token= followed by the current token.
		string query = "&width=" + width.ToString();
		query += "&height=" + height.ToString();
		query += type != null ? "&type=" + type : "";
		query += "&access_token=" + FB.AccessToken;
		if (query != "")
		{
			url += ("?g" + query);
		}
		return url;
	}
	
	//callback function to handle profile picture testing with texture
	public static void  DPCallback(FBResult response) {
		Debug.Log(response);
		Debug.Log(response.Text);
		
		Debug.Log("DPCallback");
		Debug.Log("no error while getting profile picture");
		profilePictures1 = response.Texture;
	}
	
	/// <summary>
	/// Expects JSON of the form picture.data.url and waits for that URL to download, leaving the
	/// result in pictureURL.
	/// </summary>
	public static System.Collections.IEnumerator ProfilePictureCallback(FBResult response) {
		SimpleJSON.JSONNode response1 = SimpleJSON.JSON.Parse(response.Text);
		string pictureURL1 = response1["picture"]["data"]["url"].Value;
		Debug.Log("Picture url is" + pictureURL1);
		pictureURL = new WWW(pictureURL1);
		Debug.Log("Progress: " + pictureURL.progress);
		yield return pictureURL;
		Debug.Log("Completed: " + pictureURL.isDone);
	}
	
	
	public static void  ReadFBScore() {
		Debug.Log("ReadFBScore");
		FB.API("/" + FB.UserId + "/scores", HttpMethod.GET, ReadFBScoreCallback);
	}
	
	public static void  ReadFBScoreCallback(FBResult response) {
		
		Debug.Log("ReadFBScoreCallback");
		Debug.Log(response.Text);
		//getting gift request information
		SimpleJSON.JSONNode response1 = SimpleJSON.JSON.Parse(response.Text);
		
		string scoreText = null;
		// When the first data entry compares equal to null, the score falls back to "0". Otherwise
		// its score string goes to int.Parse, which throws if the text is not an integer, and
		// isFBScoreUpdated then stays unset.
		if(response1["data"][0]==null){
			scoreText = "0";
		}else{
			scoreText = response1["data"][0]["score"].Value;
		}
		
		fbScore = int.Parse(scoreText);
		
		isFBScoreUpdated=true;
	}
	
	
	
	
	
	
	
	
	//new api to post the score FB Score
	
	
	public static void  PostScoreOnFB(int score) {
		Debug.Log("PostScoreOnFB");
		var score1 = new System.Collections.Generic.Dictionary<string, string>();
		// The score is sent as its decimal string in the form field "score".
		score1["score"] = score.ToString();
		FB.API("/" + FB.UserId + "/scores", HttpMethod.POST, ScoreCallback, score1);
	}
	
	public static void  PostAchievement(int objNo) {
		if (FB.IsLoggedIn) {
			var achievements = new System.Collections.Generic.Dictionary<string, string>();
			// The achievement URL is built from objNo; for example, objNo 3 gives a path ending in
			// /3.html.
			achievements["achievement"] = "http://game-site.example/achievements/" + objNo.ToString () + ".html";
			Debug.Log("achievement url is: " + achievements["achievement"]);
			FB.API("/" + FB.UserId + "/achievements", HttpMethod.POST, AchievementCallback, achievements);
		}
	}
	
	public static void  AchievementCallback(FBResult response) {
	}
	
	public static void  ScoreCallback(FBResult response) {
		Debug.Log("ScoreCallback");
		Debug.Log("Score API callback is: " + response.Text);
	}
	
	public static void  GetFriendsScores() {
		// Requests scores under the app id rather than the user id, and FriendScoresCallback turns
		// the result into the leaderboard.
		FB.API("/"+ FB.AppId +"/scores",HttpMethod.GET, FriendScoresCallback);
		isLeaderboardLoaded=false;
	}
	
	
	//loads the profile pictures of all leaderboard players
	public static System.Collections.IEnumerator ScorePictureCallback() {
		Debug.Log("number of players " + numberOfScores);
		int h=0;
		while(h<numberOfScores){
			Debug.Log("calling successful");
			WWW url = new WWW("https://graph.facebook.com/" + friendScoresID[h] + "/picture");
			yield return url;
			Debug.Log("Yield Successful");
			leaderboardUserTexture[h] = url.texture;
			
			if(friendScoresID[h]==FB.UserId){
				Debug.Log("user's profile picture");
				myProfilePicture = leaderboardUserTexture[h];
			}
			h++;
			
		}
	}
	
	public static System.Collections.IEnumerator MyProfilePicture() {
		Debug.Log("MyProfilePicture");
			WWW url = new WWW("https://graph.facebook.com/" + FB.UserId + "/picture");
			yield return url;
			Debug.Log("Yield Successful");
			myProfilePicture = url.texture;
	}
	
	
	
	//callback for leaderboard
	
	public static void  FriendScoresCallback(FBResult response) {
		Debug.Log(response.Text);
		Debug.Log(response);
		SimpleJSON.JSONNode response1 = SimpleJSON.JSON.Parse(response.Text);
		numberOfScores = response1["data"].Count;
		friendsScores = new string[numberOfScores];
		friendScoresID = new string[numberOfScores];
		friendScoresName = new string[numberOfScores];
		leaderboardUserTexture = new Texture2D[numberOfScores];
		Debug.Log("leaderboard array length " + leaderboardUserTexture.Length);
		myProfilePicture = new Texture2D(64, 64, TextureFormat.ARGB32, false);
		for(int q=0; q<numberOfScores; q++){
			friendScoresID[q] = response1["data"][q]["user"]["id"].Value;
			friendScoresName[q] = response1["data"][q]["user"]["name"].Value;
			friendsScores[q] = response1["data"][q]["score"].Value;
			leaderboardUserTexture[q] = new Texture2D(64, 64, TextureFormat.ARGB32, false);
			Debug.Log(friendScoresID[q] + " and user id is " + FB.UserId);
			if(friendScoresID[q] == FB.UserId){
				myProfilePicture = leaderboardUserTexture[q];
				myScore = friendsScores[q];
			}
		}
		isLeaderboardLoaded= true;
		isScorePictures=true;
	}
	
	public static void  GetUserData() {
		
		// ProfileDataCallback reads these same fields and passes them to
		// ParseScript.ProfileUpdate.
		FB.API("/" + FB.UserId + "?fields=id,name,gender,email,username,locale", HttpMethod.GET, ProfileDataCallback);
	}
	public static void  ProfileDataCallback(FBResult response) {
		Debug.Log(response.Text);
		Debug.Log(response);
		SimpleJSON.JSONNode response1 = SimpleJSON.JSON.Parse(response.Text);
		string userName = null;
		string email = null;
		string gender = null;
		string username = null;
		string locale = null;
		userName = response1["name"].Value;
		email = response1["email"].Value;
		gender = response1["gender"].Value;
		username = response1["username"].Value;
		locale = response1["locale"].Value;
		
		ParseScript.ProfileUpdate(userName, email, gender, username, locale);
	}
	
	public static System.Collections.IEnumerator TakeScreenshot(int score) {
		// Waiting for the end of the frame lets ReadPixels copy the fully rendered frame. The
		// temporary texture is destroyed once it has been encoded to PNG.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);
		
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "hungryhamster.png" );
		wwwForm.AddField("message", "Hooreh! I scored " + score + " in Hungry Hamster :)");
		
		// Uploads the PNG and a message containing the score as a multipart form.
		FB.API2("/"+ FB.UserId+"/photos", HttpMethod.POST, ScreenShotCallback, wwwForm);
	}
	
	public static void  ScreenShotCallback(FBResult response) {
		Debug.Log(response.Text);
	}
	
	public static void  ScoreSharing(int score) {
		// Posts a feed story with a store link and the score in its text.
		FB.Feed("", "play.google.com/store/apps/details?id=com.ZenlaVel.HungryHamster", "Check out my new highscore Hungry Hamster", "I just scored " + score + " in Hungry Hamster", "", "", "", "", "", "Score", null, LogCallback);
	}
	
	public static void  LoginFromLeaderboard() {
		// Logs in the same way as Login, but the callback skips the ParseUtil login record.
		FB.Login("publish_actions,email", LeaderboardLoginCallback);
	}
	
	public static void  LeaderboardLoginCallback(FBResult response) {
		Debug.Log(response.Text);
		if(!FB.IsLoggedIn) return;
		GetGiftRequests();
		GetFriendsScores();
		ReadFBScore();
	}
	
	public static void  LoginFromGifts() {
		// Logs in the same way as Login, but the callback skips the ParseUtil login record.
		FB.Login("publish_actions,email", GiftsLoginCallback);
	}
	
	public static void  GiftsLoginCallback(FBResult response) {
		Debug.Log(response.Text);
		if(!FB.IsLoggedIn) return;
		GetGiftRequests();
		GetFriendsScores();
		ReadFBScore();
	}
}
