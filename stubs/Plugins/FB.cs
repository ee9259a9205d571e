// Stand-in for the Facebook SDK: signing in and posting happen at once, nothing leaves the machine.
// It signs in and posts unless its host sets Next to another answer.
using System;
using UnityEngine;

public class FBResult {
	public bool Cancelled;
	public string Error;
}

public static class FB {
	public enum Answer { Done, SignInDeclined, PostCancelled, PostFailed }
	public static Answer Next;
	public static bool IsLoggedIn;

	public static void Login(string scope, Action<FBResult> callback) {
		IsLoggedIn = Next != Answer.SignInDeclined;
		Debug.Log("Facebook login: " + scope);
		callback(new FBResult { Cancelled = !IsLoggedIn });
	}

	public static void Feed(string link, string linkName, string linkDescription, string picture, Action<FBResult> callback) {
		post("link " + link + " \"" + linkName + "\" \"" + linkDescription + "\" picture " + picture, callback);
	}

	public static void PostPhoto(string file, string caption, Action<FBResult> callback) {
		post("photo " + file + " \"" + caption + "\"", callback);
	}

	// A post needs a signed-in user.
	static void post(string what, Action<FBResult> callback) {
		FBResult result = new FBResult();
		if (!IsLoggedIn || Next == Answer.PostFailed) result.Error = "post failed";
		else if (Next == Answer.PostCancelled) result.Cancelled = true;
		else Debug.Log("Facebook post: " + what);
		callback(result);
	}
}
