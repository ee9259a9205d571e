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
T W<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
PanelAnimationInfo Panel(string name) {
	var go = new GameObject(name);
	go.AddComponent<UITweener>();
	return go.AddComponent<PanelAnimationInfo>();
}

var reward = Make<RewardPopup>("RewardPopup");
reward.panel = Panel("RewardPanel");
reward.valueLabel = W<UILabel>("RewardValue");
reward.goldSprite = W<UISprite>("RewardGold");
reward.gemSprite = W<UISprite>("RewardGem");
var social = Make<SocialPopupController>("SocialPopup");
social.panel = Panel("SocialPanel");
social.yesNoPanel = Panel("SocialYesNo");
social.okPanel = Panel("SocialOk");
social.text = W<UILabel>("SocialText");
social.rewardLabel = W<UILabel>("SocialReward");
social.goldSprite = W<UISprite>("SocialGold");
social.gemSprite = W<UISprite>("SocialGem");
var menu = Make<MainMenuController>("MainMenu");
menu.rewardPopup = Live(reward);
menu.socialPopup = Live(social);
menu.freeVersion = W<UILabel>("FreeVersion");
Live(menu);
Engine.Update(0);
foreach (string arg in args) {
	menu.gameObject.SendMessage(arg);
	Engine.Update(0);
}
