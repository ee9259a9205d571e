/*
 * Decides when to ask the player to rate the game from counters kept in prefs, and opens the store
 * page when the player agrees. The caller records each shown prompt with saveRaterDisplayed, which
 * stores the level count that the next ask is measured from.
 */
using UnityEngine;

public class RaterController : MonoBehaviour {
  	public static string iosReviewURL = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=";
	public static string iosReviewURLiOS7 = "itms-apps://itunes.apple.com/app/id";
	public static string iosReviewURLiOS8 = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=";
	public static string iosReviewURLiOS8Sufix = "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";
	
	public static bool ios7ByDefault = true;
	
	public static string androidRatingUrl = "market://details?id=";
	public static string androidRatingUrlSufix = "/";
	
	public static int requiredLevelLoadsFirstTime = 12;
	public static int requiredLevelLoadsNextTime = 60; //after showing
	public static int maxAskCount = 2;

	public static bool recordRequired = true; //if true, record run is required to rate
	public static int starsRequired = 1; //how many stars required
	
	public static bool shouldAskForRater(bool isrecord, int stars) {
		// A non-record run blocks the prompt only while recordRequired is set.
		if (!isrecord && recordRequired) {
			return false;
		}
		if (stars < starsRequired) {
			return false;
		}
		if (PrefsKeysMain.getRaterYesWasClicked()==true) {
			return false;
		}
		int levelsLoaded = PrefsKeysMain.getLevelsLoaded(0);
		int raterWasAskedAt = PrefsKeysMain.getRaterWasAskedAtSceneCount(0);
		int raterAskedCount = PrefsKeysMain.getRaterAskedCount(0);
		if (raterAskedCount >= maxAskCount) {
			return false;
		}
		// With defaults, a player never asked passes after 13 loaded levels; after one ask at 20
		// loads, asking again needs more than 80; a second ask stops it for good.
		if ((raterAskedCount == 0) && (levelsLoaded > requiredLevelLoadsFirstTime)) {
			return true;
		}
		if ((raterAskedCount > 0) && (levelsLoaded > requiredLevelLoadsNextTime+raterWasAskedAt)) {
			return true;
		}
		
		return false;
	}
	
	public static void saveRaterDisplayed() {
		PrefsKeysMain.increaseRaterAskedCount(1);
 		PrefsKeysMain.setRaterWasAskedAtSceneCount(PrefsKeysMain.getLevelsLoaded(0));
	}
	
	public static void raterYesClicked() {
		// Records the yes first so shouldAskForRater never asks again, then opens the Android
		// market link built from the package ID.
		PrefsKeysMain.setRaterYesWasClicked(true);
		string link = androidRatingUrl+"com.example.pigsimulator";
		Application.OpenURL(link);
	}
}
