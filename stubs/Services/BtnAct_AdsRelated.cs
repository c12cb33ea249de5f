// Stand-in for the ads and billing front the buttons call: a rewarded video plays at once and hands its
// reward to MyAdsManager; billing answers that the purchase did not complete (unpaid), unless a test's
// own code sets answerPaid, and then the purchase goes to MyAdsManager.InAppSucces.
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour {

	public static BtnAct_AdsRelated myScript;

	// Only a test's own code sets this.
	public static bool answerPaid;

	void Awake () {
		myScript = this;
	}

	// kind: 0 watch and earn, 1 shark unlock, 2 resume the game, 3 double reward.
	public void Call_RewardVideo (int kind) {
		Debug.Log ("Ads: rewarded video " + kind + " played to the end");
		switch (kind) {
		case 0:
			MyAdsManager.myScript.VideoSucces_WatchandEarn ();
			break;
		case 1:
			MyAdsManager.myScript.VideoSucces_UpgradeUnlock ();
			break;
		case 2:
			MyAdsManager.myScript.VideoSucces_ResumeGame ();
			break;
		case 3:
			MyAdsManager.myScript.VideoSucces_DoubleReward ();
			break;
		}
	}

	public void Call_PuchaseCheck (int id) {
		if (!answerPaid) {
			Debug.Log ("Billing: the purchase of product " + id + " did not complete");
			return;
		}
		Debug.Log ("Billing: product " + id + " paid");
		MyAdsManager.myScript.InAppSucces (id);
	}
}
