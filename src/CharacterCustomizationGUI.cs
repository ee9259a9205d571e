/*
 * Drives the UI of a character customization screen. CharacterCustomization calls its show/set
 * methods to animate panels and update labels and sprites, and its button handlers pass every
 * press back to that same CharacterCustomization instance. Widget references sit in the
 * serializable GUIElements and are assigned in the inspector. No method checks them for null, so
 * each one a caller uses must be wired. Panels appear and disappear through
 * PanelAnimationInfo.Animate(bool), and several modes switch the same group of editing panels
 * together.
 */
using System;
using UnityEngine;

public class CharacterCustomizationGUI : MonoBehaviour {
	private const int HIDE_POSITION_Y = 10000;

	/// <summary>
	/// Serializable lets Unity show and save this nested class's fields in the inspector through
	/// the elements field.
	/// </summary>
	[Serializable]
	public class GUIElements {
		public UILabel PlayLabel;
		public PanelAnimationInfo playButtonAnimation;
		
		public UILabel DisplayName;
				
		public PanelAnimationInfo buyButtonAnimation;
		
		public PanelAnimationInfo radioButtonsAnimation;
		
		public PanelAnimationInfo shopAnimation;
		public PanelAnimationInfo takeEverythingOffAnimation;

		public PanelAnimationInfo arrowsNNameAnimation;
		
		public PanelAnimationInfo photoButtonAnimation;		
		
		public PanelAnimationInfo shareFacebookAnimation;
		public InAppGUIController inAppsGUI;
		
		public PanelAnimationInfo loadingPanelAnimation;
		
		public PanelAnimationInfo characterStatsPanelAnimation;
		
		public UILabel BuyLabel;
		public UISprite GoldSprite;
		public UISprite GemSprite;
		
		public UISprite RightArrowSprite;
		public UISprite LeftArrowSprite;
		
		
		public BoxCollider catModelButtonCollider;
	};
	public GUIElements elements;
	public SocialPopupController socialPopup;
	public CharacterCustomization characterCustomization;
	public RewardPopup rewardPopup;
	
	public PanelAnimationInfo WouldYouLikeToBuyPanelAnimation;
	
	private void Start()
	{
	}
	
	
	public void showPlay(bool show){
		// The collider on PlayLabel's parent object is switched along with the animation, so the
		// play button takes no touches while hidden. This needs the label's parent to carry a
		// collider.
		elements.PlayLabel.transform.parent.collider.enabled = show;
		elements.playButtonAnimation.Animate( show );
	}
	
	public void changePlayLabelText(string text){
		elements.PlayLabel.text = text;
	}
	public void changeDisplayName(string name){
		elements.DisplayName.text = name;
	}
	
	/// <summary>
	/// The flag picks exactly one currency icon. For example, setPrice(false, 250) hides
	/// GoldSprite, shows GemSprite and sets BuyLabel to "250".
	/// </summary>
	public void setPrice(bool gold, int value){
		elements.GoldSprite.enabled = gold;
		elements.GemSprite.enabled = !gold;
		elements.BuyLabel.text = value.ToString();
	}
	public void showPrice(bool show){
		elements.buyButtonAnimation.Animate(show);
		// The buy button and the photo button swap: showing the price hides the photo button, and
		// hiding the price shows it.
		showPhotoButton(!show);
	}
	
	public void showPhotoButton(bool show){
		elements.photoButtonAnimation.Animate(show);
	}
	
	/// <summary>
	/// Photo mode hides the five editing panels and shows the share button. Calling it with false
	/// reverses both.
	/// </summary>
	public void showPhotoMode(bool show){
		elements.radioButtonsAnimation.Animate(!show);
		elements.characterStatsPanelAnimation.Animate(!show);
		elements.shopAnimation.Animate(!show);
		elements.takeEverythingOffAnimation.Animate(!show);
		elements.arrowsNNameAnimation.Animate(!show);
		elements.shareFacebookAnimation.Animate(show);
	}
	
