using UnityEngine;

/// <summary>
/// Store, social and image links used by menus and sharing code. Both platform getters return the
/// Google Play links unconditionally, so the iOS constants are reached only by code that names them
/// directly.
/// </summary>
public static class GlobalURLs {
	
	public const string TWITTER_PAGE = "https://twitter.com/ExampleGameStudio";
	public const string FACEBOOK_PAGE = "https://www.facebook.com/pages/Example-Game/000000000000000";
	
	/// <summary>
	/// Passed as the image of the Facebook post from the main menu; RECORD_SCREEN_LINK holds the
	/// same address.
	/// </summary>
	public const string PROMO_SCREEN_LINK = "http://studio.example/pig_icon.png";
	public const string RECORD_SCREEN_LINK = "http://studio.example/pig_icon.png";
	
	public const string FULL_GAME_LINK = "https://itunes.apple.com/app/id000000000?mt=8";
	
	public const string OTHER_GAMES_LINK = "https://itunes.apple.com/artist/example-studio/id000000000";
	public const string OTHER_GAMES_LINK_GP = "https://play.google.com/store/apps/developer?id=Example%20Studio";
	
	public const string IOS_GAME_LINK = "https://itunes.apple.com/app/id000000000?mt=8";
	public const string ANDROID_GAME_LINK = "https://play.google.com/store/apps/details?id=com.example.pigsimulator";
	
	public static string getGameLinkWithPlatform() {
		return ANDROID_GAME_LINK;
	}
	
	public static string getOtherGamesLinkWithPlatform() {
		return OTHER_GAMES_LINK_GP;
	}
}
