/*
 * Controls a diver that patrols with DOTween, moving between randomly picked points from
 * _playerMovePointArray. When the player enters its trigger, OnTriggerScuba kills the patrol
 * tweens and picks one of two responses. The diver flees for four seconds and then resumes
 * patrolling, or it attacks. In an attack, Update turns the diver toward the player and closes in
 * to stab, unless it is a shooter. The attack ends when the player gets 20 units away or the game
 * leaves GamePlay. The flags mb_TurnAwayFromPlayer and mb_attackPlayerNow select the branch Update
 * runs; fleeing is checked first.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class ScubaDiverBehaviour : MonoBehaviour {

	public e_TYPES_OF_FISH enumType;
	private GameObject mg_playerShark;			// Player Reference
	private GameObject mg_diverAimPoint;

	private Vector3 mv_movePosition;
	public Animator anim_control;
	/// <summary>
	/// When true, Update steers the diver away from the player at mf_swimAwaySpeed. This takes
	/// precedence over the attack branch.
	/// </summary>
	private bool mb_TurnAwayFromPlayer;
	private bool mb_turnAround;
	private bool mb_attackPlayerNow;

	public float mf_swimSpeed;
	Coroutine _scubaEscape;

	public GameObject mg_prefabBullet;
	public Transform mt_gunPoint;  

	/// <summary>
	/// When true, each finished swim picks another random point, so the patrol never stops; when
	/// false the diver stops at the first point.
	/// </summary>
	public bool mb_loopSwim;
	/// <summary>
	/// Chooses the response when the player enters the trigger: attack if true, flee if false.
	/// </summary>
	public bool mb_attackPlayer;
	/// <summary>
	/// A shooter never closes in or stabs; it only turns to face the player and switches to
	/// animator layer 1.
	/// </summary>
	public bool mb_shoot;
	[HideInInspector]
	public float mf_swimAwaySpeed;

	public Transform[] _playerMovePointArray;
	private Transform _playerMovePoint;

	private Vector3 m_OriginalPos;
	private Vector3 m_walkMovePos;

	private bool isWalkBackToStartPos = false;
	private int mi_CharacterMovementID = -1;

	private GameObject _bullet;
	// Use this for initialization
	void Start () {
		// Both tagged objects must exist in the scene when Start runs.
		mg_playerShark = GameObject.FindGameObjectWithTag ("Player").gameObject;
		mg_diverAimPoint = GameObject.FindGameObjectWithTag ("DiverAimPoint").gameObject;

		if (mb_attackPlayer == false) {
			SwimAwaySpeedSet ();
		} else {
			AttackSpeedSet ();
		}

		MovePlayerTowardsPoint ();
	}
	
	// Update is called once per frame
	void Update () {
		if (mb_TurnAwayFromPlayer == true) {

			// The look direction is from the player to the diver, so the diver faces away. Slerp
			// by Time.deltaTime makes the turn gradual.
			Quaternion _rotAway = Quaternion.LookRotation (transform.position - mg_playerShark.transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, _rotAway, Time.deltaTime);
			transform.Translate (Vector3.forward * Time.deltaTime * mf_swimAwaySpeed);

		} else if (mb_attackPlayerNow == true) {
			
			// Leaving GamePlay cancels the attack, restores the base animator layer and swims back
			// toward the last chosen point.
			if (StaticVariables.mGameState != eGAME_STATE.GamePlay) {
				mb_attackPlayerNow = false;
				anim_control.SetBool ("AttackGun_2", false);
				anim_control.SetLayerWeight (0, 1);
				anim_control.SetLayerWeight (1, 0);
				ScubaDiverSwimming();
				return;
			}

			Quaternion _rotAtt = Quaternion.LookRotation (mg_playerShark.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, _rotAtt, Time.deltaTime * 5f);

            if (!mb_shoot){
                // The diver closes at 5 units/s until it is within 2 units, then stabs on layer 1.
                if (Vector3.Distance(mg_playerShark.transform.position, transform.position) >= 2f)
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * 5f);
                }
                else
                {
                    anim_control.SetBool("Stab", true);
                    anim_control.SetLayerWeight(0, 0);
                    anim_control.SetLayerWeight(1, 1);
                }
            }
            else
            {
               
                anim_control.SetLayerWeight(0, 0);
                anim_control.SetLayerWeight(1, 1);
            }

			// At 20 units or more the attack ends, but no new swim is started here.
			if (Vector3.Distance (mg_playerShark.transform.position, transform.position) >= 20f) {
				mb_attackPlayerNow = false;
				anim_control.SetBool ("Stab", false);
				anim_control.SetBool ("AttackGun_2", false);
				anim_control.SetLayerWeight (0, 1);
				anim_control.SetLayerWeight (1, 0);
			}
		}

	}

	public void ScubaDiverSwimming()
	{
            mb_TurnAwayFromPlayer = false;
			anim_control.SetLayerWeight (0, 1);
			anim_control.SetLayerWeight (1, 0);

			// The duration is mf_swimSpeed seconds, so a larger value means a slower swim. OnStart
			// sets the Swim flag, and OnComplete goes to StillSwimAnim, which continues the patrol
			// loop.
			transform.DOMove(m_walkMovePos, mf_swimSpeed).SetEase(Ease.InSine).SetId("SwimSquid").OnComplete(StillSwimAnim).OnStart(SwimAnim);
			transform.DOLookAt (m_walkMovePos, 2f, AxisConstraint.None, null).SetEase (Ease.Linear);
	}

	public void SwimAnim()
	{
		anim_control.SetBool ("Swim", true);
	}

	public void ScubaDiverStill()
	{
		// DOKill(false) stops the current tweens without jumping them to their end values. The
		// diver then turns to a random yaw over 3 s before StillSwimAnim runs.
		transform.DOKill (false);
		transform.DORotateQuaternion(Quaternion.Euler(0f, Random.Range (0, 360), 0f), 3f).SetEase(Ease.OutSine).OnComplete(StillSwimAnim);
	}

	public void StillSwimAnim()
	{
		
		if (mb_loopSwim == true) {
			MovePlayerTowardsPoint ();
		} else {
			anim_control.SetBool ("Swim", false);
		}
	}

	public void ScubaAttackWithGun()
	{
	}

	public void TurnAwayFromShark()
	{
		mb_TurnAwayFromPlayer = true;
		anim_control.SetBool ("Escape", true);

		// Calling this again while fleeing restarts the 4 s timer instead of running two timers at
		// once.
		if (_scubaEscape != null) {
			StopCoroutine (_scubaEscape);
		}

		_scubaEscape = StartCoroutine (StopEscapingShark (4f));
		
			
	}

	IEnumerator StopEscapingShark(float _delay)
	{
		yield return new WaitForSeconds (_delay);

		// After the escape ends, the diver heads for a new random point.
		mb_TurnAwayFromPlayer = false;
		anim_control.SetBool ("Escape", false);
		MovePlayerTowardsPoint ();
	}

	public void OnTriggerScuba(GameObject _enterTrig)
	{
		if (_enterTrig.tag == "Player") {
			// The patrol tweens are killed so they do not fight the movement that Update applies.
			transform.DOKill (false);
			if (mb_attackPlayer == true) {
				anim_control.SetBool ("Swim", false);
				StartCoroutine (AlertState (0f));
			} else {
				TurnAwayFromShark ();
			}
		}
	}

	IEnumerator AlertState(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mb_attackPlayerNow = true;
		anim_control.SetBool ("AttackGun_2", true);
	}

	public void ShootSpear(){
		
		// The spear speed depends on distance: under 5 units gives 5, 5 to 10 gives 10, and over
		// 10 but under 20 gives 20. For example, 7 units gives speed 10. At 20 units or more no
		// speed message is sent.
		_bullet = Instantiate (mg_prefabBullet, mt_gunPoint.transform.position, mt_gunPoint.transform.rotation);

		if (Vector3.Distance (transform.position, mg_playerShark.transform.position) < 5f) {
			_bullet.SendMessage ("InitializeBulletSpeed", 5);
		} else if (Vector3.Distance (transform.position, mg_playerShark.transform.position) <= 10f && Vector3.Distance (transform.position, mg_playerShark.transform.position) >= 5f) {
			_bullet.SendMessage ("InitializeBulletSpeed", 10);
		} else if (Vector3.Distance (transform.position, mg_playerShark.transform.position) > 10f && Vector3.Distance (transform.position, mg_playerShark.transform.position) < 20f) {
			_bullet.SendMessage ("InitializeBulletSpeed", 20);
		}

	}

    public void SwimAwaySpeedSet()
    {
        mf_swimAwaySpeed = 5f;
    }
    

	public void AttackSpeedSet(){
		anim_control.SetFloat ("ShootSpeed", 0);
	}

	void MovePlayerTowardsPoint()
	{
		// The integer Random.Range excludes its upper bound, so every index is valid. The array
		// must not be empty.
		int i = Random.Range (0, _playerMovePointArray.Length);
		_playerMovePoint = _playerMovePointArray [i].transform;

		m_walkMovePos = _playerMovePoint.position;
		ScubaDiverSwimming ();
	}


}
