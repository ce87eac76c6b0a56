// Stand-in for the Google Analytics plug-in (analytics): not rebuilt. Each hit is written to the log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen (AppViewHitBuilder builder)
	{
		Debug.Log ("Analytics screen " + builder.hit);
	}

	public void LogEvent (EventHitBuilder builder)
	{
		Debug.Log ("Analytics event " + builder.hit);
	}
}

public class AppViewHitBuilder
{
	/// <summary>
	/// The stub's setters append to one logged string; the plug-in's builders keep each field
	/// separately.
	/// </summary>
	internal string hit = string.Empty;

	public AppViewHitBuilder SetScreenName (string screenName)
	{
		hit += screenName;
		return this;
	}

	public AppViewHitBuilder SetCustomDimension (int dimensionNumber, string value)
	{
		hit += " dimension " + dimensionNumber + "=" + value;
		return this;
	}
}

public class EventHitBuilder
{
	internal string hit = string.Empty;

	public EventHitBuilder SetEventCategory (string eventCategory)
	{
		hit += eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction (string eventAction)
	{
		hit += " " + eventAction;
		return this;
	}
}
