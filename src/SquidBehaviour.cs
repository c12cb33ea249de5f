/*
 * Makes a squid react once each time the player comes near during gameplay: it alerts its AI,
 * squirts ink and darkens a full-screen blind image, which then clears by itself. The alert flag
 * blocks repeats until the player leaves the trigger.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class SquidBehaviour : MonoBehaviour {
	public UnityEngine.UI.Image mImg_blind;
	public AiBehaviourScript_m	mscript_fishReaction;
	private Transform mt_player;
	private bool mb_alert;

	public ParticleSystem meffct_inkSquirt;
	// Use this for initialization
	void Awake () {
		meffct_inkSquirt.Stop ();
	}

	void Start ( ) {
		print("Squid enter player");
		mscript_fishReaction = gameObject.GetComponent<AiBehaviourScript_m> ();
	}
	
	public void SquirtInk () {
		Debug.Log ("Ink particle Effect");
		mscript_fishReaction.DetectPlayerShark();
		meffct_inkSquirt.Play ();
		// The image waits 1s, then turns 85% black over 1s, and SeeClearly waits 3s more and fades
		// it out over 2s, so the screen is clear again about 7s after the squirt.
		mImg_blind.DOColor( new Color ( 0f, 0f, 0f, 0.85f ), 1f ).SetDelay (1f).OnComplete (SeeClearly);
		StartCoroutine ( EscapePlayer ( 3f ) );
	}

	public void SeeClearly ( ) {
		mImg_blind.DOColor (new Color (0f, 0f, 0f, 0f), 2).SetDelay (3f);
	}

	IEnumerator EscapePlayer ( float _delay ) {
		yield return new WaitForSeconds ( _delay );
		meffct_inkSquirt.Stop ();
	}

	public void OnTriggerDetected ( GameObject _player ) {
		if (StaticVariables.mGameState == eGAME_STATE.GamePlay && !mb_alert) {
			mb_alert = true;
			mt_player = _player.transform;
			SquirtInk ();
		}
	}
	
	void OnTriggerEnter ( Collider _enterTrig ) {
		if (_enterTrig.tag == "Player" && StaticVariables.mGameState == eGAME_STATE.GamePlay && !mb_alert) {
			mb_alert = true;
			mt_player = _enterTrig.gameObject.transform;
			SquirtInk ();
		}
	}

	void OnTriggerExit ( Collider _exitTrig ) {
		if ( _exitTrig.tag == "Player" ) {
			mb_alert = false;
		}
	}
}
