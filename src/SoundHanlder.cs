/*
 * Plays one-shot sound effects through a shared AudioSource and keeps a global sound on/off
 * setting in PlayerPrefs. Awake makes the newest instance the static Instance and applies the
 * saved setting to AudioListener.volume and to the button sprite. The eat sound is rate limited:
 * after it plays, further PlayEatFish calls are ignored until Update has counted past 0.2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundHanlder : MonoBehaviour {

	public static SoundHanlder Instance = null;
	public AudioSource SoundSource;
	public Image _SoundBtn;
	public Sprite _SoundOn;
	public Sprite _SoundOff;
	public AudioClip Aud_ButtonClickSound;

	[Header("Game Play:")]
	public AudioClip AudLvlFail;
	public AudioClip AudLvlWin;
	public AudioClip AudPopUP;
	public AudioClip Aud_Eat1;
	public AudioClip Aud_Eat2;
	public AudioClip Aud_Blast;
	public AudioClip Aud_Attack;
	bool isEatPlaying;
	float _fEattingTimer;


	void Awake () {
		// Every new instance overwrites Instance, with no check.
		Instance = this;
		CheckForSoundEnable();
	}

	//When ever Button Click is called
	public void PlayButtonClick(){
		SoundSource.PlayOneShot (Aud_ButtonClickSound);
	}

	public void PlayLevelWin(){
		SoundSource.PlayOneShot (AudLvlWin);
	}

	public void PlayLevelFail(){
		SoundSource.PlayOneShot (AudLvlFail);
	}

	public void PlayEatFish(){
		if(isEatPlaying == true)
			return;

		isEatPlaying =  true;
		_fEattingTimer = 0;
		SoundSource.PlayOneShot (Aud_Eat1);
	}

	public void PlayPopUP(){
		SoundSource.PlayOneShot (AudPopUP);
	}

	public void PlayBlast(){
		SoundSource.PlayOneShot (Aud_Blast);
	}

	public void PlayAttack(){
		SoundSource.PlayOneShot (Aud_Attack);
	}

	public void BGSound(bool isMenu){
		BGSoundManager.Instance.ChangeSound(isMenu);
	}

	void CheckForSoundEnable()
	{
		// GetInt returns 0 for a missing key, so sound starts on until the player toggles it.
		if(PlayerPrefs.GetInt(StaticVariables._sSoundState) == 0) //Sound 0 == On
		{
			AudioListener.volume = 1;
			if(_SoundBtn)
				_SoundBtn.sprite = _SoundOn;
		}
		else{
			AudioListener.volume = 0;
			if(_SoundBtn)
				_SoundBtn.sprite = _SoundOff;

		}
	}

	public void OnChangeSoundclick()
	{
		// Flips between 0 and 1. Any other stored value is left as it is, and CheckForSoundEnable
		// then treats it as off.
		if(PlayerPrefs.GetInt(StaticVariables._sSoundState) == 0)
		{
			PlayerPrefs.SetInt(StaticVariables._sSoundState,1);
		}
		else if(PlayerPrefs.GetInt(StaticVariables._sSoundState) == 1)
		{
			PlayerPrefs.SetInt(StaticVariables._sSoundState,0);
		}

		CheckForSoundEnable();
	}

	void Update(){
		if(isEatPlaying == true)
		{
			// The timer uses scaled frame time. At a timeScale of 0 it stops, so the eat sound
			// stays blocked.
			_fEattingTimer+= Time.deltaTime;

			if(_fEattingTimer>0.2f)
			{
				isEatPlaying = false;
			}
		}
	}
}
