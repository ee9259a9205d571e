// Stand-in for the Google Analytics plug-in: nothing is sent, each hit is one log line.
using UnityEngine;

public class GoogleAnalytics {
	public static GoogleAnalytics Client { get; } = new GoogleAnalytics();

	public void SendEventHit(string category, string action, string label, int value) {
		Debug.Log("Analytics event: " + category + " " + action + " " + label + " " + value);
	}

	public void SendSocialHit(string network, string action, string target) {
		Debug.Log("Analytics social: " + network + " " + action + " " + target);
	}
}
