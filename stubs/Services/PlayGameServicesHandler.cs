// Stand-in for the Play Games sign-in and leaderboard service: the player is never signed in, a
// sign-in request is refused, and pushed scores are logged.
using UnityEngine;

public enum SignInEvent { None }

public class PlayGameServicesHandler : MonoBehaviour {

	public static PlayGameServicesHandler Instance;

	void Awake () {
		Instance = this;
	}

	public bool IsSignedIn () {
		return false;
	}

	public void AuthenticateOrLogin (SignInEvent signInEvent) {
		Debug.Log ("Play Games: sign-in refused");
	}

	public void PushScoreToLeaderBoard (long score, System.Action<bool> callback) {
		Debug.Log ("Play Games: score " + score + " pushed to the leaderboard");
	}
}
