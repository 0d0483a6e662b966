// Stand-in for the Flurry analytics agent, written for this project from the scripts' calls; not
// the maker's code. Nothing leaves the machine: each call is printed.
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void logEvent(string eventName) { Engine.Print("analytics: event " + eventName); }
	public void onStartSession(string apiKey) { Engine.Print("analytics: session start"); }
	public void onEndSession() { Engine.Print("analytics: session end"); }
	public void onPageView() { Engine.Print("analytics: page view"); }
	public void setContinueSessionMillis(long millis) { }
}
