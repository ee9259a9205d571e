using UnityEngine;

public static class InAppController {
	// the named methods take no argument
	public static void checkInternetConnectionWithInit(GameObject receiver, string methodIfConnected, string argument, float seconds, string methodIfNot) {
		receiver.SendMessage(ConnectionChecker.isConnectedToInternet() ? methodIfConnected : methodIfNot, null, SendMessageOptions.DontRequireReceiver);
	}
}
