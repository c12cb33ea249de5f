using UnityEngine;

/// <summary>
/// Plays the background music: the menu's clip or the game's.
/// </summary>
public class BGSoundManager : MonoBehaviour {

	public static BGSoundManager Instance;
	public AudioSource BGSource;
	public AudioClip Aud_MenuBG;
	public AudioClip Aud_GameBG;

	void Awake () {
		Instance = this;
	}

	public void ChangeSound (bool isMenu) {
		BGSource.clip = isMenu ? Aud_MenuBG : Aud_GameBG;
		BGSource.Play ();
	}
}
