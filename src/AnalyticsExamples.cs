/*
 * Logs a screen view through the assigned GoogleAnalyticsV4 on Start, and an event hit each time
 * On_Click runs.
 */
using UnityEngine;

public class AnalyticsExamples : MonoBehaviour {

	public GoogleAnalyticsV4 googleAnalytics;

	void Start () {
		googleAnalytics.LogScreen ("<name of the screen>");
	}

	public void On_Click() {
		googleAnalytics.LogEvent (new EventHitBuilder ()
			.SetEventCategory ("<category of your event>")
			.SetEventAction ("<name of your event>")
		);
	}
}
