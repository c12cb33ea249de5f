// Stand-in for the achievement service's unlock-all-sharks call: it logs the achievement.
using UnityEngine;

public class AchivementHandler : MonoBehaviour {

	public static AchivementHandler Instance;

	void Awake () {
		Instance = this;
	}

	public void UnlockAllSAharks () {
		Debug.Log ("Achievement: all sharks unlocked");
	}
}
