/*
 * Drives the level selection screen. chooseLevel starts an unlocked level; for a locked one it
 * dims the background, disables the shop and back buttons and opens the unlock popup. Buying a
 * level with gems either unlocks it at once or opens the shop. In that case the level and cost are
 * kept in levelToBuy and levelGemCost, so closeShop can retry the purchase. The close methods undo
 * the background, level button and collider changes. The time challenge helpers walk back through
 * unlock requirements to the nearest unlocked level and offer it in a popup.
 */
using UnityEngine;

public class ChooseLevelController : MonoBehaviour {
	
	public PanelAnimationInfo backgroundAnimation;
	
	public PanelAnimationInfo streetAnimation;
	public PanelAnimationInfo house1Animation;
	public PanelAnimationInfo house1GardenAnimation;
	public PanelAnimationInfo house2GardenAnimation;
	public PanelAnimationInfo house2Floor2Animation;
	public PanelAnimationInfo house2Floor1Animation;
	public PanelAnimationInfo house3Floor2Animation;
	public PanelAnimationInfo house3Floor1Animation;
	public PanelAnimationInfo house3GardenAnimation;
	
	public PanelAnimationInfo shopButtonAnimation;
	public PanelAnimationInfo backButtonAnimation;
	
	public UnlockLevelPopup unlockLevelPopup;
	
	public InAppGUIController inAppController;
	
	public UITexture currentLevelTexture;
	
	/// <summary>
	/// Pending purchase held while the shop is open; null means closeShop has no level to unlock.
	/// </summary>
	LevelParams levelToBuy;
	int levelGemCost;
	
	public LevelRequiredPopup levelRequiredPopup;

	// Use this for initialization
	void Start () {
	
	}
	
	//Called when clicked the level
	public void chooseLevel(LevelParams level) {
		
		bool unlocked=Levels.Instance.getLevelPrefs(level).unlocked;
		
		if(unlocked){
			startSelectedLevel(level);
		}else{
			
			// The shop and back buttons stop taking clicks while the popup is up;
			// closeUnlockLevelPopup turns them back on.
			shopButtonAnimation.enableCollider(false);
			backButtonAnimation.enableCollider(false);
			
			backgroundAnimation.Animate(true, false);
			LevelUnlockRequirments levelRequirements;
			Levels.Instance.findUnlockRequirements(level, out levelRequirements);
			// The popup shows the level and star count that findUnlockRequirements reports as
			// needed to unlock this one.
			unlockLevelPopup.showLockedDoorPopup(level,levelRequirements.level,levelRequirements.stars);
		}
	}
	
	public void buyCurrentLevel(int gemCost, LevelParams levelToUnlock)
	{
		// Example: with 50 gems and a cost of 30, 30 are removed and the level is unlocked; with
		// 20 gems nothing is spent and the shop opens instead.
		int currentGems = PrefsKeysMain.getGems(0);
			
		//  if player has enough gems
		if(currentGems >=gemCost){
			//  remove gems from player
			PrefsKeysMain.addGems(-gemCost);
			// unlock level
			LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
		}
		else{
			//  send player to shop for more gems
			showShop();
			// These are set after showShop because showShop clears levelToBuy; in the other order
			// the pending purchase would be lost.
			levelToBuy = levelToUnlock;
			levelGemCost = gemCost;

		}
	}
	
	public void closeUnlockLevelPopup(){
		backgroundAnimation.Animate(false, false);
		animateLevelButtons(true);
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
		unlockLevelPopup.hideLockedDoorPopup();
	}
	
	public void closeLevelInfo(){
		backgroundAnimation.Animate(false, false);
        animateLevelButtons(true);	
		currentLevelTexture.enabled = false;
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
	}
	
	public void showShop()
	{
		//Do not show the shop menu but the internet connection popup if the user is not connected
		InAppController.checkInternetConnectionWithInit(this.gameObject, "actualShopShow",string.Empty, 2f, "closeShop");
		
		//Clear level to Buy
		levelToBuy = null;
	}
	
	public void actualShopShow(){
		inAppController.showPopup(true);	
		backgroundAnimation.Animate(true, false);
		animateLevelButtons(false);
		shopButtonAnimation.enableCollider(false);
		backButtonAnimation.enableCollider(false);
	}
	