	/// <summary>
	/// The in-app popup hides the same five panels as photo mode. The share button is forced hidden
	/// whichever way the flag goes, so closing the popup does not bring it back.
	/// </summary>
	public void showInApps(bool show){
		elements.inAppsGUI.showPopup(show);
		
		elements.radioButtonsAnimation.Animate(!show);
		elements.characterStatsPanelAnimation.Animate(!show);
		elements.shopAnimation.Animate(!show);
		elements.takeEverythingOffAnimation.Animate(!show);
		elements.arrowsNNameAnimation.Animate(!show);
		elements.shareFacebookAnimation.Animate(false);
	}
	
	public void authorizationFailed(){
		// The three social outcomes differ only in the localized text and in the two flags passed
		// to showPopup.
		socialPopup.showPopup(Localization.Get("authorization failed"), true, true);
	}
	public void postSuccess(){
	}
	
	public void postCanceled(){
		socialPopup.showPopup(Localization.Get("post not send"), true, false);
	}
	public void postFailed(){
		socialPopup.showPopup(Localization.Get("post not send"), false, true);
	}
	public void showFacebookShareButton(bool show){
		elements.shareFacebookAnimation.Animate(show);
	}
	
	public void hideSocialInfoPopup(){
		socialPopup.hidePopup();
	}
	
	public void showLeftArrow(bool show){
		// Only the sprite's enabled flag changes here.
		elements.LeftArrowSprite.enabled = show;
	}
	public void showRightArrow(bool show){
		elements.RightArrowSprite.enabled = show;
	}
	
	public void showLoadingPanel(bool show){
		elements.loadingPanelAnimation.Animate(show);
		
	}
	
	public void showRewardPopup(bool rewardInGold, int rewardValue){
		rewardPopup.showReward(rewardInGold, rewardValue);
	}
	public void showWouldYouLikeToBuyPopup(bool show){
		
		WouldYouLikeToBuyPanelAnimation.Animate(show);
	}
	
	
	public void buyCurrentItem(){
		// From here to the end, each handler only delegates to characterCustomization and keeps no
		// state of its own.
		characterCustomization.buyCurrentItem();
	}
	
	public void changeItemPrevious(){
		characterCustomization.changeItemPrevious();
	}
	public void changeItemNext(){
		characterCustomization.changeItemNext();
	}
	
/////////////////////   BUTTONS   /////////////////////
	
	public void radioButtonChooseCharacter(){
		characterCustomization.radioButtonChooseCharacter();
	}
	public void radioButtonChooseCollar(){
		characterCustomization.radioButtonChooseCollar();
	}
	public void radioButtonChooseHat(){
		characterCustomization.radioButtonChooseHat();
	}
	public void radioButtonChooseGlasses(){
		characterCustomization.radioButtonChooseGlasses();
	}
	public void radioButtonChooseShoes(){
		characterCustomization.radioButtonChooseShoes();
	}
	
	public void photoTouched(){
		characterCustomization.photoTouched();
	}
	public void openShop(){
		characterCustomization.openShop();
	}
	public void closeShop(){
		characterCustomization.closeShop();
	}
	public void takeEverythingOff(){
		characterCustomization.takeEverythingOff();
	}
	public void facebookShare(){
		characterCustomization.facebookShare();
	}
	public void closeSocialPopup(){
		characterCustomization.closeSocialPopup();
	}
	public void play(){
		characterCustomization.play();
	}
	
	public void backToMenu(){
		characterCustomization.backToMenu();
	}
	
	public void BuyCatYesPressed(){
		characterCustomization.BuyCatYesPressed();
	}
	public void BuyCatNoPressed(){
		characterCustomization.BuyCatNoPressed();
	}
	
	public void CatModelPressed(){
		characterCustomization.CatModelPressed();
	}
	
	public void showCatButton(bool show){
		// Only the collider is toggled, so the cat model stays as it is while its touch input is
		// switched on or off.
		elements.catModelButtonCollider.enabled = show;
	}
	
	public void takePhoto(){
		characterCustomization.takePhoto();
	}
}/////////////////////   #BUTTONS   /////////////////////
