/*
 * Alerts a stingray when the player enters its trigger during gameplay: it sets the Alert animator
 * flag and tells its AI to detect the player. When the player leaves, it clears the flag and the
 * animator and returns the AI to idle, whatever the game state is.
 */
using UnityEngine;

public class StingrayBehaviour : MonoBehaviour {

	public Animator				anim_control;
	public AiBehaviourScript_m	mscript_aiBehavior;
	private Transform			mt_player;
	private bool				mb_alert;
	// Use this for initialization
	void Start () {
		mscript_aiBehavior = gameObject.GetComponent<AiBehaviourScript_m> ();

	}

	public void AttackPlayer () {
		Debug.Log ("AttackPlayer");
		anim_control.SetBool ("Alert", true);

		mscript_aiBehavior.DetectPlayerShark ();
	}

	
	void OnTriggerEnter ( Collider _enterTrig ) {
		if ( _enterTrig.tag == "Player" && StaticVariables.mGameState == eGAME_STATE.GamePlay && !mb_alert ) {
			mb_alert = true;
			mt_player = _enterTrig.gameObject.transform;
			AttackPlayer ();
		}
	}
	
	void OnTriggerExit ( Collider _exitTrig ) {
		if ( _exitTrig.tag == "Player" ) {
			mb_alert = false;
			anim_control.SetBool ("Alert", false);
			mscript_aiBehavior.BackToIdle ( );
		}
	}
}
