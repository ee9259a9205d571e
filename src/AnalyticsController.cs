/*
 * Sends Google Analytics event hits for scores, stars, scene and level launches, time challenges,
 * social and leaderboard clicks, interactions and purchases. Most reporters first check a stored
 * switch in PrefsKeysAnalytics and return at once when it is off. The enable methods set those
 * switches and report each change. Counted reporters add to a stored per-event counter through
 * addEventsReported before sending anything. When the new total equals the amount just added, they
 * also send a one-off "first" hit, then a "total" hit on every call. The string fields supply the
 * category, action and label texts and the counter keys.
 */
using UnityEngine;

public class AnalyticsController {
  private static string score_tag = "score";
  private static string highscore_tag = "highScore";
  private static string score_tag_action = "timeChallengeScore";
  
  private static string record_tag_action = "timeChallengeRecord";
  
  private static string starsAchieved1 = "1StarAchievedFirstTime";
  private static string starsAchieved2 = "2StarsAchievedFirstTime";
  private static string starsAchieved3 = "3StarsAchievedFirstTime";
  private static string starsReportingEnabled = "starsReportingEnabled";
  
  private static string behaviour_tag = "behaviour";
  private static string sceneLaunched = "sceneLaunched";
  /// <summary>
  /// These suffixes are appended to scene names and interaction IDs to form labels. launchedFirst
  /// is also the action text of the first-launch hit in reportLevelLaunched.
  /// </summary>
  private static string launchedFirst = "_launchedFirst";
  private static string launchedTotal = "_launchedTotal";
  private static string sceneReportingEnabled = "sceneReportingEnabled";
  
  private static string gameflow = "gameflow";
  private static string gameflowReportingEnabled = "GameflowReportingEnabled";
  /// <summary>
  /// The level suffixes are joined to "gameflow" plus the level name to form counter keys, and they
  /// also serve as action texts of the gameflow hits.
  /// </summary>
  private static string lvlLaunchedFirst = "_launchedFirst";
  private static string lvlLaunchedTotal = "_launchedTotal";
  private static string lvlTCStartedFirst = "_TCStartedFirst";
  private static string lvlTCStartedTotal = "_TCStartedTotal";
  private static string lvlTCFinishedFirst = "_TCFinishedFirst";
  private static string lvlTCFinishedTotal = "_TCFinishedTotal";
  
  private static string interaction_tag = "interactions";
  
  private static string social_tag = "social";
  private static string socialReportingEnabled = "SocialReportingEnabled";
  
  /// <summary>
  /// Each click name is both an action text and, prefixed with social_tag, a counter key; for
  /// example "social" + "facebook_ClickedTotal" gives the key "socialfacebook_ClickedTotal".
  /// </summary>
  private static string facebookClickedFirst = "facebook_ClickedFirst";
  private static string facebookClickedCnt = "facebook_ClickedTotal";
  private static string twitterClickedFirst = "twitter_ClickedFirst";
  private static string twitterClickedCnt = "twitter_ClickedTotal";
  private static string everyplayButtonClickedFirst = "everyplay_ClickedFirst";
  private static string everyplayButtonClickedTotal = "everyplay_ClickedTotal";
  
  private static string facebookShareClickedFirst = "facebook_ShareClickedFirst";
  private static string facebookShareClickedTotal = "facebook_ShareClickedTotal";
  private static string facebookShareSuccessFirst = "facebook_ShareSuccessFirst";
  private static string facebookShareSuccessTotal = "facebook_ShareSuccessTotal";
  private static string facebookShareRewardedFirst = "facebook_ShareRewardedFirst";
  private static string facebookShareRewardedTotal = "facebook_ShareRewardedTotal";
  
  private static string twitterShareClickedFirst = "twitter_ShareClickedFirst";
  private static string twitterShareClickedTotal = "twitter_ShareClickedTotal";
  
  private static string everyplayReplayClickedFirst = "everyplay_ReplayFirst";
  private static string everyplayReplayClickedTotal = "everyplay_ReplayTotal";
  
  private static string moregamesClickedFirst = "moregames_ClickedFirst";
  private static string moregamesClickedCnt = "moregames_ClickedTotal";
  private static string buyFullClickedFirst = "buyfull_ClickedFirst";
  private static string buyFullClickedCnt = "buyfull_ClickedTotal";
  
