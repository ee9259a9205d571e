/// <summary>
/// Holds at most one pending social reward: setReward replaces any earlier one, and
/// grantCurrentReward adds it to gold or gems and then clears it, so a second call grants nothing
/// until the next setReward.
/// </summary>
public static class SocialRewardController {
	public class socialRewardData {
		public bool RewardInGold;
		public int RewardValue;
	}

	static socialRewardData reward;

	public static socialRewardData getReward() {
		return reward;
	}

	public static void setReward(bool inGold, int value) {
		reward = new socialRewardData { RewardInGold = inGold, RewardValue = value };
	}

	public static void grantCurrentReward() {
		if (reward == null) return;
		if (reward.RewardInGold) PrefsKeysMain.addGold(reward.RewardValue);
		else PrefsKeysMain.addGems(reward.RewardValue);
		reward = null;
	}
}
