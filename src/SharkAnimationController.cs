/*
 * Drives the shark's animator every frame from player input, in side-scroller mode or 3D mode
 * depending on mb_sideScrollerGame. Side-scroller mode sets the swim animation speed to on or off.
 * 3D mode scales the swim speed by booster state and latches left or right turn poses. Eat and
 * TakeHit fire one-shot animator triggers for other code to call.
 */
using UnityEngine;

public class SharkAnimationController : MonoBehaviour {

	public Animator anim_shark;
	public PlayerController mscript_playerCtr;
	public SharkSideScrollerControls mscript_sideScroller;

	public bool mb_sideScrollerGame;
	bool mb_boosterOn;
	/// <summary>
	/// Latches a turn, so SwimType is set once when the stick passes ±0.5 and reset once when it
	/// comes back inside that range.
	/// </summary>
	bool mb_turnShark;

	// Use this for initialization
	void Start () {
		// Start replaces any references set in the inspector with the components found on this
		// same object.
		anim_shark = gameObject.GetComponent<Animator> ();
		mscript_playerCtr = gameObject.GetComponent<PlayerController> ();
		mscript_sideScroller = gameObject.GetComponent<SharkSideScrollerControls> ();
		mb_boosterOn = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (mb_sideScrollerGame == true) {
			SideScrollerGamePlay ();
		} else if (mb_sideScrollerGame == false) {
			ThreeDWorldControl ();
		}
	}

	//Setting shark's animation here
	public void Eat(){
		anim_shark.SetTrigger ("Eating");
	}

	public void TakeHit(){
		anim_shark.SetTrigger ("TakeHit");
	}

	public void BoosterOn(){
		mb_boosterOn = true;
	}

	public void BoosterOff(){
		mb_boosterOn = false;
	}

	void SideScrollerGamePlay(){
		// This reads the static side-scroller instance, not mscript_sideScroller. Only positive
		// inputs count, so negative forward or turn input gives an animation speed of 0.
		if (SharkSideScrollerControls.staticscript_sharkSideScroller.forwardInput > 0 ||
		    SharkSideScrollerControls.staticscript_sharkSideScroller.turnInput > 0) {
			anim_shark.SetFloat ("SwimAnimSpeed", 1);
		} else {
			anim_shark.SetFloat ("SwimAnimSpeed", 0);
		}
	}

	void ThreeDWorldControl(){
		// The full move value is used only while the booster is enabled and has a positive value;
		// otherwise it is halved. For example, a move value of 0.8 gives 0.4.
		if (PlayerController.Instance.f_boosterValue > 0 && PlayerController.Instance.b_isPlayerBoosterEnabled == true) {
			anim_shark.SetFloat ("SwimSpeed", mscript_playerCtr._fMoveValue);
		} else {
			anim_shark.SetFloat ("SwimSpeed", mscript_playerCtr._fMoveValue/2);
		}

		// Input right of +0.5 sets SwimType −1, and input left of −0.5 sets 1. A value of exactly
		// ±0.5 matches no branch. Swinging straight from one side to the other keeps the first
		// pose, because the latch is already set.
		if (mscript_playerCtr._fHorizontalInput > 0.5f && mb_turnShark == false) {
			mb_turnShark = true;
			anim_shark.SetInteger ("SwimType", -1);
		} else if (mscript_playerCtr._fHorizontalInput < -0.5f && mb_turnShark == false) {
			mb_turnShark = true;
			anim_shark.SetInteger ("SwimType", 1);
		} else if (mscript_playerCtr._fHorizontalInput < 0.5f && mscript_playerCtr._fHorizontalInput > -0.5f && mb_turnShark == true) {
			mb_turnShark = false;
			anim_shark.SetInteger ("SwimType", 0);
		}
	}
}
