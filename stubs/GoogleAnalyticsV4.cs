// Stand-in for the Google Analytics plugin: sends nothing, writes each hit to the console.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {

	public void LogScreen (string title) {
		Console.WriteLine("Analytics screen: " + title);
	}

	public void LogEvent (EventHitBuilder builder) {
		Console.WriteLine("Analytics event: " + builder.category + ", " + builder.action);
	}
}

public class EventHitBuilder {

	internal string category, action;

	public EventHitBuilder SetEventCategory (string eventCategory) {
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction (string eventAction) {
		action = eventAction;
		return this;
	}
}
