/*
 * Drives one sea creature, or a school whose children are tagged "Fish", through a patrol mode and
 * an alert mode, and reads its kind from the inherited enum_FishType. In each GamePlay frame,
 * Update sends control either to the patrol or to FishAlertMode. The patrol shuttles between a
 * random waypoint and the start position. FishAlertMode either keeps the creature heading for its
 * current target or closes in on the player. DetectPlayerShark turns alert on, and the NormalState
 * coroutine, the trigger callbacks and the public reset methods turn it off; mCoroutine holds the
 * pending time-out so a newer one can cancel it. enum_fishState is shared by all of these and is
 * mostly changed through AnimationControl.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Description: Script for when player steps into bounded area, small fish will follow player or move away from player.
/// </summary>
public class AiBehaviourScript_m : SeaCreatureHandler
{
    //---------------------------------------------------------------------------
    // Public Declarations

	public enum eCHARACTER_BEHAVIOUR {
		Idle = 0,
		FastSwim,
		Attack,
		Alert
	}
	
	/// <summary>
	/// Set from the shark's static script in Start, so a value assigned in the inspector is
	/// replaced.
	/// </summary>
	public Transform mt_player; 
	public float _disToCheckForMovement = 40f;
	
	/// <summary>
	/// Holds the distance to the current patrol target, not to the player; a value of 1 or less
	/// ends the current leg.
	/// </summary>
	private float _distFromPlayer;
	
	private float _anglePlayer;
	
	public float _lookSpeed;
	
	public float _followSpeed;
	
	//array of Waypoint/playerpath for the character movement
	public GameObject[] _playerMovePointArray;
	
	// AnimationComponent
	public Animation mAnimation;
	
	// Animation Clip
	public AnimationClip animClip_swim;
	public AnimationClip animClip_attack;
	
	public BlowFIshBehaviour mscript_blowFish;
    //---------------------------------------------------------------------------
    // Private Declarations
	Transform _playerMovePoint;
	Vector3 m_OriginalPos,m_walkMovePos;
	/// <summary>
	/// -1 means no draw has happened yet; otherwise it is a random index below
	/// _playerMovePointArray.Length, where 0 pauses the patrol and any other value lets it move.
	/// </summary>
	int mi_CharacterMovementID = -1;
	
	private float timerForIdleTime = 0;
	
	/// <summary>
	/// Flips on every arrival, so legs alternate between a random waypoint and m_OriginalPos.
	/// </summary>
	private bool isWalkBackToStartPos = false;
	
	/// <summary>
	/// Gate for OnTriggerStay damage; it stays false during the 0.5 second cooldown.
	/// </summary>
	private bool isHitEffectTimer = true;
	
	/// <summary>
	/// Inspector value of mb_TurnAwayFromPlayer, restored whenever an alert ends or restarts.
	/// </summary>
	private bool mb_OriginalTurnAwayFromPlayer;
	private bool isAlert;
	/// <summary>
	/// The inspector follow speed; _followSpeed itself is zeroed in Start and rebuilt from this on
	/// every patrol frame.
	/// </summary>
	private float mf_OriginalFollowSpeed = 0;
	public bool mb_TurnAwayFromPlayer = false;
	private eCHARACTER_BEHAVIOUR enum_fishState;
	public StingrayBehaviour mscript_stingrayControl;
	private Transform[] my_childSmallFishes;
	private Coroutine mCoroutine;
    
    //---------------------------------------------------------------------------
    // MonoBehaviour Methods

	void Start()
	{
		// Update only acts while the game state is GamePlay, so this sets it before the first
		// frame.
		StaticVariables.mGameState = eGAME_STATE.GamePlay;
		
		mb_OriginalTurnAwayFromPlayer = mb_TurnAwayFromPlayer;
		
		mf_OriginalFollowSpeed = _followSpeed;
		
		m_OriginalPos = transform.position;
		
		_followSpeed = 0f;
		
		AnimationControl(eCHARACTER_BEHAVIOUR.Idle);
		
		//Detecting the player, who has the Parent Object script
		mt_player = SharkSideScrollerControls.staticscript_sharkSideScroller.transform;
	}
	
	//update function called every frame
	void Update()
	{
		if(StaticVariables.mGameState == eGAME_STATE.GamePlay)
		{
			if(isAlert)
			{
				FishAlertMode();
			}
			else
			{
				MovePlayerTowardsPoint();
			}
		}
	}
	
	//MovePlayer towards the points which spawns randomly
	private void MovePlayerTowardsPoint()
	{
		// The first patrol frame draws a movement ID because the field starts at -1.
		if(mi_CharacterMovementID == -1)
		{
			SelectMovementID();
		}
		
		// An ID of 0 holds the creature still until timerForIdleTime reaches zero, then draws
		// again; if the timer is already at or below zero, the redraw happens on this same frame.
		if(mi_CharacterMovementID == 0)
		{
			timerForIdleTime -= Time.deltaTime;
			if(timerForIdleTime <= 0.0f)
			{
				SelectMovementID();
			}
			return;
		}
		
		if(_playerMovePoint == null && isWalkBackToStartPos == false)
		{
			// The integer overload of Random.Range excludes its maximum, so any index of the array
			// can be chosen.
			int _randomIndex = Random.Range(0,_playerMovePointArray.Length);
			
			_playerMovePoint = _playerMovePointArray[_randomIndex].transform;
			
			m_walkMovePos = _playerMovePoint.position;
			// Keeps the creature in the depth plane it started in.
			m_walkMovePos.z = m_OriginalPos.z;
		}
		else if (isWalkBackToStartPos == true)
		{
			m_walkMovePos = m_OriginalPos;
		}
		
		// One eighth of the inspector speed; for example, 8 becomes 1, so at 60 fps the Lerp
		// closes about 1.7% of the remaining gap each frame and slows as it gets nearer.
		_followSpeed = mf_OriginalFollowSpeed / 8;
		
		//deducting the distance between the points from the player's position.
		if(enum_FishType == e_TYPES_OF_FISH.Jellyfish_Large || enum_FishType == e_TYPES_OF_FISH.Jellyfish_Small)
		{
			// Jellyfish orientation is worked out from the parent's position to the target, with
			// pitch and roll limited to -40..40 by ClampControl before the slerp.
			Quaternion lookRotation = Quaternion.LookRotation(transform.parent.position - m_walkMovePos);
			lookRotation=Quaternion.Euler(ClampControl.ClampAngle(lookRotation.eulerAngles.x,-40,40),
			                              		lookRotation.eulerAngles.y,ClampControl.ClampAngle(lookRotation.eulerAngles.z,-40,40));
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * _lookSpeed);
			transform.position = Vector3.Lerp(transform.position, m_walkMovePos, Time.deltaTime * _followSpeed);
		}
		else if(enum_FishType == e_TYPES_OF_FISH.Smallfish)
		{
			// A school with no children left skips movement and the arrival check.
			if(transform.childCount == 0)
			{
				return;
			}
			
			// Only children tagged "Fish" turn, each toward the direction from the school's centre
			// to the target, while the school moves at a fixed deltaTime/5 rate that ignores
			// _followSpeed.
			foreach(Transform t in transform)
			{
				if(t.tag == "Fish")
				{
					Quaternion lookRotation = Quaternion.LookRotation(m_walkMovePos - transform.position);
						t.transform.rotation = Quaternion.Slerp(t.transform.rotation, lookRotation, Time.deltaTime*10);
				}
			}
			transform.position = Vector3.Lerp(transform.position, m_walkMovePos, Time.deltaTime / 5);
		}
		else
		{
			Vector3 _relativeEnemyPlayerPos = m_walkMovePos - transform.position; 
			
			Quaternion _rotation = Quaternion.LookRotation(_relativeEnemyPlayerPos);
        
	        transform.rotation = Quaternion.Slerp(transform.rotation, _rotation, Time.deltaTime * _lookSpeed);
			
			transform.position = Vector3.Lerp(transform.position, m_walkMovePos, Time.deltaTime * _followSpeed);
		}
		
		// Reaching within 1 unit finishes the leg, flips the direction and draws a new movement
		// ID.
		_distFromPlayer = (m_walkMovePos - transform.position).magnitude;
		if(_distFromPlayer <= 1.0f)
		{
			// Clearing the waypoint lets the next outbound leg pick a fresh random one.
			_playerMovePoint = null;
			isWalkBackToStartPos = !isWalkBackToStartPos;
			SelectMovementID();
		}
	}
	
	//move random to Idle, SpeedSwim.
	private void SelectMovementID()
	{
		// Also restarts the Idle clip with a new random playback rate.
		mi_CharacterMovementID = Random.Range(0,_playerMovePointArray.Length);
		AnimationControl(eCHARACTER_BEHAVIOUR.Idle);
	}
	
	//follow player im attackmode
	public void FishAlertMode()
	{
		if(mb_TurnAwayFromPlayer)
		{
			// Fleeing branch: the creature keeps heading for its current patrol target instead of
			// chasing the player.
			Quaternion lookOtherWay = Quaternion.LookRotation(transform.position - mt_player.position);
			
			if(enum_FishType != e_TYPES_OF_FISH.BlowFish)
			{
				// The state check means FastSwim is cross-faded only once and is not restarted on
				// every frame.
				if(enum_fishState != eCHARACTER_BEHAVIOUR.FastSwim)
				{
					enum_fishState = eCHARACTER_BEHAVIOUR.FastSwim;
					AnimationControl(enum_fishState);
				}
			}
			else if (enum_FishType == e_TYPES_OF_FISH.BlowFish)
			{
				// Blowfish only record Alert; their clip is left unchanged.
				enum_fishState = eCHARACTER_BEHAVIOUR.Alert;
			}
			else if (enum_FishType == e_TYPES_OF_FISH.Stingray && enum_fishState != eCHARACTER_BEHAVIOUR.Alert )
			{
				enum_fishState = eCHARACTER_BEHAVIOUR.Alert;
			}
			
			Vector3 _relativeEnemyPlayerPos = m_walkMovePos - transform.position; 
			
			Quaternion _rotation = Quaternion.LookRotation(_relativeEnemyPlayerPos);
        
	        transform.rotation = Quaternion.Slerp(transform.rotation, _rotation, Time.deltaTime * _lookSpeed);
			
			// The Lerp rate here is plain deltaTime, not scaled by _followSpeed.
			transform.position = Vector3.Lerp(transform.position, m_walkMovePos, Time.deltaTime);
		}
		else
		{
			Quaternion lookAtPlayerPos = Quaternion.LookRotation(mt_player.position - transform.position);
			
			// The Attack clip is started once; blowfish keep their current clip.
			if(enum_FishType != e_TYPES_OF_FISH.BlowFish && enum_fishState != eCHARACTER_BEHAVIOUR.Attack)
			{
				enum_fishState = eCHARACTER_BEHAVIOUR.Attack;
				AnimationControl(enum_fishState);
			}
			
			if( enum_FishType == e_TYPES_OF_FISH.Crab_Small || enum_FishType ==  e_TYPES_OF_FISH.Crab_Med
				|| enum_FishType ==  e_TYPES_OF_FISH.Crab_Large || enum_FishType ==  e_TYPES_OF_FISH.Lobster)
			{
				// Crabs and lobsters only turn, about the vertical axis, because the aim point
				// sits at their own height; they do not move.
				Vector3 pos = new Vector3(mt_player.position.x,transform.position.y,mt_player.position.z);
			
				Quaternion _rotation = Quaternion.LookRotation(pos - transform.position);
	        
		        transform.rotation = Quaternion.Slerp(transform.rotation, _rotation, Time.deltaTime * 3);
			}
			else
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, lookAtPlayerPos, Time.deltaTime * 10);
				
				// The Vector2 converts to a Vector3 with z = 0, so the creature is pulled toward
				// the player's x,y in the z = 0 plane.
				transform.position = Vector3.Lerp(transform.position, new Vector2(mt_player.transform.position.x,
				                mt_player.transform.position.y), Time.deltaTime);
			}
		}
	}
	
	
	/// <summary>
	/// Description: to control the animation of the fishes
	/// </summary>
	/// <param name="changeState"></param>
	public void AnimationControl(eCHARACTER_BEHAVIOUR changeState)
	{
		if(mAnimation == null)
		{
			return;
		}
		
		string _animClip = string.Empty;
		//playback rate
		float _PlaybackRate = 1f;
		
		// The state is recorded before a clip is chosen.
		enum_fishState = changeState;
		
		switch(changeState)
		{
			case eCHARACTER_BEHAVIOUR.Idle:
				// Idle uses a random playback rate between 0.75 and 1.15.
				_PlaybackRate = Random.Range(0.75f,1.15f);
				_animClip = animClip_swim.name;
                break;
			case eCHARACTER_BEHAVIOUR.FastSwim:
				_animClip = animClip_swim.name;
				_PlaybackRate = 2f;
                break;
			case eCHARACTER_BEHAVIOUR.Attack:
				_animClip = animClip_attack.name;
                break;
		}
		
		if(mAnimation)
		{
			mAnimation.CrossFade(_animClip);
			// The speed is set on the clip's AnimationState after the cross-fade starts.
			mAnimation[_animClip].speed = _PlaybackRate;
		}
	}
	
	#region Functions to change fish enu UserState
	
	/// <summary>
	/// Description: calls player to be detected
	/// </summary>
	public void DetectPlayerShark()
	{
		isAlert = true;
		
		{
			mb_TurnAwayFromPlayer = mb_OriginalTurnAwayFromPlayer;
			
			// A new detection restarts the time-out instead of running a second one.
			if(mCoroutine != null)
			{
				StopCoroutine(mCoroutine);
			}
			
			// The 3 second time-out applies to every type except stingrays and crabs, so lobsters
			// get it too. Crabs, and stingrays that are not fleeing, stay alert until a trigger
			// contact, NormalStateCall or BackToIdle ends the alert.
			if(enum_FishType != e_TYPES_OF_FISH.Stingray && enum_FishType != e_TYPES_OF_FISH.Crab_Small && enum_FishType != e_TYPES_OF_FISH.Crab_Med 
				&& enum_FishType != e_TYPES_OF_FISH.Crab_Large	)
			{
				mCoroutine = StartCoroutine(NormalState(3f));
			}
			else
			if(enum_FishType == e_TYPES_OF_FISH.Stingray && mb_TurnAwayFromPlayer == true)
			{
				mCoroutine = StartCoroutine(NormalState(3f));
			}
		}
	}
	
	
	/// <summary>
	/// Description: to calls back to original state.
	/// </summary>
	public void NormalStateCall()
	{
		// Resets at once what NormalState resets after its delay, but it plays the Idle clip even
		// for blowfish.
		isAlert = false;
		mb_TurnAwayFromPlayer = mb_OriginalTurnAwayFromPlayer;
		
		enum_fishState = eCHARACTER_BEHAVIOUR.Idle;
		
		AnimationControl(enum_fishState);
	}
	
	/// <summary>
	/// Description: To simulate the back to idle state
	/// </summary>
	public void BackToIdle()
	{
		// Clears the alert but leaves the turn-away flag and the clip alone; only an Alert state
		// is set back to Idle.
		isAlert = false;
		
		{
			if(enum_fishState == eCHARACTER_BEHAVIOUR.Alert)
			{
				enum_fishState = eCHARACTER_BEHAVIOUR.Idle;
			}
		}
	}
	
	/// <summary>
	/// Sent by the shark to a school before it destroys the eaten fish: the school goes with its
	/// last fish.
	/// </summary>
	public void CheckIfEmpty()
	{
		int _iFishLeft = 0;
		foreach(Transform t in transform)
		{
			if(t.tag == "Fish")
			{
				_iFishLeft++;
			}
		}
		
		// A count of 0 also destroys the school, so a parent with no tagged children goes as well.
		if(_iFishLeft <= 1)
		{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Time-out that ends an alert; DetectPlayerShark and OnTriggerEnter start it, and each start
	/// cancels the previous one through mCoroutine.
	/// </summary>
	IEnumerator NormalState(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		
		isAlert = false;
		
		mb_TurnAwayFromPlayer = mb_OriginalTurnAwayFromPlayer;
		
		enum_fishState = eCHARACTER_BEHAVIOUR.Idle;
		
		// Blowfish shrink through their own script instead of changing clip.
		if(enum_FishType != e_TYPES_OF_FISH.BlowFish)
		{
			AnimationControl(enum_fishState);
		}
		else
		{
			mscript_blowFish.GetSmaller();
		}
	}
	#endregion
	
	void OnTriggerEnter(Collider _enterTrig)
	{
		// Contact only counts while alerted.
		if(_enterTrig.gameObject.tag == "Player" && isAlert == true)
		{
			if(mCoroutine!= null)
			{
				StopCoroutine(mCoroutine);
			}
			
			if(mb_TurnAwayFromPlayer == false)
			{
				if(enum_FishType != e_TYPES_OF_FISH.Crab_Small && enum_FishType != e_TYPES_OF_FISH.Crab_Med 
					&& enum_FishType != e_TYPES_OF_FISH.Crab_Large && enum_FishType != e_TYPES_OF_FISH.Lobster)
				{
					// A biting creature damages the shark once per contact and then turns away;
					// the restarted time-out later restores the original flag.
					mb_TurnAwayFromPlayer = true;
					SharkHandlerTwoD.staticscript_sharkTwoDHdlr.DamageTaken(enum_FishType);
					
					print ("Calling back");
				}
			}
			{
				// Runs on every alerted contact, so biters, crabs and lobsters all get the
				// 3-second return to normal here.
				mCoroutine = StartCoroutine(NormalState(3f));
			}
		}
	}
	
	void OnTriggerStay(Collider _enterStay)
	{
		if(_enterStay.gameObject.tag == "Player" && isAlert == true)
		{
			if(enum_FishType == e_TYPES_OF_FISH.Stingray
				|| enum_FishType == e_TYPES_OF_FISH.Crab_Small || enum_FishType == e_TYPES_OF_FISH.Crab_Med 
				|| enum_FishType == e_TYPES_OF_FISH.Crab_Large || enum_FishType == e_TYPES_OF_FISH.Lobster)
			{
				
				// While the overlap lasts, damage repeats about every 0.5 s; for example, staying
				// inside for 2 s gives about four hits.
				if(isHitEffectTimer == true)
				{
					isHitEffectTimer = false;
					SharkHandlerTwoD.staticscript_sharkTwoDHdlr.DamageTaken(enum_FishType);
					
					//call Dmg Routine
					StartCoroutine(PlayerDamageDelay(0.5f));
				}
			}	
		}
	}
	
	IEnumerator PlayerDamageDelay(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		
		isHitEffectTimer = true;
	}
}