	public void closeShop(){
		//if veriy the level unlockability
		if(levelToBuy != null){
			
			// Same gem check as buyCurrentLevel. If the player is still short, nothing is spent.
			// levelToBuy is not cleared here; the next showShop clears it.
			int currentGems = PrefsKeysMain.getGems(0);
			
			//  if player has enough gems
    		if(currentGems >=levelGemCost){
				//  remove gems from player
   				PrefsKeysMain.addGems(-levelGemCost);
   				// unlock level
				LevelUnlockController.unlockLevel(levelGemCost, levelToBuy);
			}   
		}
		inAppController.showPopup(false);
		backgroundAnimation.Animate(false, false);
		animateLevelButtons(true);
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
	}
	
	/// <summary>
	/// Shows or hides all nine level buttons together with the same animation flag.
	/// </summary>
	void animateLevelButtons(bool show)
	{
		streetAnimation.Animate(show, false);
		house1Animation.Animate(show, false);
		house1GardenAnimation.Animate(show, false);
		house2GardenAnimation.Animate(show, false);
		house2Floor2Animation.Animate(show, false);
		house2Floor1Animation.Animate(show, false);
		house3Floor2Animation.Animate(show, false);
		house3Floor1Animation.Animate(show, false);
		house3GardenAnimation.Animate(show, false); 
	}
	
	public void startSelectedLevel(LevelParams level)
	{
		//is default challenge, false because it's just one level
		Levels.Instance.loadLevel(level,true,false);
	}
	
	public void startSelectedLevelWithTimeChallenge(LevelParams level)
	{
		// Same call as startSelectedLevel except the third argument is true, which selects the
		// time challenge run.
		Levels.Instance.loadLevel(level,true,true);
	}
	
	public void startStreetLevel()
	{
		// The street map is addressed as LevelParams of type Map with both numbers 0.
		Levels.Instance.loadLevel(new LevelParams(PrefsKeys.LevelType.Map,0,0),true,false);
	}
	
	public void backToCatCustomization()
	{
		Application.LoadLevel(SceneManager.catCustomization);
	}
	
	/// <summary>
	/// If the required level is already unlocked it is offered directly; otherwise the search walks
	/// back along its unlock chain.
	/// </summary>
	public void getTimeChallengeForThisLevel(LevelParams levelRequired)
	{
		LevelPrefs level = Levels.Instance.getLevelPrefs(levelRequired);
		if(level.unlocked)
		{
			LevelData levelData = Levels.Instance.getLevelData(levelRequired);
			string completedLevelName = string.Empty;
			if(levelData != null)
			{
				completedLevelName = levelData.displayName;
			}
			string textToDisplay = Localization.Get("complete previous time challenge")+" "+completedLevelName+". \n"+Localization.Get("would you like to go there");
			showPreviousTimeChallengePopup(textToDisplay, levelRequired);
		}
		else
		{
			//Recursion to find the previous time challenge
			findTimeChallengeForThisLevel(levelRequired,9);
		}
	}
	
	/// <summary>
	/// Each step looks up the level that unlocks levelRequired and offers it if unlocked, or else
	/// recurses one step further back with maxRecursions reduced by one. Starting from 9 and
	/// stopping below zero allows at most 10 lookups. For example, if only the third predecessor is
	/// unlocked, the popup appears after 3 lookups. If none within 10 is unlocked, no popup is
	/// shown.
	/// </summary>
	void findTimeChallengeForThisLevel(LevelParams levelRequired, int maxRecursions)
	{
		if(maxRecursions >= 0)
		{
			LevelUnlockRequirments levelUnlockRequirements;
			Levels.Instance.findUnlockRequirements(levelRequired,out levelUnlockRequirements);
			
			LevelPrefs level = Levels.Instance.getLevelPrefs(levelUnlockRequirements.level); 
			if(level.unlocked)
			{
				
				LevelData levelData = Levels.Instance.getLevelData(levelUnlockRequirements.level);
				string completedLevelName = string.Empty;
				if(levelData != null)
				{
					completedLevelName = levelData.displayName;
				}
				string textToDisplay = Localization.Get("complete previous time challenge")+" "+completedLevelName+". \n"+Localization.Get("would you like to go there");
				showPreviousTimeChallengePopup(textToDisplay, levelUnlockRequirements.level);
				maxRecursions=0;
			}
			else
			{
				maxRecursions--;
				findTimeChallengeForThisLevel(levelUnlockRequirements.level,maxRecursions);
			}
		}
	}
	
	void showPreviousTimeChallengePopup(string text, LevelParams levelTimeChallengeToComplete)
	{
		levelRequiredPopup.showPopup
			(text,
			 levelTimeChallengeToComplete);
	}
	
	public void hidePreviousTimeChallengePopup()
	{
		levelRequiredPopup.closePopup();
	}
}