  private static string leaderboardsReportingEnabled = "leaderboardsReportingEnabled";
  private static string LeaderboardsAndMore = "leaderboards";
  private static string leaderboardsClickedFirst = "leaderboards_ClickedFirst";
  private static string leaderboardsClickedCnt= "leaderboards_ClickedTotal";
  private static string leaderboardsAuthedFirst= "leaderboards_ClickedAuthedFirst";
  private static string leaderboardsAuthedCnt= "leaderboards_ClickedAuthedTotal";

  private static string stars_tag = "firstTimeStars";
  private static string facebook_link_post_tag = "facebook link post";
  private static string facebook_tag = "facebook";
  private static string buy_tag = "buyItem";

  public static string character_tag = "character";
  public static string hat_tag = "hat";
  public static string collar_tag = "collar";
  public static string shoes_tag = "shoes";
  public static string glasses_tag = "glasses";
  public static string level_tag = "level";

  /// <summary>
  /// This is public and not readonly, so it can change at runtime; reportScore treats a value of 0
  /// or below as no cap at all.
  /// </summary>
  public static int maxScoreValue = 50000;

  //in-app
  private static string in_app_tag = "inAppPurchase";
  private static string in_app_bought_tag = "inappBought";
  /// <summary>
  /// first_inapp is the category of every hit sent by reportFirstInapp, and the fields after it are
  /// its action or label texts.
  /// </summary>
  private static string first_inapp = "FirstInappv1000";
  private static string first_inapp_time_played = "timePlayed";
  private static string first_inapp_tc_finished = "tcFinished";
  private static string first_inapp_levels_launched = "levelsLaunched";
  private static string first_inapp_gems_owned = "gemsOwned";
  private static string first_inapp_gems_collected = "gemsCollected";
  private static string first_inapp_scene = "scene";

  public static void reportScore(string level, int score_int, string characterName, bool isRecord) {
    // Scores above the cap are dropped without a hit. With the cap at 50000, a score of 50001
    // returns here and 50000 is sent.
    if(score_int > maxScoreValue && maxScoreValue > 0)
      return;
    if(GoogleAnalytics.Client!=null) {
			// A record goes under the high-score category with a fixed action text. Any other
			// score carries the character name as its action. Both send the score as the event
			// value.
			if (isRecord) {
				GoogleAnalytics.Client.SendEventHit(highscore_tag, level, record_tag_action, score_int);	
			} else {
				GoogleAnalytics.Client.SendEventHit(score_tag, level, characterName, score_int);
			}
		}
  }
  
  /// <summary>
  /// Only 1, 2 or 3 stars send a hit. Values outside 0..3, or a disabled stars switch, return at
  /// once. A count of 0 passes the guard and is logged but matches no branch. The category names
  /// the star count, and the event value carries the number of time challenges finished.
  /// </summary>
  public static void reportStarsAchieved(string level, int starsCount, int timChallengesFinished) {
    if(starsCount > 3 || starsCount < 0 || !PrefsKeysAnalytics.GetStarsReportingEnabled())
      return;
    StaticHelpers.Log("AnalyticsController.reportStars: "+starsCount+" lvl : "+level);
    if(starsCount == 1)
      GoogleAnalytics.Client.SendEventHit(starsAchieved1, level, stars_tag, timChallengesFinished);
    else if(starsCount == 2)
      GoogleAnalytics.Client.SendEventHit(starsAchieved2, level, stars_tag, timChallengesFinished);
    else if(starsCount == 3)
      GoogleAnalytics.Client.SendEventHit(starsAchieved3, level, stars_tag, timChallengesFinished);
  }
  public static void reportSceneLaunched(string sceneName) {
    if(PrefsKeysAnalytics.GetSceneReportingEnabled()) {
      StaticHelpers.Log("AnalyticsController.reportScene: "+sceneName);
      // The counter key joins category, action text and scene name: "behaviour" + "sceneLaunched"
      // + "Menu" gives "behavioursceneLaunchedMenu", so each scene counts separately. A result of
      // 1 means no launch was stored for this key before.
      int eventCnt = PrefsKeysAnalytics.addEventsReported(behaviour_tag + sceneLaunched + sceneName, 1);
      if(eventCnt == 1) {
        StaticHelpers.Log("AnalyticsController.reportSceneFirst: "+sceneName);
        GoogleAnalytics.Client.SendEventHit(behaviour_tag, sceneLaunched, sceneName + launchedFirst, 1);
      }
      // The total hit is sent on every call, including the first.
      GoogleAnalytics.Client.SendEventHit(behaviour_tag, sceneLaunched, sceneName + launchedTotal, 1);
    }
  }

