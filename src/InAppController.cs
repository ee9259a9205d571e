using UnityEngine;

public static class InAppController {
	// the named methods take no argument; connected: the next frame, not connected: after seconds (the check timed out)
	public static void checkInternetConnectionWithInit(GameObject receiver, string methodIfConnected, string argument, float seconds, string methodIfNot) {
		bool connected = ConnectionChecker.isConnectedToInternet();
		receiver.GetComponent<MonoBehaviour>().Invoke(connected ? methodIfConnected : methodIfNot, connected ? 0f : seconds);
	}
}
