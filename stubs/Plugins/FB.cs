// Stand-in for the Facebook SDK: signing in and posting happen at once, nothing leaves the machine.
using System;
using UnityEngine;

public static class FB {
	public static bool IsLoggedIn;

	public static void Login(string scope, Action<bool> callback) {
		IsLoggedIn = true;
		Debug.Log("Facebook login: " + scope);
		callback(true);
	}

	public static void Feed(string link, string linkName, string linkDescription, string picture, Action<bool> callback) {
		post("link " + link + " \"" + linkName + "\" \"" + linkDescription + "\" picture " + picture, callback);
	}

	public static void PostPhoto(string file, string caption, Action<bool> callback) {
		post("photo " + file + " \"" + caption + "\"", callback);
	}

	// A post needs a signed-in user.
	static void post(string what, Action<bool> callback) {
		if (IsLoggedIn) Debug.Log("Facebook post: " + what);
		callback(IsLoggedIn);
	}
}