  /// <summary>
  /// value lets one call count several launches. The counter grows by value, and the total hit
  /// carries that value.
  /// </summary>
  public static void reportLevelLaunched(string levelName, int value = 1) {
    if(!PrefsKeysAnalytics.GetGameflowReportingEnabled())
      return; 
    StaticHelpers.Log("AnalyticsController.reportLevelLaunched: "+levelName + " val: "+value);
    int valueUpdated =
      PrefsKeysAnalytics.addEventsReported(gameflow + levelName+lvlLaunchedTotal, value);
    // The new total equals value only when the stored count was 0 before this call. With value 3,
    // the first call stores 3 and sends the first hit; the next call stores 6 and does not. The
    // first hit always carries 1.
    if(valueUpdated == value) {
      StaticHelpers.Log("AnalyticsController.reportLevelLaunchedFirst: "+levelName);
      GoogleAnalytics.Client.SendEventHit(gameflow, levelName, launchedFirst, 1);
    }
    GoogleAnalytics.Client.SendEventHit(gameflow, levelName, lvlLaunchedTotal, value);
  }
  
  public static void reportTimeChallenge(string levelName, bool isFinished, int value = 1) {
    if(!PrefsKeysAnalytics.GetGameflowReportingEnabled())
      return;
    StaticHelpers.Log("AnalyticsController.reportTC: "+levelName + " finished: "+isFinished);
    // Started and finished runs keep separate counters and hit names, and isFinished picks which
    // pair is used. The first-time test works as in reportLevelLaunched.
    if(isFinished) {
      if(PrefsKeysAnalytics.addEventsReported(gameflow + levelName+lvlTCFinishedTotal, value) == value) {
        StaticHelpers.Log("AnalyticsController.reportTCFirst: "+levelName + " finished: "+true);
        GoogleAnalytics.Client.SendEventHit(gameflow, levelName, lvlTCFinishedFirst, 1);
      }
      GoogleAnalytics.Client.SendEventHit(gameflow, levelName, lvlTCFinishedTotal, value);
    }
    else {
      if(PrefsKeysAnalytics.addEventsReported(gameflow + levelName+lvlTCStartedTotal, value) == value) {
        StaticHelpers.Log("AnalyticsController.reportTCFirst: "+levelName + " finished: "+false);
        GoogleAnalytics.Client.SendEventHit(gameflow, levelName, lvlTCStartedFirst, 1);
      }
      GoogleAnalytics.Client.SendEventHit(gameflow, levelName, lvlTCStartedTotal, value);
    }
  }
  
