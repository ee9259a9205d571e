// The start: does the engine's part for the main menu. It builds the MainMenu scene's objects, plays a
// frame (Start), then sends each button method named on the command line, playing a frame after each.
using UnityEngine;

T Make<T>(string name) where T : Component {
	var go = new GameObject(name);
	go.SetActive(false);
	return go.AddComponent<T>();
}
T Live<T>(T c) where T : Component {
	c.gameObject.SetActive(true);
	return c;
}
T Widget<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
PanelAnimationInfo Panel(string name) {
	var go = new GameObject(name);
	go.AddComponent<UITweener>();
	return go.AddComponent<PanelAnimationInfo>();
}

var reward = Make<RewardPopup>("RewardPopup");
reward.panel = Panel("RewardPanel");
reward.valueLabel = Widget<UILabel>("RewardValue");
reward.goldSprite = Widget<UISprite>("RewardGold");
reward.gemSprite = Widget<UISprite>("RewardGem");
var social = Make<SocialPopupController>("SocialPopup");
social.panel = Panel("SocialPanel");
social.yesNoPanel = Panel("SocialYesNo");
social.okPanel = Panel("SocialOk");
social.text = Widget<UILabel>("SocialText");
social.rewardLabel = Widget<UILabel>("SocialReward");
social.goldSprite = Widget<UISprite>("SocialGold");
social.gemSprite = Widget<UISprite>("SocialGem");
var menu = Make<MainMenuController>("MainMenu");
menu.rewardPopup = Live(reward);
menu.socialPopup = Live(social);
menu.freeVersion = Widget<UILabel>("FreeVersion");
Live(menu);
Engine.Update(0);
foreach (string arg in args) {
	menu.gameObject.SendMessage(arg);
	Engine.Update(0);
}
