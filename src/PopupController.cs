/*
 * Drives the in-game popups: queued info popups that close with OK, yes/no or a timer, the record
 * screen with stars and rewards, pause, tips, social and reward popups. Info popups go through
 * setInfoData into InfoFeedback and are shown one at a time by showPopupInQueue. Closing one runs
 * its callback and then shows the next, and once the queue is empty the background is hidden. The
 * tip and info callbacks are held in PopupCallbackManagers, so each runs at most once.
 */
using UnityEngine;

public class PopupController : MonoBehaviour {
	public UnlockLevelPopup unlockLevelPopup;
	public RewardPopup rewardPopup;
	public SocialPopupController socialPopup;
	public PanelAnimationInfo backgroundPanel, infoPanel, recordPanel, pausePortraitPanel, pauseLandscapePanel, tipPanel, tipOkButton, infoOkButton, infoYesNoButtons, upgradeCharacterPanel;
	public UILabel infoLabel, recordPointsLabel, recordGoldLabel, recordGemsLabel, previousRecordLabel, tipLabel;
	public UISprite infoSprite, newRecordSprite;
	public UISprite[] recordStars;
	public float infoAutoCloseDelay = 3;

	/// <summary>
	/// The callbacks of the info popup and the tip now on screen.
	/// </summary>
	PopupCallbackManager infoCallback, tipCallback;

	public void showUnlockLevelPopup(LevelParams levelToUnlock, LevelParams levelRequired, int stars) { unlockLevelPopup.showLockedDoorPopup(levelToUnlock, levelRequired, stars); }
	public void hideUnlockLevelPopup() { unlockLevelPopup.hideLockedDoorPopup(); }

	public void setInfoData(PopupInfo.infoPopupCloseType closeType, string text, PopupInfo.infoPopupPictureType picture, int priority, bool titleOnly, PopupCallbackManager.popupCallbackMethod callback, object[] args) {
		// The callback is wrapped even when null; calling the wrapper then does nothing.
		InfoFeedback.Instance.add(new PopupInfo { closeType = closeType, text = text, picture = picture, priority = priority, titleOnly = titleOnly, callback = new PopupCallbackManager(callback, args) });
	}

	public bool showPopupInQueue() {
		PopupInfo info = InfoFeedback.Instance.takeMostUrgent();
		if (info == null) return false;
		infoLabel.text = info.text;
		// The sprite name is the enum name, e.g. "Gold"; the sprite is hidden for title-only
		// popups and for None.
		infoSprite.spriteName = info.picture.ToString();
		infoSprite.enabled = !info.titleOnly && info.picture != PopupInfo.infoPopupPictureType.None;
		// Each close type shows only its own buttons; Auto shows neither.
		infoOkButton.Animate(info.closeType == PopupInfo.infoPopupCloseType.Ok);
		infoYesNoButtons.Animate(info.closeType == PopupInfo.infoPopupCloseType.YesNo);
		infoCallback = info.callback;
		showInfoPopup(true);
		showPopupBackground(true);
		// An Auto popup closes itself after infoAutoCloseDelay seconds.
		if (info.closeType == PopupInfo.infoPopupCloseType.Auto) Invoke("infoOkPressed", infoAutoCloseDelay);
		return true;
	}

	// the kept callback runs once, when the popup closes
	public void showInfoPopup(bool show) {
		// Cancelling first stops a pending auto close from a previous popup from closing this one.
		CancelInvoke("infoOkPressed");
		infoPanel.Animate(show);
		// The wrapper clears itself when called, so closing again runs nothing.
		if (!show && infoCallback != null) infoCallback.call();
	}

	// the OK and yes buttons' message, and the Auto close: closes with the callback, then shows the next popup
	public void infoOkPressed() {
		showInfoPopup(false);
		if (!showPopupInQueue()) showPopupBackground(false);
	}

	// the no button's message: closes without the callback
	public void infoNoPressed() {
		// With no callback kept, showInfoPopup has nothing to call.
		infoCallback = null;
		infoOkPressed();
	}

	public void showPopupBackground(bool show) { backgroundPanel.Animate(show); }

	public void showRecord(bool show, EveryplayReplayer replayer) {
		recordPanel.Animate(show);
		if (show) replayer.showReplayerInPosition(1, true); else replayer.hideReplayer();
	}

	public void setRecordData(int points, int oneStarThreshold, int twoStarThreshold, int threeStarThreshold, int goldAward, int gemAwardFirstStar, int gemAwardSecondStar, int gemAwardThirdStar, int previousRecord, int previousStars, bool isNewRecord, bool showRewardPopup, bool rewardInGold, int rewardValue) {
		int[] thresholds = { oneStarThreshold, twoStarThreshold, threeStarThreshold }, gems = { gemAwardFirstStar, gemAwardSecondStar, gemAwardThirdStar };
		int newGems = 0;
		// A star shows once points reach its threshold, and gems count only for stars not earned
		// before. Example: thresholds 100, 200, 300, gems 5, 10, 20, 250 points and 1 previous
		// star show two stars and give 10 gems.
		for (int i = 0; i < 3; i++) {
			recordStars[i].enabled = points >= thresholds[i];
			if (points >= thresholds[i] && i >= previousStars) newGems += gems[i];
		}
		recordPointsLabel.text = points.ToString();
		recordGoldLabel.text = goldAward.ToString();
		recordGemsLabel.text = newGems.ToString();
		previousRecordLabel.text = previousRecord.ToString();
		newRecordSprite.enabled = isNewRecord;
		if (showRewardPopup) {
			// The reward is also stored for social sharing.
			rewardPopup.showReward(rewardInGold, rewardValue);
			SocialRewardController.setReward(rewardInGold, rewardValue);
		}
	}

	public void showPause(bool show, bool portrait) {
		// At most one orientation's pause panel shows; hiding hides both.
		pausePortraitPanel.Animate(show && portrait);
		pauseLandscapePanel.Animate(show && !portrait);
	}

	public void showTip(bool isTimeChallenge, bool closeWithOk, string text, float autoFadeDuration, PopupCallbackManager.popupCallbackMethod callback, object[] args) {
		// Cancelling the earlier auto hide gives a new tip its full duration.
		CancelInvoke("hideTipPopup");
		tipLabel.text = text;
		tipPanel.Animate(true);
		tipOkButton.Animate(closeWithOk);
		// A tip shown over another replaces the earlier callback without calling it.
		tipCallback = new PopupCallbackManager(callback, args);
		// With zero or less the tip stays until hideTipPopup is called.
		if (autoFadeDuration > 0) Invoke("hideTipPopup", autoFadeDuration);
	}

	public void hideTipPopup() {
		CancelInvoke("hideTipPopup");
		tipPanel.Animate(false);
		// The wrapper clears itself, so a second hide runs nothing.
		if (tipCallback != null) tipCallback.call();
	}

	public void showSocialPopup(string text, bool showYesNoButtons, bool showOkButton, int reward, bool rewardInGold) { socialPopup.showPopup(text, showYesNoButtons, showOkButton, reward, rewardInGold); }
	public void hideSocialPopup() { socialPopup.hidePopup(); }
	public bool isSocialPopupVisible() { return socialPopup.isVisible; }

	public void hideRewardPopup() { rewardPopup.closeRewardPanel(); }

	public void showUpgradeCharacterPopup() { upgradeCharacterPanel.Animate(true); }
	public void hideCharacterPopup() { upgradeCharacterPanel.Animate(false); }
}
