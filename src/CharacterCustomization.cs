/*
 * Runs the customization screen, where the player browses characters or one accessory category,
 * buys items with gold or gems, and sees the model wear what is equipped. Characters come from
 * MainCharacters and accessories from StuffSingleton, and get and count hide the difference so one
 * index path serves all five categories. The state is the current category and index, the spawned
 * model, and the worn objects listed per StuffType. Each equip change is saved at once through the
 * singletons, and show redraws the GUI and model after a change.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterCustomization : MonoBehaviour, SocialControllerInterface {
	public CharacterCustomizationGUI gui;
	public CharacterCustomizationInitializer initializer;
	public CharacterStatsController statsController;
	public CharacterCustomizationZoom zoom;

	/// <summary>
	/// Starts as Character, the enum's first value, which the first choose call relies on.
	/// </summary>
	PrefsKeys.StuffType category;
	int index;
	GameObject model;
	/// <summary>
	/// One list per StuffType; slot 0 (Character) is never filled, and slots 1 to 4 are only
	/// created when show builds a model, so wear and takeOff need a model shown first.
	/// </summary>
	List<GameObject>[] worn = new List<GameObject>[5];
	bool photoMode;

	// This class makes the model; the initializer's own Start would make a second one.
	void Awake() {
		initializer.enabled = false;
	}

	void Start() {
		// Both stores must be loaded before choose reads counts and equip flags.
		MainCharacters.Instance.loadDataFromPrefs();
		StuffSingleton.Instance.loadDataFromPrefs();
		choose(PrefsKeys.StuffType.Character);
	}

	List<StuffData> items(PrefsKeys.StuffType t) {
		StuffSingleton s = StuffSingleton.Instance;
		// Any type other than Hat, Collar or Glasses falls through to shoes; count and get keep
		// Character away from it.
		return t == PrefsKeys.StuffType.Hat ? s.hats : t == PrefsKeys.StuffType.Collar ? s.collars : t == PrefsKeys.StuffType.Glasses ? s.glasses : s.shoes;
	}

	int count(PrefsKeys.StuffType t) {
		return t == PrefsKeys.StuffType.Character ? MainCharacters.Instance.characters.Count : items(t).Count;
	}

	// A character comes as an item: its name, price and saved params.
	StuffData get(PrefsKeys.StuffType t, int i) {
		if (t != PrefsKeys.StuffType.Character) return items(t)[i];
		CharacterData c = MainCharacters.Instance.characters[i];
		StuffData s = new StuffData();
		s.displayName = c.displayName; s.gold = c.gold; s.gems = c.gems; s.prefsParams = c.prefsParams;
		return s;
	}

	/// <summary>
	/// Returns the first item that is both bought and equipped, or -1 when there is none.
	/// </summary>
	int equipped(PrefsKeys.StuffType t) {
		for (int i = 0; i < count(t); i++) {
			StuffParams p = get(t, i).prefsParams;
			if (p.bought && p.equipped) return i;
		}
		return -1;
	}

	// Equips number i of the type (-1: none) and saves what changed.
	void equip(PrefsKeys.StuffType t, int i) {
		// Only the target and any currently equipped items are written. Example with four items
		// and 1 equipped, equip(t, 3): 0 and 2 are skipped, 1 is cleared and saved, 3 is set and
		// saved. With i = -1 every equipped item is cleared.
		for (int j = 0; j < count(t); j++) {
			StuffParams p = get(t, j).prefsParams;
			if (j != i && !p.equipped) continue;
			p.equipped = j == i;
			if (t == PrefsKeys.StuffType.Character) MainCharacters.Instance.saveCharacterPrefs(j);
			else StuffSingleton.Instance.saveStuffPrefs(j, t);
		}
	}

	void choose(PrefsKeys.StuffType t) {
		// Re-dressing the category being left swaps an unbought preview back to the equipped item;
		// on the first call the category is Character and nothing happens.
		dress(category);
		category = t;
		// Opens on the equipped item, or on item 0 when none is equipped.
		index = System.Math.Max(equipped(t), 0);
		show();
	}

	void show() {
		StuffData d = get(category, index);
		gui.changeDisplayName(d.displayName);
		gui.showLeftArrow(index > 0);
		gui.showRightArrow(index < count(category) - 1);
		// The price is in gold when the item has a gold price, otherwise in gems, and it is hidden
		// once the item is bought.
		if (!d.prefsParams.bought) gui.setPrice(d.gold > 0, d.gold > 0 ? d.gold : d.gems);
		gui.showPrice(!d.prefsParams.bought);
		// Accessories are put on as a preview whether bought or not.
		if (category != PrefsKeys.StuffType.Character) {
			wear(category, index);
			return;
		}
		CharacterData c = MainCharacters.Instance.characters[index];
		statsController.setStatsFromCharacter(c);
		gui.showPlay(true);
		// The model is only rebuilt when the character changes, which keeps the worn items in
		// place.
		if (model != null && initializer.characterNumber == index) return;
		Destroy(model);
		initializer.characterNumber = index;
		model = initializer.InitializeCharacter(c);
		// Fresh lists replace the old ones because the old wearables were children of the
		// destroyed model; every equipped accessory is then put on the new model.
		for (int t = 1; t < worn.Length; t++) {
			worn[t] = new List<GameObject>();
			dress((PrefsKeys.StuffType)t);
		}
	}

	// The model wears only what is equipped of the type.
	void dress(PrefsKeys.StuffType t) {
		if (t == PrefsKeys.StuffType.Character) return;
		takeOff(t);
		int e = equipped(t);
		if (e >= 0) wear(t, e);
	}

	void wear(PrefsKeys.StuffType t, int i) {
		takeOff(t);
		StuffData s = items(t)[i];
		CharacterData c = MainCharacters.Instance.characters[initializer.characterNumber];
		float scale = t == PrefsKeys.StuffType.Hat ? c.hatScale : t == PrefsKeys.StuffType.Collar ? c.collarScale : t == PrefsKeys.StuffType.Glasses ? c.glassesScale : c.shoesScale;
		// Shoes go on the four foot transforms of the model's first ShoesList; other types get one
		// copy at the model's root.
		ShoesList f = t == PrefsKeys.StuffType.Shoes ? model.GetComponentsInChildren<ShoesList>()[0] : null;
		Transform[] places = f != null ? new Transform[] { f.frontLeft, f.frontRight, f.backLeft, f.backRight } : new Transform[] { model.transform };
		foreach (Transform place in places) {
			GameObject g = Instantiate(s.Prefab) as GameObject;
			g.transform.parent = place;
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.Euler(s.Rotation);
			// Each character has its own scale per accessory type.
			g.transform.localScale = Vector3.one * scale;
			worn[(int)t].Add(g);
		}
	}

	void takeOff(PrefsKeys.StuffType t) {
		foreach (GameObject g in worn[(int)t]) Destroy(g);
		worn[(int)t].Clear();
	}

	public void buyCurrentItem() { buy(category, index); }

	/// <summary>
	/// Pays in gold when the item has a gold price, else in gems. Example: price 50 gold with 30
	/// held opens the shop and changes nothing.
	/// </summary>
	void buy(PrefsKeys.StuffType t, int i) {
		StuffData d = get(t, i);
		bool inGold = d.gold > 0;
		if ((inGold ? PrefsKeysMain.getGold(0) : PrefsKeysMain.getGems(0)) < (inGold ? d.gold : d.gems)) {
			gui.showInApps(true);
			return;
		}
		if (inGold) PrefsKeysMain.addGold(-d.gold);
		else PrefsKeysMain.addGems(-d.gems);
		// The bought flag is only saved by the equip call below, which always writes item i.
		d.prefsParams.bought = true;
		equip(t, i);
		// The tags are ordered like StuffType, so the enum value picks the tag.
		AnalyticsController.reportBuy(new string[] { AnalyticsController.character_tag, AnalyticsController.hat_tag, AnalyticsController.collar_tag, AnalyticsController.glasses_tag, AnalyticsController.shoes_tag }[(int)t], d.displayName);
		// A purchase in another category needs no redraw; this happens when a character is bought
		// from the popup while an accessory category is open.
		if (t == category) show();
	}

	public void changeItemPrevious() {
		if (index > 0) browse(index - 1);
	}

	public void changeItemNext() {
		if (index < count(category) - 1) browse(index + 1);
	}

	// Browsing to an owned item equips it.
	void browse(int i) {
		index = i;
		// Unbought accessories and all characters are only previewed; a character is equipped in
		// play.
		if (category != PrefsKeys.StuffType.Character && get(category, i).prefsParams.bought) equip(category, i);
		show();
	}

	public void radioButtonChooseCharacter() { choose(PrefsKeys.StuffType.Character); }
	public void radioButtonChooseCollar() { choose(PrefsKeys.StuffType.Collar); }
	public void radioButtonChooseHat() { choose(PrefsKeys.StuffType.Hat); }
	public void radioButtonChooseGlasses() { choose(PrefsKeys.StuffType.Glasses); }
	public void radioButtonChooseShoes() { choose(PrefsKeys.StuffType.Shoes); }

	public void photoTouched() {
		photoMode = !photoMode;
		gui.showPhotoMode(photoMode);
		zoom.zoom(photoMode);
		gui.showCatButton(!photoMode);
	}

	public void openShop() { gui.showInApps(true); }
	public void closeShop() { gui.showInApps(false); }

	public void takeEverythingOff() {
		// Each accessory type is cleared in prefs and its worn objects removed.
		for (int t = 1; t < worn.Length; t++) {
			equip((PrefsKeys.StuffType)t, -1);
			takeOff((PrefsKeys.StuffType)t);
		}
	}

	public void facebookShare() {
		// Registered so the result of the post comes back through the four callbacks below.
		SocialControllerPro.Instance.setReceiver(this);
		SocialControllerPro.Instance.postFBScreenShot(GlobalURLs.FULL_GAME_LINK, Localization.Get("facebook title"), Localization.Get("facebook description"), GlobalURLs.PROMO_SCREEN_LINK, true);
	}

	public void closeSocialPopup() { gui.hideSocialInfoPopup(); }

	public void play() {
		// Re-dressing first drops an unbought accessory preview before leaving; an unbought
		// character asks to be bought instead of loading.
		dress(category);
		int c = initializer.characterNumber;
		if (!get(PrefsKeys.StuffType.Character, c).prefsParams.bought) {
			gui.showWouldYouLikeToBuyPopup(true);
			return;
		}
		// Equipping the shown character saves it as the one to play.
		equip(PrefsKeys.StuffType.Character, c);
		gui.showLoadingPanel(true);
		Application.LoadLevel(SceneManager.chooseLevel);
	}

	public void backToMenu() { Application.LoadLevel(SceneManager.mainMenu); }

	public void BuyCatYesPressed() {
		gui.showWouldYouLikeToBuyPopup(false);
		// After a successful purchase the player still has to press play again.
		buy(PrefsKeys.StuffType.Character, initializer.characterNumber);
	}

	public void BuyCatNoPressed() { gui.showWouldYouLikeToBuyPopup(false); }

	public void CatModelPressed() {
		InteractionAnimationManager m = initializer.getInteractionAnimationManager();
		if (m != null) m.playInteraction();
	}

	public void takePhoto() { Application.CaptureScreenshot(SocialControllerPro.SCREENSHOT_FILE); }

	/// <summary>
	/// These four forward the social post results to the GUI.
	/// </summary>
	public void authorizationFailed() { gui.authorizationFailed(); }
	public void postSuccess() { gui.postSuccess(); }
	public void postCanceled() { gui.postCanceled(); }
	public void postFailed() { gui.postFailed(); }
}
