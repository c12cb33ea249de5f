// Stand-in for the achievement service's unlock check after a level: it logs the check.
using UnityEngine;

public class AchievementUnlockHandler : MonoBehaviour {

	public static AchievementUnlockHandler myScript;

	void Awake () {
		myScript = this;
	}

	public void Check_AchievementUnlock () {
		Debug.Log ("Achievement: unlock check");
	}
}
