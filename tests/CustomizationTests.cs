/*
 * Drives the cat-customization screen through its GUI messages and checks what is shown, bought,
 * equipped and spawned. Scene registers two characters and a small set of stuff, builds the GUI,
 * initializer, stats controller and zoom, wires them into CharacterCustomization and runs one
 * update, so prefs saved before Scene are what start-up reads. B sends one GUI message and then
 * runs one update, so every press is checked after a frame. A and N find spawned objects under the
 * initializer by name prefix, and P turns the prefs of the first three items of a stuff type into
 * a three-letter code.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using T = PrefsKeys.StuffType;
using G = CharacterCustomizationGUI;
using K = PrefsKeysMain;

public class CustomizationTests : SceneTest {
	/// <summary>
	/// Set by Scene. Stats replaces st on its own without building the scene.
	/// </summary>
	G g; CharacterCustomization c; CharacterCustomizationInitializer ini; CharacterStatsController st;
	G.GUIElements E => g.elements;

	GameObject Pre(string n) { var o = new GameObject(n); o.SetActive(false); return o; }
	/// <summary>
	/// The Rotation of one is what StuffInit expects back as the spawned item's local rotation,
	/// Quaternion.Euler(Vector3.one).
	/// </summary>
	StuffData S(string n, int gold, int gems = 0) => new() { displayName = n, Prefab = Pre(n), gold = gold, gems = gems, Rotation = Vector3.one };
	/// <summary>
	/// run feeds both RUN_SPEED and ACCELERATION. hatScale 2 is why Browses expects the previewed
	/// hat at twice unit scale.
	/// </summary>
	CharacterData D(float run, float dur, float force) => new() { mass = 1, hatScale = 2, stats = new() { RUN_SPEED = run, ACCELERATION = run }, boostStats = new() { BOOST_DURATION = dur, SPEED_MULTIPLIER = 2 }, attackStats = new() { force = force } };
	/// <summary>
	/// The prefab carries one interaction clip named "lick", which CatPlays expects to be playing.
	/// It also has four children named "foot", and Browses counts shoes parented to them.
	/// </summary>
	CharacterData Cat(string n, int gold, int gems, float force) {
		var o = Pre(n);
		o.AddComponent<CharacterStats>();
		o.AddComponent<InteractionAnimationManager>().interactionClips = new[] { new AnimationClip { name = "lick" } };
		var f = o.AddComponent<ShoesList>();
		Transform F() => Make<BoxCollider>(null, "foot", o.transform).transform;
		f.frontLeft = F(); f.frontRight = F(); f.backLeft = F(); f.backRight = F();
		var d = D(0, 0, force);
		d.displayName = n; d.characterPrefab = o; d.gold = gold; d.gems = gems;
		return d;
	}

	void Scene() {
		// Kit's force equals the first input in Stats, where power is expected at 0.5, so
		// StartsOnChosen and Browses expect the same bar for Kit. Kit is priced only in gems (5),
		// Tom only in gold.
		Make<MainCharacters>(m => m.characters = new() { Cat("Tom", 100, 0, 0), Cat("Kit", 0, 5, 105425) }, "MainCharactersSingleton");
		// Hat prices drive Buys and Plays: Cap costs 10 gold, Top 3 gems and Fez 20 gold. Each
		// other category has one 10-gold item.
		Make<StuffSingleton>(s => { s.hats = new() { S("Cap", 10), S("Top", 0, 3), S("Fez", 20) }; s.collars = new() { S("Bow", 10) }; s.glasses = new() { S("Spec", 10) }; s.shoes = new() { S("Boot", 10) }; }, "StuffSingleton");
		g = Make<G>(x => {
			x.elements = new G.GUIElements { PlayLabel = Make<UILabel>(null, null, Make<BoxCollider>()), inAppsGUI = Make<InAppGUIController>(i => i.panel = Panel()), catModelButtonCollider = Make<BoxCollider>() };
			Fill(x.elements);
			x.socialPopup = Make<SocialPopupController>(Fill);
			Fill(x);
		});
		ini = Make<CharacterCustomizationInitializer>();
		st = Make<CharacterStatsController>(Fill);
		var z = Make<CharacterCustomizationZoom>(x => x.gameObject.AddComponent<Animation>());
		// The same instance is kept in c and handed to the GUI, so tests can reach the zoom
		// through c.
		g.characterCustomization = c = Make<CharacterCustomization>(x => { x.gui = g; x.initializer = ini; x.statsController = st; x.zoom = z; });
		// One update after wiring lets the components start with all references set.
		Engine.Update(0);
	}

	void B(string m) { g.gameObject.SendMessage(m); Engine.Update(0); }
	/// <summary>
	/// Only objects below the initializer are searched, so this counts what is on the displayed
	/// cat, not the prefabs.
	/// </summary>
	Transform[] A(string n) => ini.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith(n)).ToArray();
	int N(string n) => A(n).Length;
	/// <summary>
	/// The arrow flags show position in the list. "Kit 5 False True False" means the last of two
	/// characters: left arrow on, right arrow off, and no gold sprite because the price is in gems.
	/// </summary>
	string Nm => $"{E.DisplayName.text} {E.BuyLabel.text} {E.GoldSprite.enabled} {E.LeftArrowSprite.enabled} {E.RightArrowSprite.enabled}";
	/// <summary>
	/// Always saves the item as bought. e decides whether it is also equipped.
	/// </summary>
	void Save(T t, int n, bool e = true) => PrefsKeys.saveStuff(new StuffParams(t, n, true, e));
	/// <summary>
	/// E means bought and equipped, B means bought only, - means not bought. For example, "BE-"
	/// means item 0 is owned and item 1 is worn. Characters have only two entries, so their third
	/// letter reads index 2.
	/// </summary>
	string P(T t) => string.Concat(new[] { 0, 1, 2 }.Select(n => PrefsKeys.getStuffParams(t, n)).Select(p => p.bought ? p.equipped ? "E" : "B" : "-"));

	[Fact]
	public void StartsOnChosen() {
		// Tom is owned but not worn, Kit is owned and worn, and the Top hat (index 1) is worn.
		// Start-up is expected to open on Kit with the play button and Kit's stats, and to spawn
		// one character and one Top.
		Save(T.Character, 0, false); Save(T.Character, 1); Save(T.Hat, 1);
		Scene();
		Assert.Equal("Kit", E.DisplayName.text);
		Assert.True(Shown(E.playButtonAnimation) && !Shown(E.buyButtonAnimation));
		Assert.Equal(0.5f, st.PowerStats.fillAmount);
		Assert.Same(MainCharacters.Instance.characters[1].stats, ini.getStats().walkStats.data);
		// Exactly two objects are expected: one starting with "character" and one Top, so neither
		// the other cat nor the prefab itself sits under the initializer.
		Assert.Equal(2, N("character") + N("Top"));
	}

	[Fact]
	public void Browses() {
		Scene();
		// With empty prefs the first character reads as bought and equipped ("E--").
		Assert.Equal("Tom True False E--", $"{E.DisplayName.text} {Shown(E.playButtonAnimation)} {Shown(E.buyButtonAnimation)} {P(T.Character)}");
		// The second press does not move past Kit, as the disabled right arrow in the next
		// assertion shows.
		B("changeItemNext"); B("changeItemNext");
		Assert.Equal("Kit 5 False True False", Nm);
		// An unowned character shows buy and play together.
		Assert.True(Shown(E.buyButtonAnimation) && Shown(E.playButtonAnimation));
		Assert.Equal(0.5f, st.PowerStats.fillAmount);
		B("changeItemPrevious"); B("changeItemPrevious");
		Assert.Equal("Tom", E.DisplayName.text);
		// The category switch starts on Cap, so one next reaches Top, priced 3 in gems with both
		// arrows on as the middle of three hats.
		B("radioButtonChooseHat"); B("changeItemNext");
		Assert.Equal("Top 3 False True True", Nm);
		Assert.Equal(Vector3.one * 2, A("Top").Single().localScale);
		B("radioButtonChooseShoes");
		// Switching to shoes puts a Boot on each of the four feet and removes the unbought Top
		// preview.
		Assert.Equal((4, 0), (A("Boot").Count(t => t.parent.name == "foot"), N("Top")));
	}

	[Fact]
	public void Buys() {
		// Gold 10 and gems 4 fall one gem short of Kit's price of 5.
		K.addGold(10); K.addGems(4);
		Scene();
		// A purchase that cannot be afforded opens the in-app shop panel and leaves ownership
		// unchanged.
		B("changeItemNext"); B("buyCurrentItem");
		Assert.True(Shown(E.inAppsGUI.panel));
		Assert.Equal("E--", P(T.Character));
		// Gems now total 8. Kit costs 5, leaving 3, which is exactly Top's price later.
		K.addGems(4); B("buyCurrentItem");
		Assert.Equal("BE-", P(T.Character));
		// Cap takes all 10 gold and Top the remaining 3 gems, so both balances reach 0. After the
		// last next only the unbought Fez is previewed.
		B("radioButtonChooseHat"); B("buyCurrentItem"); B("changeItemNext"); B("buyCurrentItem"); B("changeItemNext");
		Assert.Equal("0 0 0 1 BE-", $"{K.getGold(0)} {K.getGems(0)} {N("Cap") + N("Top")} {N("Fez")} {P(T.Hat)}");
		Assert.Matches("buyItem character Kit 1(.|\n)+buyItem hat Cap 1", Log);
		// Browsing back onto an owned hat equips it, so Cap becomes worn and Top stays owned.
		B("changeItemPrevious"); B("changeItemPrevious");
		Assert.Equal("EB-", P(T.Hat));
	}

	[Fact]
	public void Plays() {
		K.addGold(10); K.addGems(5);
		Scene();
		var w = g.WouldYouLikeToBuyPanelAnimation;
		// St reports the buy-panel visibility, the character and hat codes, the number of spawned
		// Caps and the loaded scene name.
		string St() => $"{Shown(w)} {P(T.Character)} {P(T.Hat)} {N("Cap")} {Application.loadedLevelName}";
		// Playing with an unowned character asks whether to buy it instead of loading.
		B("changeItemNext"); B("play");
		Assert.True(Shown(w));
		B("BuyCatNoPressed");
		// Declining leaves Kit unbought, loads nothing and spawns no Cap.
		Assert.Equal("False E-- --- 0 ", St());
		// Accepting spends Kit's 5 gems from inside the hat category. Afterwards no Cap preview
		// remains and no hat is marked bought.
		B("radioButtonChooseHat"); B("play"); B("BuyCatYesPressed");
		Assert.Equal("False BE- --- 0 ", St());
		B("radioButtonChooseCharacter"); B("changeItemPrevious"); B("play");
		// Only once an owned character is selected does play load ChooseLevel. Going back to Tom
		// re-equips him and keeps Kit as owned.
		Assert.Equal("False EB- --- 0 ChooseLevel", St());
		Assert.True(Shown(E.loadingPanelAnimation));
	}

	[Fact]
	public void TakesOff() {
		// One Cap plus a Boot on each of four feet makes the 5 counted below.
		Save(T.Hat, 0); Save(T.Shoes, 0);
		Scene();
		int W() => N("Cap") + N("Boot");
		Assert.Equal(5, W());
		B("takeEverythingOff");
		Assert.Equal(0, W());
		B("radioButtonChooseHat"); B("radioButtonChooseCharacter");
		// Taking everything off keeps ownership ("B--" for both types) but unequips, so reopening
		// categories spawns nothing back.
		Assert.Equal("0 B--B--", $"{W()} {P(T.Hat)}{P(T.Shoes)}");
	}

	[Fact]
	public void Photo() {
		Scene();
		B("photoTouched");
		// Photo mode hides the category buttons, shows sharing, disables the cat's collider and
		// plays the zoom animation.
		Assert.True(!Shown(E.radioButtonsAnimation) && Shown(E.shareFacebookAnimation) && !E.catModelButtonCollider.enabled && c.zoom.animation.isPlaying);
		B("takePhoto");
		var s = g.socialPopup;
		// FB.Next sets the answer the share call receives. The result lists popup, yes/no panel
		// and ok panel visibility, then the popup text.
		string Share(FB.Answer a) { FB.Next = a; B("facebookShare"); return $"{Shown(s.panel)} {Shown(s.yesNoPanel)} {Shown(s.okPanel)} {s.text.text}"; }
		Assert.Equal("True True True authorization failed", Share(FB.Answer.SignInDeclined));
		Assert.Equal("True True False post not send", Share(FB.Answer.PostCancelled));
		Assert.Equal("True False True post not send", Share(FB.Answer.PostFailed));
		Share(FB.Answer.Done);
		// A finished share is expected to save screenshot.png and then post it as a photo, in that
		// order in the log.
		Assert.Matches("Screenshot: screenshot.png(.|\n)+post: photo screenshot.png", Log);
		B("closeSocialPopup");
		Assert.False(Shown(s.panel));
		// A second photoTouched leaves photo mode and restores the hidden controls.
		B("photoTouched");
		Assert.True(Shown(E.radioButtonsAnimation) && E.catModelButtonCollider.enabled);
	}

	[Fact]
	public void ShopAndBack() {
		Scene();
		B("openShop");
		Assert.True(Shown(E.inAppsGUI.panel));
		B("closeShop");
		Assert.False(Shown(E.inAppsGUI.panel));
		B("backToMenu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CatPlays() {
		Scene();
		B("changeItemNext"); B("CatModelPressed");
		// Single() also checks that only the selected cat's interaction manager is spawned, with
		// Tom's removed.
		Assert.Equal("lick", ini.GetComponentsInChildren<InteractionAnimationManager>().Single().animation.playing);
	}

	[Fact]
	public void Stats() {
		st = Make<CharacterStatsController>(Fill);
		// The expected values are power, jump and speed fill amounts, each compared within 0.001.
		void F(CharacterData d, params float[] e) { st.setStatsFromCharacter(d); Assert.Equal(e, new[] { st.PowerStats.fillAmount, st.JumpStats.fillAmount, st.SpeedStats.fillAmount }, (a, b) => System.Math.Abs(a - b) < 0.001); }
		F(D(5.9f, 5.7f, 105425), 0.5f, 0.295f, 0.4286f);
		// Very large inputs are expected to cap every bar at 1.
		F(D(100, 100, 1e9f), 1, 1, 1);
		// Zero inputs give 0.05 rather than 0, so a bar keeps a visible minimum.
		F(D(0, 0, 0), 0.05f, 0.05f, 0.05f);
	}

	[Fact]
	public void StuffInit() {
		Scene();
		// Glasses have a single item, Spec, which the initializer places at its own position.
		var o = Make<StuffCustomizationInitializer>(s => { s.stuffType = T.Glasses; s.transform.position = Vector3.one; }).gameObject;
		Engine.Update(0);
		var k = o.transform.Cast<Transform>().Single();
		Assert.Equal(("Spec", Vector3.one, Quaternion.Euler(Vector3.one)), (k.name, k.position, k.localRotation));
		// The initializer is expected to remove itself once it has spawned the item.
		Assert.Null(o.GetComponent<StuffCustomizationInitializer>());
	}

	[Fact]
	public void Zoom() {
		var z = Make<CharacterCustomizationZoom>(x => { x.gameObject.AddComponent<Animation>(); x.transform.position = Vector3.one; });
		Engine.Update(0);
		// Zooming in plays and enables the animation.
		z.zoom(true);
		Assert.True(z.animation.isPlaying && z.animation.enabled);
		z.transform.position = Vector3.zero;
		// Zooming out restores the position seen at start even after the object has moved, and
		// disables the animation.
		z.zoom(false);
		Assert.Equal((Vector3.one, false), (z.transform.position, z.animation.enabled));
	}
}
