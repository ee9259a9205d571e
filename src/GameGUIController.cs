using UnityEngine;
using System;



/* Handles displaying and hiding all the elements of the GUI*/
public class GameGUIController : MonoBehaviour {

    #region Variables and references
	//Animators for the panels that are associated with the GUI elements that the user will be interacting with
	public GUIElements elements;
	
	//A reference to the in game replayer
	public EveryplayReplayer replayer;
	
	//The string used to get the name of the sprite corresponding to an interaction type
	private const string INTERACTION_SPRITE_BASE_NAME = "ikona ";
	
	private InteractionController.InteractionType interactionType;
	
	//Some variables used to check if an animation is playing
	private bool turnControllsOn, turnResourcesOn, turnTimerOn, PointsOn, PauesOn, interactionOn, recordOn, pauseOn, shopVissible;
	
	#endregion
	
	#region Hud messages
	
	/*Shows the individual components of the hud one by one, instead of the whole thing at once
	  Leaves space for new routines by being separated*/
	public void showJoystick() { 
        elements.joyStick.fade(false);
	}
	
	public void showJump() {
		elements.ControllsAnimations[0].Animate(true);
	}
	
	public void showScratch() {
		elements.ControllsAnimations[1].Animate(true);
	}
	
	public void showBoost() {
		elements.ControllsAnimations[2].Animate(true);
	}
	
	public void showInteraction() {
		elements.InteractionAnimation.Animate(true);
	}
	
	// play the hidde animation
	public void hideMainLoading() {
		// ResetToBeginning comes first so the tween restarts from its start even if it already
		// ran. Then the alpha goes from 1 to 0 over half a second.
		elements.loadingAnimationTween.ResetToBeginning();
        elements.loadingAnimationTween.from = 1f;
        elements.loadingAnimationTween.to = 0f;
		elements.loadingAnimationTween.duration = 0.5f;
		elements.loadingAnimationTween.PlayForward();
	}
	
	//Show all hud components
	public void showHud(bool controllsOn) {
		// Passing true fades the joystick in and false fades it out, because fade takes the
		// opposite flag. The same holds in every overload below.
		turnControllsOn = controllsOn;
        elements.joyStick.fade(!turnControllsOn);
        for (int i = 0; i < elements.ControllsAnimations.Length; i++)
            elements.ControllsAnimations[i].Animate(turnControllsOn);

        // The swipe sound plays on every call, whether the controls are being shown or hidden.
        SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
    }
	
	//Show hud but force timer on
	public void showHud(bool controllsOn, bool timerOn) {
		turnControllsOn = controllsOn;
        elements.joyStick.fade(!turnControllsOn);
        for (int i = 0; i < elements.ControllsAnimations.Length; i++)
            elements.ControllsAnimations[i].Animate(turnControllsOn);

		
        turnTimerOn = timerOn;
        for (int i = 0; i < elements.TimerAnimation.Length; i++)
			elements.TimerAnimation[i].Animate(turnTimerOn);
		
        SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
	}
	
	//Show hud but force timer and interaction icon
	public void showHud(bool controllsOn, bool timerOn, bool interactionOn) {
		turnControllsOn = controllsOn;
        elements.joyStick.fade(!turnControllsOn);
        for (int i = 0; i < elements.ControllsAnimations.Length; i++)
            elements.ControllsAnimations[i].Animate(turnControllsOn);

		
        turnTimerOn = timerOn;
        for (int i = 0; i < elements.TimerAnimation.Length; i++)
			elements.TimerAnimation[i].Animate(turnTimerOn);
		// The flag is stored so that showDoorInteractionButton can bring the icon back after the
		// door button closes.
		this.interactionOn = interactionOn;
        elements.InteractionAnimation.Animate(interactionOn);
		
        SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
	}
	
