/*
 * Stores the analytics on/off switches and the per-event counters as integers through SimpleCrypt.
 * Each switch lives under an "analytics_" key and is written as 1 or 0. Counters use the caller's
 * key unchanged. AnalyticsController reads the switches before reporting and uses
 * addEventsReported's returned total to detect first occurrences.
 */
using UnityEngine;
 
public static class PrefsKeysAnalytics {
  private static string prefix = "analytics_";
  private static string socialReporting = "socialReportingEnabled";
  private static string gameflowReporting = "gameflowReportingEnabled";
  private static string sceneReporting = "sceneReportingEnabled";
  private static string starsReporting = "starsReportingEnabled";
  private static string leaderboardsReporting = "leaderboardsReportingEnabled";
  
  /// <summary>
  /// Only a stored 1 reads as on. The default 0 and any other number read as off, so reporting
  /// stays off until a setter stores 1. The other getters below work the same way.
  /// </summary>
  public static bool GetSocialReportingEnabled() {
    int value = SimpleCrypt.GetInt(prefix + socialReporting, 0);
    if(value == 1)
      return true;
    return false;
  }
  /// <summary>
  /// Stores 1 for true and 0 for false under the prefixed key, which is the form the getter checks
  /// for.
  /// </summary>
  public static void SetSocialReportingEnabled(bool enabled) {
    int returnValue = 0;
    if(enabled == true) returnValue = 1;
    SimpleCrypt.SetInt(prefix+socialReporting, returnValue);
  }
  
  public static bool GetGameflowReportingEnabled() {
    int value = SimpleCrypt.GetInt(prefix + gameflowReporting, 0);
    if(value == 1)
      return true;
    return false;
  }
  public static void SetGameflowReportingEnabled(bool enabled) {
    int returnValue = 0;
    if(enabled == true) returnValue = 1;
    SimpleCrypt.SetInt(prefix+gameflowReporting, returnValue);
  }
  
  public static bool GetSceneReportingEnabled() {
    int value = SimpleCrypt.GetInt(prefix + sceneReporting, 0);
    if(value == 1)
      return true;
    return false;
  }
  public static void SetSceneReportingEnabled(bool enabled) {
    int returnValue = 0;
    if(enabled == true) returnValue = 1;
    SimpleCrypt.SetInt(prefix+sceneReporting, returnValue);
  }
  
  public static bool GetStarsReportingEnabled() {
    int value = SimpleCrypt.GetInt(prefix + starsReporting, 0);
    if(value == 1)
      return true;
    return false;
  }
  public static void SetStarsReportingEnabled(bool enabled) {
    int returnValue = 0;
    if(enabled == true) returnValue = 1;
    SimpleCrypt.SetInt(prefix+starsReporting, returnValue);
  }
 
  public static bool GetLeaderboardsReportingEnabled() {
    int value = SimpleCrypt.GetInt(prefix + leaderboardsReporting, 0);
    if(value == 1)
      return true;
    return false;
  }
  public static void SetLeaderboardsReportingEnabled(bool enabled) {
    int returnValue = 0;
    if(enabled == true) returnValue = 1;
    SimpleCrypt.SetInt(prefix+leaderboardsReporting, returnValue);
  }
  
  /// <summary>
  /// Counter keys are used as given, with no prefix, and an unset key reads as 0.
  /// </summary>
  public static int getEventsReported(string eventName) {
    return SimpleCrypt.GetInt(eventName, 0);
  }
  public static void setEventsReported(string eventName, int value) {
    SimpleCrypt.SetInt(eventName, value);
  }
  /// <summary>
  /// Reads, adds and writes back, then returns the new total; a stored 2 plus 1 stores and returns
  /// 3. Callers compare the result with the amount added to spot the first event.
  /// </summary>
  public static int addEventsReported(string eventName, int value) {
    value += SimpleCrypt.GetInt(eventName, 0);
    SimpleCrypt.SetInt(eventName, value);
    return value;
  }
}
