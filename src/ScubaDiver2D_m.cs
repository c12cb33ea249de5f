/*
 * Moves a diver between random waypoints in the z = 0 plane. While a collider tagged "Player" is
 * inside its trigger, it stops, turns toward that collider and shoots about once a second. Update
 * runs only in GamePlay: a 15 second timer redraws the waypoint whether or not it was reached,
 * patrol movement is skipped while mbAlert is set, and the shooting and turning steps return early
 * when it is not. The trigger callbacks set and clear mbAlert together with the targets and the
 * Animator triggers.
 */
using UnityEngine;

public class ScubaDiver2D_m : MonoBehaviour 
{
	//varibales
	public e_TYPES_OF_FISH enumType;
	//Array of waypoints for the diver to swim between
	public Transform[] _playerMovePointArray;
	
	private Transform _WalkPoint;
	private Vector3 MyStartPos;
	private float mfSpeed;
	public Animator _ScubaAnimator;
	public float mfDelayMax;
	private float mfDelay;
	private bool mbAlert;
	
	private GameObject _goTempOBJ;
	public Transform _mgoEnemy;
	public GameObject _mgoGunpoint;
	public GameObject _mgoBloodEffect;
	private float mfShootDelay;
	private RaycastHit hit;
	private GameObject _LookAtTarget;
	
	private Vector3 mvCurrentPOs = Vector3.zero;
	private float maxRange = 50f;
	
	//Setting speed and location
	void Start () 
	{
		// Overrides any inspector value, so a new waypoint is drawn every 15 seconds.
		mfDelayMax = 15f;
		mfSpeed = 10f;
		MyStartPos = transform.position;
		ChangeWaypoint();
	}
	
	void Update () 
	{
		if(StaticVariables.mGameState != eGAME_STATE.GamePlay)
		{
			return;
		}
		
		if(mfDelay > mfDelayMax)
		{
			mfDelay = 0;
			ChangeWaypoint();
		}
		else
		{
			mfDelay += Time.deltaTime;
		}
		if(!mbAlert)
			MoveTowardsPoint();
		
		ShootingFunction();
		
		LookatRotation();
	}
	
	//Changing to a random waypoint
	void ChangeWaypoint()
	{
		int _randomIndex = Random.Range(0,_playerMovePointArray.Length);
			
		_WalkPoint = _playerMovePointArray[_randomIndex];
		
		_goTempOBJ = _playerMovePointArray[_randomIndex].gameObject;
	}
	
	
	//Moving towards the point
	void MoveTowardsPoint()
	{
		if(_WalkPoint != null)
		{
			// Each frame covers deltaTime/10 of the remaining gap, and z is forced to 0.
			mvCurrentPOs = Vector3.Lerp(transform.position, _WalkPoint.position, Time.deltaTime/10);
			mvCurrentPOs.z = 0f;
			transform.position = mvCurrentPOs;
			
			transform.LookAt(_WalkPoint);
		}
	}
	
	void ShootingFunction()
	{
		if(!mbAlert)
			return;
		
		// The timer resets whether or not the ray hits, so there is at most one shot per second.
		if(mfShootDelay > 1)
		{
			mfShootDelay = 0;
		
			// The shot counts only if the enemy is the first thing the 50 unit ray hits.
			if(Physics.Raycast(_mgoGunpoint.transform.position, _mgoEnemy.position - _mgoGunpoint.transform.position, out hit, maxRange))
			{
				if(hit.transform == _mgoEnemy)
				{
					print(hit.collider.gameObject.tag);
					
					GameObject _blood = Instantiate(_mgoBloodEffect);
				
					_blood.transform.position = hit.point;
				
					Destroy(_blood,1f);
					//call player take damage function
					SharkHandlerTwoD.staticscript_sharkTwoDHdlr.DamageTaken(enumType);
				}
			}
		}
		else
		{
			mfShootDelay += Time.deltaTime;
		}
		
	}
	
	public void TriggerDetetct(GameObject _goPLayr)
	{
		// Damage is aimed at the touching object's parent, while the diver turns toward the
		// touching object itself.
		_mgoEnemy = _goPLayr.transform.parent;
		mbAlert = true;
		_LookAtTarget = _goPLayr.transform.gameObject;
		_ScubaAnimator.SetTrigger("Shoot");
	}
	
	public void TriggerExit()
	{
		mbAlert = false;
		_ScubaAnimator.SetTrigger("Swim");
		// Resetting the timer makes the next alert wait a full second before the first shot.
		mfShootDelay = 0;
	}
	
	void OnTriggerEnter(Collider myTrigger)
	{
		if(myTrigger.tag == "Player")
		{
			TriggerDetetct(myTrigger.gameObject);
		}
	}
	
	void OnTriggerExit(Collider myTrigger)
	{
		if(myTrigger.tag == "Player")
		{
			TriggerExit();
		}
	}
	
	void LookatRotation()
	{
		if(!mbAlert)
			return;
		
		Vector3 _TargetDir = _LookAtTarget.transform.position - transform.position;
		
		Quaternion _Rotation = Quaternion.LookRotation(_TargetDir);
		
		transform.rotation = Quaternion.Lerp(transform.rotation, _Rotation, Time.deltaTime * 3);
	}
}