	//Show hud but force timer, interaction icon, points, pause and resources (level effect)
	public void showHud(bool controllsOn, bool timerOn, bool interactionOn, bool pausePointsResourcesOn) {
		turnControllsOn = controllsOn;
        elements.joyStick.fade(!turnControllsOn);
        for (int i = 0; i < elements.ControllsAnimations.Length; i++)
            elements.ControllsAnimations[i].Animate(controllsOn);
		
        turnTimerOn = timerOn;
        for (int i = 0; i < elements.TimerAnimation.Length; i++)
			elements.TimerAnimation[i].Animate(turnTimerOn);
		this.interactionOn = interactionOn;
        elements.InteractionAnimation.Animate(interactionOn);
        PauesOn = pausePointsResourcesOn;
		PointsOn = pausePointsResourcesOn;
		turnResourcesOn = pausePointsResourcesOn;
        for (int i = 0; i < elements.PointsAnimation.Length; i++)
            elements.PointsAnimation[i].Animate(PointsOn);

        for (int i = 0; i < elements.PauseAnimation.Length; i++)
            elements.PauseAnimation[i].Animate(PauesOn);

        for (int i = 0; i < elements.ResourceAnimation.Length; i++)
            elements.ResourceAnimation[i].Animate(turnResourcesOn);

        SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup("swipeGUI"), "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());

    }
	
	/*Hide hud*/
	public void hideHud() { showHud(false, false, false, false); }
	#endregion

	/// <summary>
	/// The sprite name is the prefix plus the enum member name. The atlas must hold a sprite with
	/// that exact name, so renaming an enum member breaks the lookup.
	/// </summary>
	public void setInteraction(InteractionController.InteractionType type) {
		interactionType=type;
		elements.InteractionSprite.spriteName=INTERACTION_SPRITE_BASE_NAME+type.ToString();
    }

