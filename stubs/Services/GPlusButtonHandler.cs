// Stand-in for the Play Games (G+) button service: it shows and hides its button.
using UnityEngine;

public class GPlusButtonHandler : MonoBehaviour {

	public static GPlusButtonHandler Instance;

	public GameObject button;

	void Awake () {
		Instance = this;
	}

	public void Show () {
		button.SetActive (true);
	}

	public void Hide () {
		button.SetActive (false);
	}
}
