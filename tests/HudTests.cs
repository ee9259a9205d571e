/*
 * Checks GameGUIController's HUD panels, labels, boost bar, popups, info queue and tips on a GUI
 * assembled by reflection. The constructor builds the controller with New, and Fill walks its
 * public fields, giving each array three built elements (two for "positions") and each Component
 * or GUIElements field a new filled object. Every object the controller reaches is therefore
 * present, down to nested popups. One update then runs start-up. Shows and Stars render visibility
 * as digit strings, and Count counts occurrences in Log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using C = PopupInfo.infoPopupCloseType;
using I = PopupInfo.infoPopupPictureType;

public class HudTests : SceneTest {
	GameGUIController g;
	GUIElements e;
	PopupController p;
	LabelController l;

	public HudTests() {
		g = (GameGUIController)New(typeof(GameGUIController), "GUI");
		e = g.elements; p = e.popupController; l = e.labelController;
		// Added after the build so getJoystick has a joystick to return, as Popups checks.
		e.joyStick.gameObject.AddComponent<EasyJoystick>();
		Engine.Update(0);
	}

	/// <summary>
	/// The component is added to an inactive object, filled, and only then activated, so its fields
	/// are set before the object becomes active.
	/// </summary>
	static object New(Type t, string n) {
		if (t == typeof(PanelAnimationInfo)) return Panel(n);
		if (t == typeof(GUIElements)) return Fill(new GUIElements());
		GameObject go = new GameObject(n);
		go.SetActive(false);
		object c = Fill(typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null));
		go.SetActive(true);
		return c;
	}

	static object Fill(object o) {
		foreach (var f in o.GetType().GetFields()) {
			Type t = f.FieldType, el = t.GetElementType();
			if (el != null) {
				// Array elements are named after the field plus their index, for example
				// "positions0".
				var a = Array.CreateInstance(el, f.Name == "positions" ? 2 : 3);
				for (int i = 0; i < a.Length; i++) a.SetValue(New(el, f.Name + i), i);
				f.SetValue(o, a);
			} else if (typeof(Component).IsAssignableFrom(t) || t == typeof(GUIElements)) f.SetValue(o, New(t, f.Name));
		}
		return o;
	}

	/// <summary>
	/// One digit each for the 3 control, 3 timer, 3 points, 3 pause and 3 resource panels, then the
	/// interaction panel: 16 digits. A trailing "J" means the joystick is enabled and its tween
	/// fully forward.
	/// </summary>
	string Shows => string.Concat(e.ControllsAnimations.Concat(e.TimerAnimation).Concat(e.PointsAnimation).Concat(e.PauseAnimation).Concat(e.ResourceAnimation).Append(e.InteractionAnimation).Select(x => Shown(x) ? 1 : 0)) + (g.getJoystick().enabled && e.joyStick.tween.tweenFactor == 1 ? "J" : "");

	string Stars => string.Concat(p.recordStars.Select(s => s.enabled ? 1 : 0));

	/// <summary>
	/// Splitting on s gives one more piece than there are occurrences.
	/// </summary>
	int Count(string s) => Log.Split(s).Length - 1;

	[Fact]
	public void ShowHud() {
		g.showHud(true);
		// The first flag shows the three control panels and the joystick.
		Assert.Equal("1110000000000000J", Shows);
		g.showHud(false, true);
		Assert.Equal("0001110000000000", Shows);
		g.showHud(true, false, true);
		Assert.Equal("1110000000000001J", Shows);
		g.showHud(false, false, false, true);
		// The fourth flag shows the points, pause and resource panels together.
		Assert.Equal("0000001111111110", Shows);
		g.hideHud();
		Assert.Equal("0000000000000000", Shows);
		// Each of the five showHud or hideHud calls plays one swipe sound.
		Assert.Equal(5, Count("Sound: swipeGUI capped"));
		g.showJoystick(); g.showJump(); g.showScratch(); g.showBoost(); g.showInteraction();
		Assert.Equal("1110000000000001J", Shows);
	}

	[Fact]
	public void HideMainLoading() {
		var t = e.loadingAnimationTween;
		t.PlayForward();
		g.hideMainLoading();
		// Hiding resets the loading tween to value 0 with a 0.5 s duration and a factor of 1.
		Assert.Equal((0f, 0.5f, 1f), (t.value, t.duration, t.tweenFactor));
	}

	[Fact]
	public void Interaction() {
		g.setInteraction(InteractionController.InteractionType.eat);
		Assert.Equal("ikona eat", e.InteractionSprite.spriteName);
		g.showInteraction(true);
		g.showInteraction(false);
		// Showing then hiding leaves the panel hidden and plays the event sound once.
		Assert.Equal((false, 1), (Shown(e.InteractionAnimation), Count("Sound: event")));
	}

	[Fact]
	public void Boost() {
		var bar = e.BoostProgressBar;
		bar.fillAmount = 0;
		e.baseColor = Color.white; e.filledColor = new Color(0, 0, 0);
		g.updateProgressBar(1);
		// From 0 one update fills 0.3. Red drops from white's 1 to 0.7, that is, 0.3 of the way
		// toward black's 0.
		Assert.Equal(0.3f, bar.fillAmount, 3);
		Assert.Equal(0.7f, bar.color.r, 3);
		e.useColorMorphing = false;
		g.updateProgressBar(1);
		// With morphing off, the next update leaves the colour where it was.
		Assert.Equal(0.7f, bar.color.r, 3);
		var b = e.BoostSprite.gameObject.AddComponent<UIButton>();
		g.disableBoostButton();
		Assert.Equal((Color.gray, false), (e.BoostSprite.color, b.enabled));
		g.enableBoostButton();
		// Enabling restores white on both the sprite and the bar and re-enables the button.
		Assert.Equal((Color.white, Color.white, true), (e.BoostSprite.color, bar.color, b.enabled));
	}

	[Fact]
	public void Door() {
		var req = new LevelParams(PrefsKeys.LevelType.House, 1, 0);
		Levels.Instance.levels.Add(new LevelData { displayName = "Attic", level = req });
		var u = p.unlockLevelPopup;
		g.showDoorInteractionPopup(new LevelParams(PrefsKeys.LevelType.House, 1, 1), req, 2);
		// The text names the required level by its displayName and gives the star count passed in.
		Assert.Equal((true, "complete level Attic with 2 stars"), (Shown(u.panel), u.text.text));
		g.hideDoorInteractionPopup();
		Assert.False(Shown(u.panel));
		g.showInteraction(true);
		g.showDoorInteractionButton(true);
		// The door button takes the interaction button's place and plays the event sound at pitch
		// 0.66.
		Assert.Equal((true, false), (Shown(e.DoorInteractionAnimation), Shown(e.InteractionAnimation)));
		Assert.Contains("event capped gameGUISounds volume 1 pitch 0.66", Log);
		g.showDoorInteractionButton(false);
		// Hiding the door button brings back the interaction button because it was showing before.
		Assert.Equal((false, true), (Shown(e.DoorInteractionAnimation), Shown(e.InteractionAnimation)));
		g.showInteraction(false);
		g.showDoorInteractionButton(true);
		g.showDoorInteractionButton(false);
		// If interaction was hidden before the door button appeared, hiding the door button leaves
		// it hidden.
		Assert.False(Shown(e.InteractionAnimation));
	}

	[Fact]
	public void Labels() {
		g.updatePoints(120);
		g.showSinglePoints(10, "Vase");
		g.showPartialComboPoints(10, "Combo", 3);
		g.showCompletedComboLabel("Mess");
		g.updateTimer("0:30", Color.red);
		Assert.Equal(("120", "Vase +10", "Combo x3", "Mess", Color.red, true, "0:30"),
			(l.pointsLabel.text, l.smallLabel.text, l.mediumLabel.text, l.bigLabel.text, l.bigLabel.color, l.bigLabelTween.tweenFactor == 1, l.timerLabel.text));
		g.hideBigLabel();
		Assert.Equal(0, l.bigLabelTween.tweenFactor);
		g.updatePoints(150, 30);
		g.setResources(11, 4);
		g.updateGold(7, 2);
		// updateGold overwrites the gold label with 7, while gems keep the 4 from setResources.
		Assert.Equal(("150", "7", "4"), (l.pointsLabel.text, l.goldLabel.text, l.gemsLabel.text));
		g.updateGems(3, 1);
		Assert.Equal("3", l.gemsLabel.text);
		g.showInfoPopup(true);
		p.showPopupBackground(true);
		g.showCountDown("3");
		// The countdown also closes the info popup and its background.
		Assert.Equal(("3", false, false), (l.counterLabel.text, Shown(p.infoPanel), Shown(p.backgroundPanel)));
	}

	[Fact]
	public void Record() {
		g.showInteraction(true);
		g.showDoorInteractionButton(true);
		g.showRecord(true);
		// Showing the record panel hides the door and interaction buttons and shows the second
		// replayer position.
		Assert.Equal((true, true, false, false), (Shown(p.recordPanel), Shown(g.replayer.positions[1]), Shown(e.DoorInteractionAnimation), Shown(e.InteractionAnimation)));
		g.setRecordData(200, 100, 200, 300, 40, 1, 2, 4, 150, 1, true, true, false, 5);
		// 200 points against the thresholds 100, 200 and 300 reach the first two stars.
		Assert.Equal("110", Stars);
		Assert.Equal(("200", "40", "2", "150", true), (p.recordPointsLabel.text, p.recordGoldLabel.text, p.recordGemsLabel.text, p.previousRecordLabel.text, p.newRecordSprite.enabled));
		var r = p.rewardPopup;
		var w = SocialRewardController.getReward();
		// The reward popup shows 5 in gems, and the same reward is stored for
		// SocialRewardController as 5 gems, not gold.
		Assert.Equal((true, "5", true, false, 5), (Shown(r.panel), r.valueLabel.text, r.gemSprite.enabled, w.RewardInGold, w.RewardValue));
		g.setRecordData(99, 100, 200, 300, 0, 1, 2, 4, 150, 0, false);
		// 99 points are under the first threshold of 100, so no star is lit and there is no new
		// record.
		Assert.Equal(("000", "0", false), (Stars, p.recordGemsLabel.text, p.newRecordSprite.enabled));
	}

	[Fact]
	public void Pause() {
		var r = g.replayer.positions[0];
		g.showPausePopup(true);
		// On the default screen the landscape pause panel is shown along with the first replayer
		// position.
		Assert.Equal((false, true, true), (Shown(p.pausePortraitPanel), Shown(p.pauseLandscapePanel), Shown(r)));
		g.showPausePopup(false);
		Assert.Equal((false, false, false), (Shown(p.pausePortraitPanel), Shown(p.pauseLandscapePanel), Shown(r)));
		Screen.width = 480; Screen.height = 800;
		g.showPausePopup(true);
		// A 480×800 screen, taller than wide, selects the portrait panel.
		Assert.Equal((true, false), (Shown(p.pausePortraitPanel), Shown(p.pauseLandscapePanel)));
	}

	[Fact]
	public void InfoQueue() {
		int n = 0;
		(bool, bool) Buttons() => (Shown(p.infoOkButton), Shown(p.infoYesNoButtons));
		// Priorities 10, 90, 50 and 30 are queued in mixed order. The queue shows the highest
		// first: "high", then "mid", "auto" and "low".
		g.setInfoData(C.Ok, "low", I.Gold, 10, true, a => n += 100);
		g.setInfoData(C.Ok, "high", I.None, 90, false, a => n += (int)a[0], 7);
		g.setInfoData(C.YesNo, "mid", I.Gems, 50, false, a => n += 1000);
		g.setInfoData(C.Auto, "auto", I.Gems, 30, false, a => n += 10);
		Assert.True(g.showPopupInQueue());
		Assert.Equal(("high", false, true, true, (true, false)), (p.infoLabel.text, p.infoSprite.enabled, Shown(p.infoPanel), Shown(p.backgroundPanel), Buttons()));
		// The callback runs only when the popup closes, not when it is shown.
		Assert.Equal(0, n);
		g.showInfoPopup(false);
		g.showInfoPopup(false);
		// The first close runs "high"'s callback with its argument 7. The second close finds
		// nothing open and adds nothing.
		Assert.Equal((7, false), (n, Shown(p.infoPanel)));
		Assert.True(g.showPopupInQueue());
		Assert.Equal(("mid", "Gems", true, (false, true)), (p.infoLabel.text, p.infoSprite.spriteName, p.infoSprite.enabled, Buttons()));
		p.SendMessage("infoNoPressed");
		Engine.Update(2);
		// Pressing No on "mid" skips its callback, so n stays 7. After the 2-second update the
		// Auto popup is showing, with no buttons.
		Assert.Equal(("auto", 7, true, (false, false)), (p.infoLabel.text, n, Shown(p.infoPanel), Buttons()));
		Engine.Update(1.5f);
		// The Auto popup closes by itself after 1.5 s and runs its callback (7 + 10 = 17), and
		// then "low" appears.
		Assert.Equal(("low", 17, false, (true, false)), (p.infoLabel.text, n, p.infoSprite.enabled, Buttons()));
		p.SendMessage("infoOkPressed");
		// Ok runs the last callback (17 + 100 = 117) and, with the queue empty, hides the popup
		// and background.
		Assert.Equal((117, false, false), (n, Shown(p.infoPanel), Shown(p.backgroundPanel)));
		Assert.False(g.showPopupInQueue());
	}

	[Fact]
	public void Tip() {
		int n = 0;
		// This tip has an ok button and closes after 2 seconds. It is still up after 1 s and gone
		// after 2.5 s, with its callback run once.
		g.showTip(false, true, "Jump!", 2, a => n++);
		Engine.Update(1);
		Assert.Equal(("Jump!", true, true, 0), (p.tipLabel.text, Shown(p.tipPanel), Shown(p.tipOkButton), n));
		Engine.Update(1.5f);
		Assert.Equal((false, 1), (Shown(p.tipPanel), n));
		g.showTip(true, false, "Run", 0, a => n += 10);
		Engine.Update(5);
		// A zero-duration tip without an ok button stays up indefinitely. Its callback runs only
		// when hideTip closes it (1 + 10 = 11).
		Assert.Equal((true, false, 1), (Shown(p.tipPanel), Shown(p.tipOkButton), n));
		g.hideTip();
		Assert.Equal((false, 11), (Shown(p.tipPanel), n));
	}

	[Fact]
	public void Popups() {
		var s = p.socialPopup;
		g.showSocialPopup("Share?", true, false, 10, false);
		p.rewardPopup.showReward(true, 5);
		g.showUpgradeCharacterPopup();
		g.showInappPanel(true);
		// The social popup shows its text and the 10-gem reward. The reward, character and shop
		// panels are opened alongside it.
		Assert.Equal((true, true, "Share?", "10", true), (g.isSocialPopupVisible(), Shown(s.panel), s.text.text, s.rewardLabel.text, s.gemSprite.enabled));
		Assert.Equal((true, true), (Shown(p.upgradeCharacterPanel), g.isShopVissible() && Shown(e.InappPanelAnimation)));
		g.hideSocialPopup();
		g.hideRewardPopup();
		g.hideCharacterPopup();
		g.showInappPanel(false);
		Assert.Equal((false, false, false, false, false), (g.isSocialPopupVisible(), Shown(s.panel), Shown(p.rewardPopup.panel), Shown(p.upgradeCharacterPanel), g.isShopVissible() || Shown(e.InappPanelAnimation)));
		Assert.Same(e.joyStick.GetComponent<EasyJoystick>(), g.getJoystick());
	}
}