    /// <summary>
    /// The "event" sound plays only when the icon is shown, never when it is hidden.
    /// </summary>
    public void showInteraction(bool interactionOn) {
		this.interactionOn=interactionOn;
        elements.InteractionAnimation.Animate(interactionOn);
        if (interactionOn) 
			SoundManager.PlayCappedSFX("event", "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
    }
	
	#region Boost messages
	/*Updates the boost timer progress bar with the approrpiate fill
	  Also lerps color*/
	public void updateProgressBar(float fillAmount) {
		elements.BoostProgressBar.fillAmount=Mathf.Lerp(elements.BoostProgressBar.fillAmount, fillAmount, 0.3f);
		if(elements.useColorMorphing) {
			// The target colour sits between baseColor and filledColor according to the requested
			// fill, not the displayed fill.
			float newRed=Mathf.Lerp(elements.baseColor.r, elements.filledColor.r, fillAmount);
			float newGreen=Mathf.Lerp(elements.baseColor.g, elements.filledColor.g, fillAmount);
			float newBlue=Mathf.Lerp(elements.baseColor.b, elements.filledColor.b, fillAmount);
			
			// The colour also moves only 30% per call. The three-argument Color constructor resets
			// alpha to 1.
			elements.BoostProgressBar.color=new Color(Mathf.Lerp(elements.BoostProgressBar.color.r,newRed, 0.3f),
																			Mathf.Lerp(elements.BoostProgressBar.color.g,newGreen, 0.3f),
																			Mathf.Lerp(elements.BoostProgressBar.color.b,newBlue, 0.3f));
		}
	}
	
	/*Disables the button that enables the boost*/
	public void disableBoostButton() {
		// The grey tint shows the disabled look. Disabling the UIButton component is what actually
		// stops clicks.
		elements.BoostSprite.color=Color.gray;
		elements.BoostSprite.GetComponent<UIButton>().enabled=false;
	}
	
	/*Enables the button that enables the boost button*/
	public void enableBoostButton() {
		elements.BoostSprite.color=Color.white;
		// This also clears the morphed bar colour back to white until the next updateProgressBar
		// call.
		elements.BoostProgressBar.color=Color.white;
		elements.BoostSprite.GetComponent<UIButton>().enabled=true;
	}
	#endregion
	
	#region Door interaction
	//Shows a personalized message telling the player what it will cost to enter a given door basen on how many stars he has 
	public void showDoorInteractionPopup(LevelParams levelToUnlock, LevelParams levelRequired, int starsRequired) {
        elements.popupController.showUnlockLevelPopup(levelToUnlock, levelRequired, starsRequired);
	}
	
	//Hides the same popup
	public void hideDoorInteractionPopup() {
		elements.popupController.hideUnlockLevelPopup();
	}
	
	//Displays a personalized buttons to interact with a door - asks if you want to unlock the door or to watch videos to do it for you
	public void showDoorInteractionButton(bool show) {
		// The sound is pitched down to two thirds so it differs from the interaction-icon sound.
		if(show) SoundManager.PlayCappedSFX("event", "gameGUISounds", SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX() * 0.66f);
		elements.DoorInteractionAnimation.Animate(show);
		// The interaction icon is hidden while the door button is up, but interactionOn is left
		// set. Hiding the door button later restores the icon.
		if(show) {
			if(interactionOn)
				elements.InteractionAnimation.Animate(false);
		} else if(interactionOn) {
			elements.InteractionAnimation.Animate(interactionOn);
		}
	}
	#endregion
	
	#region Gets and setters
	//Gets the easy joystyck class used to detect in-world collisions
    public EasyJoystick getJoystick() { return elements.joyStick.gameObject.GetComponent<EasyJoystick>(); }

    public void updatePoints(int total) { elements.labelController.updatePoints(total); }
	
    /// <summary>
    /// The label reads as the name followed by "+value".
    /// </summary>
    public void showSinglePoints(int value, string objName, Color color) { elements.labelController.updateSmallLabel(objName + " +" + value, color); }
    public void showSinglePoints(int value, string objName) { showSinglePoints(value, objName, Color.white); }
	
    /// <summary>
    /// The label reads as the name followed by "x" and the multiplier.
    /// </summary>
    public void showPartialComboPoints(int value, string objName, int multiplier, Color color) { elements.labelController.updateMediumLabel(objName + " x" + multiplier, color); }
    public void showPartialComboPoints(int value, string objName, int multiplier) { showPartialComboPoints(value, objName, multiplier, Color.white); }
	
	public void showCompletedComboLabel(string name, Color color) { elements.labelController.updateBigLabel(name, color); }
    /// <summary>
    /// Completed-combo labels default to red.
    /// </summary>
    public void showCompletedComboLabel(string name) { showCompletedComboLabel(name, Color.red); }

    public void updatePoints(int total, int added) { elements.labelController.updatePoints(total, added); }

	public void updateTimer(string formattedTime, Color color) { elements.labelController.updateTimer(formattedTime, color); }
	
	public void updateGold(int total, int added) { elements.labelController.updateGold(total, added); }
	
    public void updateGems(int total, int added) { elements.labelController.updateGems(total, added); }

    public void setResources(int totalGold, int totalGems) { elements.labelController.setResources(totalGold, totalGems); }
	
	// it seems to be used only to show countdown for time challenge
	public void showCountDown(string text)
	{
		// The info popup and its background are hidden so they do not cover the counter.
		elements.labelController.showCounter(text);
		elements.popupController.showInfoPopup(false);
		elements.popupController.showPopupBackground(false);
	}

    public void hideBigLabel() { elements.labelController.fadeBigLabelOut(); }
	
    public void showRecord(bool show) { 
		elements.popupController.showRecord(show, replayer); 
	// Hiding the door button can re-show the interaction icon when interactionOn is set. The icon
	// is therefore hidden again on the next line, and the order matters.
	showDoorInteractionButton(false);
	elements.InteractionAnimation.Animate(false);
	}
    public void setRecordData(int points, int oneStarThreshold, int twoStarThreshold, int threeStarThreshold, int goldAward, int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar, int previousRecord, int previousStars, bool isNewRecord, 
		bool showRewardPopup = false, bool rewardInGold = false, int rewardValue = 0) {
        elements.popupController.setRecordData(points, oneStarThreshold, twoStarThreshold, threeStarThreshold, goldAward, gemAwardFirstStar, gemAwardSecondStar, gemAwardThirdStar, previousRecord, previousStars, isNewRecord,
			showRewardPopup, rewardInGold, rewardValue);
	}
	
    public void showPausePopup(bool show) {
		// When hiding, the popup is always told the layout is not portrait.
		bool portraitOrientation=false;
		// The replayer reports whether it was placed in portrait orientation, and the pause popup
		// lays itself out from that.
		if(show) portraitOrientation=replayer.showReplayerInPosition(0,true);
		else replayer.hideReplayer();
		elements.popupController.showPause(show, portraitOrientation);
    }
	
	public void showInfoPopup(bool show) { 
		elements.popupController.showInfoPopup(show); 
	}

    public bool showPopupInQueue() { 
		return elements.popupController.showPopupInQueue();
    }
	
	public void showTip(bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration = 0, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		elements.popupController.showTip(isTimeChallenge, closeWithOk, text, autoFadeDuration, callbackMethod, args);
	}
	
	public void hideTip()
	{
		elements.popupController.hideTipPopup();
	}

    public void setInfoData(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority = 50, bool titleOnly = false, PopupCallbackManager.popupCallbackMethod callbackMethod = null, params object[] args)
	{
		elements.popupController.setInfoData(closeType, text, picture, priority, titleOnly, callbackMethod, args);
	}
    #endregion
	
	#region Social Popup

	/// <summary>
	/// Shows the social popup. All the logic associated with this popup is in Popup.cs file. 
	/// </summary>
	/// <param name="text">Text to be shown in the popup.</param>
	/// <param name="showYesNoButtons">If set to <c>true</c> shows the "YES" and "NO" buttons.</param>
	/// <param name="showOkButton">If set to <c>true</c> shows the "OK" button.</param>
	/// <param name="reward">Reward.</param>
	/// <param name="rewardInGold">If set to <c>true</c> [reward in gold].</param>
    public void showSocialPopup(string text, bool showYesNoButtons, bool showOkButton, int reward = 0, bool rewardInGold = true)
	{
		elements.popupController.showSocialPopup(text, showYesNoButtons, showOkButton, reward, rewardInGold);
	}

	public void hideSocialPopup()
	{
		elements.popupController.hideSocialPopup();
	}

	public bool isSocialPopupVisible()
	{
		return elements.popupController.isSocialPopupVisible();
	}
	#endregion
	
	#region Gold shop
	
	/*Shows and hides the inapp shop with a smooth animation*/
	public void showInappPanel(bool show) {
		// The flag records the last request and not the animation's progress, so it is already
		// true while the panel is still sliding in.
		shopVissible=show;
		elements.InappPanelAnimation.Animate(show);
	}
	
	/*Checks if the shop is visible*/
	public bool isShopVissible() {
		return shopVissible;
	}
	#endregion

	#region Reward Popup

	public void hideRewardPopup()
	{
		elements.popupController.hideRewardPopup();
	}
	#endregion
	
	#region Upgrade Character
	public void showUpgradeCharacterPopup()
	{
		elements.popupController.showUpgradeCharacterPopup();
	}

	public void hideCharacterPopup()
	{
		elements.popupController.hideCharacterPopup();
	}
	#endregion
}
/// <summary>
/// This is serialized so every reference is assigned in the Inspector.
/// </summary>
[System.Serializable]
public class GUIElements {
	public JoyStickAlphaTween joyStick;
	/// <summary>
	/// ControllsAnimations needs at least three entries: 0 is jump, 1 is scratch and 2 is boost.
	/// </summary>
	public PanelAnimationInfo[] ControllsAnimations, ResourceAnimation, TimerAnimation, PointsAnimation, PauseAnimation;
	public PanelAnimationInfo InteractionAnimation, DoorInteractionAnimation, InappPanelAnimation;
	public UISprite InteractionSprite,BoostSprite,BoostProgressBar;
	public Color baseColor, filledColor;
	public LabelController labelController;
	public PopupController popupController;
	public bool useColorMorphing=true;
			
	public TweenAlpha loadingAnimationTween;
}
