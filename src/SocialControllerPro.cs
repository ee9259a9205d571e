/*
 * Posts a Facebook link or screenshot through one shared instance and reports the outcome to the
 * receiver from setReceiver, which must be set first. Without a login it logs in with
 * publish_actions and posts only if that succeeds.
 */
using System;

public class SocialControllerPro {
	public const string SCREENSHOT_FILE = "screenshot.png";
	static SocialControllerPro instance;
	public static SocialControllerPro Instance { get { return instance ?? (instance = new SocialControllerPro()); } }
	SocialControllerInterface receiver;

	public void setReceiver(SocialControllerInterface r) {
		receiver = r;
	}

	public void postFBScreenShot(string link, string title, string description, string pictureUrl, bool withScreenshot) {
		Action<FBResult> answer = r => {
			if (r.Cancelled) receiver.postCanceled();
			else if (r.Error != null) receiver.postFailed();
			else receiver.postSuccess();
		};
		Action post = () => {
			// The screenshot post uses title and link as its caption and ignores description and
			// pictureUrl.
			if (withScreenshot) FB.PostPhoto(SCREENSHOT_FILE, title + " " + link, answer);
			else FB.Feed(link, title, description, pictureUrl, answer);
		};
		if (FB.IsLoggedIn) post();
		else FB.Login("publish_actions", r => { if (FB.IsLoggedIn) post(); else receiver.authorizationFailed(); });
	}
}
