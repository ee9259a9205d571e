/*
 * Sets up one level button on the selection map from saved progress. Start first collects the
 * three star sprites by child name, because setDataFromPrefs reads that array next.
 * setDataFromPrefs turns on one sprite per earned star. Unlocked levels get the glowing blue
 * sprite, plus a pulse if not yet played, and locked ones are greyed out.
 */
using UnityEngine;

public class ChooseLevelData : MonoBehaviour {
	
	
	const string GREY_SCALE = "_g";
	const string UNLOCKED_LEVEL_SPRITE_NAME = "cat_sim_levels_circle_glow_half_blue";
	
	public AnimationClip pulseAnimation;
	
	public Transform stars;
	UISprite[] starSprites;
	public UISprite buttonSprite;
	
	public UILabel houseNumber;
	public UISprite levelIcon;
	
	public LevelParams level;
	
	public Color greyColor;
	
	// Use this for initialization
	void Start () {
		
		//We find the stars
		starSprites = new UISprite[3];
		getStarsFromTransform(stars, starSprites);
		
		setDataFromPrefs(level, starSprites, buttonSprite);
	}
	
	void setDataFromPrefs(LevelParams level, UISprite[] levelStars, UISprite buttonSprite){
		
		LevelPrefs prefs = Levels.Instance.getLevelPrefs(level);
		
		int stars= prefs.stars;
		bool unlocked = prefs.unlocked;
		bool played= prefs.played;
		
		// This handles star counts from 0 to 3, the length of starSprites. A missing Star1, Star2
		// or Star3 child leaves a null slot. Stars are only turned on here, never off.
		for(int i = 0; i < stars; i++){
			levelStars[i].enabled = true;
		}
		
		if(unlocked){
			buttonSprite.spriteName = UNLOCKED_LEVEL_SPRITE_NAME;
			// The UIButton's normal sprite is changed too, so the button keeps the unlocked look
			// after its hover and press states.
			buttonSprite.GetComponent<UIButton>().normalSprite = UNLOCKED_LEVEL_SPRITE_NAME;
			if(!played){
				// The Animation component is added at runtime, and the clip is registered under
				// "pulse" before it is played by that name.
				Animation buttonAnimation = buttonSprite.transform.gameObject.AddComponent<Animation>();
				buttonAnimation.AddClip(pulseAnimation,"pulse");
				buttonAnimation.Play("pulse");
			}
		}else{
			houseNumber.effectColor = greyColor;
			// Locked icons use the sprite named like the normal one plus "_g", so each icon needs
			// that grey variant in its atlas.
			levelIcon.spriteName = levelIcon.spriteName+GREY_SCALE;
		}
	}
	
	void getStarsFromTransform(Transform Stars, UISprite[] starSprites){
		foreach(Transform child in Stars ){
			if(child.name == "Star1"){
				starSprites[0] = child.GetComponent<UISprite>();
			}
			if(child.name == "Star2"){
				starSprites[1] = child.GetComponent<UISprite>();
			}
			if(child.name == "Star3"){
				starSprites[2] = child.GetComponent<UISprite>();
			}
		}
	}
	
	
}