  public static void reportTwitterShareClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    // The counter is kept per button, not per scene, so the first hit goes out once across all
    // scenes. The scene name is only the label. The click and share reporters below follow the
    // same gate, counter, first hit and total hit sequence.
    if(PrefsKeysAnalytics.addEventsReported(social_tag+twitterShareClickedTotal, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(social_tag, twitterShareClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, twitterShareClickedTotal, sceneName, 1);
  }
  public static void reportTwitterClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    StaticHelpers.Log("AnalyticsController.twitterClicked: "+sceneName);
    if(PrefsKeysAnalytics.addEventsReported(social_tag+twitterClickedCnt, 1) == 1) {
      StaticHelpers.Log("AnalyticsController.twitterClickedFirst: "+sceneName);
      GoogleAnalytics.Client.SendEventHit(social_tag, twitterClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, twitterClickedCnt, sceneName, 1);
  }
  public static void reportFacebookClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+facebookClickedCnt, 1) == 1) {
      GoogleAnalytics.Client.SendEventHit(social_tag, facebookClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, facebookClickedCnt, sceneName, 1);
  }
  public static void reportMoregamesClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+moregamesClickedCnt, 1) == 1) {
      GoogleAnalytics.Client.SendEventHit(social_tag, moregamesClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, moregamesClickedCnt, sceneName, 1);
  }

  public static void reportBuyFullClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+buyFullClickedCnt, 1) == 1) {
      GoogleAnalytics.Client.SendEventHit(social_tag, buyFullClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, buyFullClickedCnt, sceneName, 1);
  }
  public static void reportFacebookShareClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+facebookShareClickedTotal, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(social_tag, facebookShareClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, facebookShareClickedTotal, sceneName, 1);
  }

  public static void reportFacebookShareSuccess(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+facebookShareSuccessTotal, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(social_tag, facebookShareSuccessFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, facebookShareSuccessTotal, sceneName, 1);
  }
  
  public static void reportFacebookShareRewarded(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+facebookShareRewardedTotal, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(social_tag, facebookShareRewardedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, facebookShareRewardedTotal, sceneName, 1);
  }
  
  public static void reportEveryplayButtonClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+everyplayButtonClickedTotal, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(social_tag, everyplayButtonClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, everyplayButtonClickedTotal, sceneName, 1);
  }
  /// <summary>
  /// Leaderboard reporters use their own switch and their own category instead of the social ones.
  /// </summary>
  public static void reportLeaderboardsButtonClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetLeaderboardsReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(LeaderboardsAndMore+leaderboardsClickedCnt, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(LeaderboardsAndMore, leaderboardsClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(LeaderboardsAndMore, leaderboardsClickedCnt, sceneName, 1);
  }
  public static void reportLeaderboardsButtonAuthed(string sceneName) {
    if(!PrefsKeysAnalytics.GetLeaderboardsReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(LeaderboardsAndMore+leaderboardsAuthedCnt, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(LeaderboardsAndMore, leaderboardsAuthedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(LeaderboardsAndMore, leaderboardsAuthedCnt, sceneName, 1);
  }
  public static void reportEveryplayReplayClicked(string sceneName) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    if(PrefsKeysAnalytics.addEventsReported(social_tag+everyplayReplayClickedTotal, 1) == 1) {
       GoogleAnalytics.Client.SendEventHit(social_tag, everyplayReplayClickedFirst, sceneName, 1);
    }
    GoogleAnalytics.Client.SendEventHit(social_tag, everyplayReplayClickedTotal, sceneName, 1);
  }

  /// <summary>
  /// This is gated by the social switch. The counter is kept per level and interaction under the
  /// key "interactions" + level + interactionID. The first and total hits differ only by the suffix
  /// on the label.
  /// </summary>
  public static void reportInteractionCompleted(string interactionID, string level) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;
    int eventCnt = PrefsKeysAnalytics.addEventsReported(interaction_tag + level + interactionID, 1);
    if(eventCnt == 1) {
      GoogleAnalytics.Client.SendEventHit(interaction_tag, level, interactionID + launchedFirst, 1);
    }
    GoogleAnalytics.Client.SendEventHit(interaction_tag, level, interactionID + launchedTotal, 1);
  }

  /// <summary>
  /// Sends a social hit rather than an event, passing the user id as both of its last two
  /// arguments. Nothing is sent while the client is null.
  /// </summary>
  public static void reportFacebookTry(string facebook_userid) {

    if(GoogleAnalytics.Client!=null) {
      GoogleAnalytics.Client.SendSocialHit(facebook_link_post_tag, facebook_userid, facebook_userid);
    }
  }
  
/// <summary>
/// There is no switch check and no counter, so each call sends one hit with value 1.
/// </summary>
public static void reportBuy(string category, string item_name) {
        if(GoogleAnalytics.Client!=null) {
            GoogleAnalytics.Client.SendEventHit(buy_tag, category, item_name, 1);
        }
    }

  /// <summary>
  /// The price goes out as the event value, with a fixed category and action; the item name is the
  /// label.
  /// </summary>
  public static void reportInapp(string item_name, int inapp_price) {
        if(GoogleAnalytics.Client!=null) {
            GoogleAnalytics.Client.SendEventHit(in_app_tag, in_app_bought_tag, item_name, inapp_price);
        }
    }

  /// <summary>
  /// Sends a snapshot of player stats under the FirstInapp category, one hit per stat, with the
  /// item name as the action. It keeps no counter of its own, so each call sends the full set.
  /// </summary>
  public static void reportFirstInapp(string inapp_name) {
    if(!PrefsKeysAnalytics.GetSocialReportingEnabled())
      return;

    GoogleAnalytics.Client.SendEventHit(first_inapp, inapp_name, first_inapp_gems_collected, PrefsKeysMain.getTotalGemsCollected(0));
    GoogleAnalytics.Client.SendEventHit(first_inapp, inapp_name, first_inapp_gems_owned, PrefsKeysMain.getGems(0));
    GoogleAnalytics.Client.SendEventHit(first_inapp, inapp_name, first_inapp_levels_launched, PrefsKeysMain.getLevelsLoaded(0));
    // This hit puts the loaded scene name in the label under a fixed action, so it does not carry
    // the item name.
    GoogleAnalytics.Client.SendEventHit(first_inapp, first_inapp_scene, Application.loadedLevelName, 1);
    GoogleAnalytics.Client.SendEventHit(first_inapp, inapp_name, first_inapp_tc_finished, PrefsKeys.getTimeChallengesFinished(0));
    // Time played is floored to a whole number, so 59.9 becomes 59. Anything under 1 sends no hit.
    int timePlayed = Mathf.FloorToInt(PrefsKeysMain.getTotalTimePlayed(0f));
    if(timePlayed > 0)
      GoogleAnalytics.Client.SendEventHit(first_inapp, inapp_name, first_inapp_time_played, timePlayed);
  }

  /// <summary>
  /// Works like the two-argument overload, except that the scene name replaces the fixed action
  /// text.
  /// </summary>
  public static void reportInapp(string item_name, int inapp_price, string sceneName) {
        if(GoogleAnalytics.Client!=null) {
            GoogleAnalytics.Client.SendEventHit(in_app_tag, sceneName, item_name, inapp_price);
        }
    }

  /// <summary>
  /// Stores the switch first, then sends a hit with value 1 or 0. The hit is sent whichever way the
  /// switch goes, so turning reporting off is itself reported. The other enable methods follow the
  /// same store-then-report order.
  /// </summary>
  public static void enableSocialReporting(bool enabled) {
    StaticHelpers.Log("AnalyticsController.enableSocial: "+enabled);
    PrefsKeysAnalytics.SetSocialReportingEnabled(enabled);
    GoogleAnalytics.Client.SendEventHit(social_tag, socialReportingEnabled, socialReportingEnabled, enabled ? 1 : 0);
  }
  public static void enableGameflowReporting(bool enabled) {
    StaticHelpers.Log("AnalyticsController.enableGameflow: "+enabled);
    PrefsKeysAnalytics.SetGameflowReportingEnabled(enabled);
    GoogleAnalytics.Client.SendEventHit(behaviour_tag, gameflow, gameflowReportingEnabled, enabled ? 1 : 0);
  }
  public static void enableSceneReporting(bool enabled) {
    StaticHelpers.Log("AnalyticsController.enableScene: "+enabled);
    PrefsKeysAnalytics.SetSceneReportingEnabled(enabled);
    GoogleAnalytics.Client.SendEventHit(behaviour_tag, sceneLaunched, sceneReportingEnabled, enabled ? 1 : 0);
  }
  public static void enableStarsReporting(bool enabled) {
    StaticHelpers.Log("AnalyticsController.enableStars: "+enabled);
    PrefsKeysAnalytics.SetStarsReportingEnabled(enabled);
    // Category, action and label are all the same text here; only the value tells on from off.
    GoogleAnalytics.Client.SendEventHit(starsReportingEnabled, starsReportingEnabled, starsReportingEnabled, enabled ? 1 : 0);
  }
  public static void enableLeaderboardsReporting(bool enabled) {
    StaticHelpers.Log("AnalyticsController.enableLeaderboards: "+enabled);
    PrefsKeysAnalytics.SetLeaderboardsReportingEnabled(enabled);
    GoogleAnalytics.Client.SendEventHit(leaderboardsReportingEnabled, leaderboardsReportingEnabled, leaderboardsReportingEnabled, enabled ? 1 : 0);
  }
}
