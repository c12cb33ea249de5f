using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{

	#region Instance

	public static PlayerController Instance = null;
	#endregion

	#region PlayerProperties
	[Header("Player Properties : ")]
	float f_PlayerMaxHealth = 1f;
	float f_PlayerMovementSpeed = 1f;
	float f_PlayerAttackSpeed = 1f;
	float f_PlayerBoostSpeed = 1f;

	public float f_PlayerHealth = 1f;//f_PlayerMaxHealth * 100
	public float f_PlayerMoveSpeed = 1f;
	public float f_PlayerRotationSpeed = 1f;
	public float f_PlayerJumpSpeed = 1f;
	public float f_PlayerMoveBoost = 1f;
	public float f_PlayerRaycastLength = 5f;
	public float f_MaxPlayerDepth = 1;
	public float f_PlayerBooster = 1f;//Max-1

	public float f_velocitySpeed = 100f;
	#endregion

	#region Variable Declarations
	[HideInInspector]
	public bool b_isPlayerBoosterEnabled;
	[HideInInspector]
	public bool b_isPlayerForwardEnabled;

	[HideInInspector]
	public bool
		b_isPlayerLeftEnabled,
		b_isPlayerRightEnabled,
		b_isPlayerUpEnabled,
		b_isPlayerDownEnabled;
	bool mb_mineTouched;

	GameObject _DepthCheckMesh;
	CapsuleCollider mcol_sharkapsule;

	[HideInInspector]
	public float _fMoveValue;

	[HideInInspector]
	public float
		_fVerticalInput,
		_fHorizontalInput;

	bool mb_objInFront;

	Vector3 MoveDir = Vector3.zero;

	float
		_fSideWiseRotationVal,
		_fUpDownRotationVal;

	[HideInInspector]
	public float
		f_boosterValue,
		f_boosterMilage;

	Vector3 _initialAccelerometerVal = Vector3.zero;

	bool
		b_isPlayerMoveUp,
		b_isPlayerMoveDown;

	float _fMoveMentVal;

	float
		_fRotationSpeed = 10.0f,
		_fPlayerHealthDecreaseValue = 0.5f;

	Vector3
		v_spherePoint1,
		v_spherePoint2;

	public LayerMask _layerMask;
	#endregion

	void Awake()
	{
		Instance=this;

		StaticVariables.mPlayerState = ePLAYERSTATE.Swim;

		b_isPlayerBoosterEnabled = false;

		b_isPlayerForwardEnabled = false;

		SetBooster ();
		SetHealth ();
		SetSpeed ();
	}

	void OnEnable ()
	{
		Instance = this;
	}

	void OnDisable ()
	{
		if (Instance == this)
			Instance = null;
	}

	void Start ()
	{


		_initialAccelerometerVal = Input.acceleration;

		f_PlayerHealth = f_PlayerMaxHealth * 100;
		mb_mineTouched = false;

		_DepthCheckMesh = GameObject.Find("InfiniteWaterMesh");

		mcol_sharkapsule = gameObject.GetComponentInChildren<CapsuleCollider> ();

		f_boosterValue = f_PlayerBooster * 100;
	}
	void LateUpdate()
	{

		// Once dead, the shark sinks and rolls until a line one unit down hits an "Environment"
		// object; normal movement below is skipped.
		if (StaticVariables.mPlayerState == ePLAYERSTATE.Death) {

			// The Animator is disabled so it stops overriding the rotation and translation applied
			// here.
			if (GetComponent<Animator> ().enabled)
				GetComponent<Animator> ().enabled = false;


			RaycastHit hit;
			Vector3 dir = transform.position - (Vector3.up);
		
			bool _checkForEnvironment = false;

			if (Physics.Linecast (transform.position, dir, out hit)) {
				if (hit.transform.gameObject.tag == "Environment") {
					_checkForEnvironment = true;
				}
			}

			if (!_checkForEnvironment) {

				transform.Rotate(new Vector3(0.0f,0.0f,f_PlayerRotationSpeed*Time.deltaTime));
				Vector3 moveDown = Vector3.down * Time.deltaTime*3f;
				transform.Translate(moveDown);
			}




			return;
		
		}

		if(StaticVariables.mGameState != eGAME_STATE.GamePlay) return;

		//Checks if player touches forward button

		if (b_isPlayerForwardEnabled) {

			// With something in front, the speed eases to zero three times faster.
			if (!mb_objInFront) {

				_fMoveValue = Mathf.Lerp (_fMoveValue, 1.0f, Time.deltaTime);

			} else {

				_fMoveValue = Mathf.Lerp (_fMoveValue, 0.0f, Time.deltaTime*3f);
			}

		}
		else
		{
			_fMoveValue = Mathf.Lerp (_fMoveValue, 0.0f, Time.deltaTime * 2f);

		}



		CheckForFrontCollider ();

		ChangePlayerHealth();

		CheckForBoosterValues();

		// _fMoveValue never goes below zero, so both inputs are negated every frame.
		if (_fMoveValue >= 0.0f) {

			_fVerticalInput *= -1.0f;
			_fHorizontalInput *= -1.0f;


		}



		if (mb_mineTouched) {

			// For about one second after a mine, the shark moves backward at three times its
			// forward speed.
			MoveDir = _fMoveValue * transform.forward * f_PlayerMoveSpeed*f_PlayerBoostSpeed * -3f;

		}
		else if (f_PlayerBoostSpeed > 1f) {

			MoveDir = _fMoveValue * transform.forward * f_PlayerMoveSpeed*f_PlayerBoostSpeed;

		} else {

			// Without boost, speed is divided by 1.15, so boosting at 2 is about 2.3 times the
			// normal cruise.
			MoveDir = _fMoveValue * transform.forward * f_PlayerMoveSpeed/1.15f*f_PlayerBoostSpeed;
		}

		// Final displacement per frame is MoveDir * deltaTime * f_velocitySpeed, so
		// f_velocitySpeed scales every movement path equally.
		GetComponent<CharacterController>().Move (MoveDir*Time.deltaTime*f_velocitySpeed);

		RotatePlayerSideWiseBasedOnInput (_fHorizontalInput);

		RotatePlayerUpDownBasedOnInput (_fVerticalInput);

	}


	void CheckForFrontCollider()
	{

		Debug.DrawRay (transform.position, transform.forward * f_PlayerRaycastLength, Color.red);

		RaycastHit _hit;

		// Only layer 9 is checked here; this local mask shadows the inspector _layerMask used by
		// the capsule cast.
		const int _layerMask = (1 << 9);

		Vector3 _endRayPos = transform.position + (transform.forward * f_PlayerRaycastLength);
		if(Physics.Linecast(transform.position,_endRayPos,out _hit, _layerMask))
		{

			mb_objInFront = true;

		}
		else
		{


			mb_objInFront = false;

		}

	}





	void CheckForZRotationOfPlayer()
	{
		if (transform.eulerAngles.z > 1 || transform.eulerAngles.z < -1) {

			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y, 0), Time.deltaTime*5f);

		}
	}

	//This method is to rotate the player sidewise(ex: left|right) based on the button input
	//Found on internet

	void RotatePlayerSideWiseBasedOnInput(float rotationInputValue)
	{

		if(b_isPlayerLeftEnabled)
		{

			// Left and right ease a turn rate between -1 and 1 rather than turning at a fixed
			// step, so turns start and stop smoothly.
			_fSideWiseRotationVal = Mathf.Lerp (_fSideWiseRotationVal, 1, Time.deltaTime*_fRotationSpeed);

		}
		else if(b_isPlayerRightEnabled)
		{

			_fSideWiseRotationVal = Mathf.Lerp (_fSideWiseRotationVal, -1, Time.deltaTime*_fRotationSpeed);

		}
		else
		{

			_fSideWiseRotationVal = Mathf.Lerp (_fSideWiseRotationVal, 0, Time.deltaTime*_fRotationSpeed);

		}

		transform.eulerAngles += new Vector3(0, -1 * _fSideWiseRotationVal, 0) * Time.deltaTime*f_PlayerRotationSpeed;
		// The z angle is clamped between 0 and 0, which always resets roll to zero.
		transform.rotation = Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y,ClampControl.ClampAngle(transform.eulerAngles.x,0f,0f));

	}

	//This method is to rotate the player up and down based on key inputs
	//Found on internet

	void RotatePlayerUpDownBasedOnInput(float rotationInputValue)
	{

		if(b_isPlayerUpEnabled)
		{

			_fUpDownRotationVal = Mathf.Lerp (_fUpDownRotationVal, -1, Time.deltaTime*_fRotationSpeed);

		}
		else if(b_isPlayerDownEnabled)
		{

			_fUpDownRotationVal = Mathf.Lerp (_fUpDownRotationVal, 1, Time.deltaTime*_fRotationSpeed);

		}
		else
		{

			_fUpDownRotationVal = Mathf.Lerp (_fUpDownRotationVal, 0, Time.deltaTime*_fRotationSpeed);

		}

		transform.eulerAngles += new Vector3(_fUpDownRotationVal, 0,0) * Time.deltaTime*f_PlayerRotationSpeed;
		// Pitch is limited to the wrapped range 290 to 70 degrees, that is up to 70 degrees either
		// way from level.
		transform.rotation = Quaternion.Euler (ClampControl.ClampAngle(transform.eulerAngles.x,290,70),transform.eulerAngles.y , transform.eulerAngles.z);

	}


	/// <summary>
	/// Checks for booster values
	/// </summary>
	void CheckForBoosterValues()
	{
		if(b_isPlayerBoosterEnabled && f_boosterValue > 0)
		{

			// The meter drains f_boosterMilage points per second; with milage 10 a full meter of
			// 100 lasts 10 seconds.
			f_boosterValue -= (Time.deltaTime * f_boosterMilage);
			// The bar shows the value as a percentage of the full meter, 100 * f_PlayerBooster; with
			// f_PlayerBooster at 1 it is unchanged.
			float _fBoosterPercent = f_boosterValue/(f_PlayerBooster*100)*100;

			UIHandler.Instance.UpdateBoosterBar(_fBoosterPercent);
			// Boost speed eases toward 2 while the button is held and the meter is above zero, and
			// back toward 1 once either is false.
			f_PlayerBoostSpeed = Mathf.Lerp (f_PlayerBoostSpeed, 2,Time.deltaTime*4);
		}
		else if(f_PlayerBoostSpeed > 1)
		{

			f_PlayerBoostSpeed = Mathf.Lerp(f_PlayerBoostSpeed,1,Time.deltaTime*4);
		}
	}

	/// <summary>
	/// Changes the player health.
	/// </summary>
	/// <param name="ChangeVal">Change value, If ChangeValue is zero(0), then Player gets decreased healthValue based on Player gameplayType</param>
	public void ChangePlayerHealth(float ChangeVal = 0)
	{

		// A zero argument means the per-frame drain; any other value is a rate applied with
		// deltaTime, so callers pass per-second amounts.
		if(ChangeVal == 0)
		{
			//If game type is survival(No health decrease), then player constantly loses health based on the _fPlayerHealthDecreaseValue
			if(StaticVariables._bIsSurvivalBasedGame)
			{

				// Survival drains a fixed 1 point per second.
				f_PlayerHealth -= _fPlayerHealthDecreaseValue*2 * Time.deltaTime;
			}
			else
			{
				//This handles depth based health decrease
				f_PlayerHealth -= _fPlayerHealthDecreaseValue * Time.deltaTime*StaticVariables._iHealthDecreaseValue;
			}
		}
		else
		{
			//Used for adding values to health - Ex:Taking damage, Eating puffer-health value
			f_PlayerHealth += (ChangeVal * Time.deltaTime);
		}

		// Health is floored at zero but not capped, so only the reported percentage stops at 100.
		if(f_PlayerHealth <= 0)
		{
			f_PlayerHealth = 0;
		}

		float _f_HealthPercent;

		/// Health value can be max of 100
		if((f_PlayerHealth/(f_PlayerMaxHealth*100))*100 > 100)
		{
			_f_HealthPercent = 100;

		} else {

			_f_HealthPercent = f_PlayerHealth/(f_PlayerMaxHealth * 100) * 100;
		}

		if(UIHandler.Instance)
		{

			UIHandler.Instance.UpdateHealthBar (_f_HealthPercent);
		}
	}

	/// <summary>
	/// Called when Player dies
	/// </summary>
	public void OnDeath()
	{
		StaticVariables.mPlayerState = ePLAYERSTATE.Death;

		// Invoke with zero delay defers the failure popup to a later frame instead of calling it
		// inside the caller's stack.
		Invoke ("CallLevelFailedAfterDeath",0f);

	}

	void CallLevelFailedAfterDeath()
	{
		UIHandler.Instance.CheckForSkipOrExtraTimePopUP ();
	}
		

	#region ButtonClicks
		
	//This method is called when booster button is pressed
	public void OnBoosterButtonClick()
	{
		b_isPlayerBoosterEnabled = true;

	}

	//This method is called when booster button is released
	public void OnBoosterButtonRelease()
	{
		b_isPlayerBoosterEnabled = false;

	}

	//This method is called when Forwards button is pressed
	public void OnFowardsBtnClick()
	{
		b_isPlayerForwardEnabled = true;

	}

	//This method is called when forwards button is released
	public void OnFowardsBtnRelease()
	{
		b_isPlayerForwardEnabled = false;
	}

	//This method is called when Left button is pressed
	public void OnLeftBtnClick()
	{
		b_isPlayerLeftEnabled = true;

	}

	//This method is called when Left button is released
	public void OnLeftBtnRelease()
	{
		b_isPlayerLeftEnabled = false;

	}

	//This method is called when right button is pressed
	public void OnRightBtnClick()
	{
		b_isPlayerRightEnabled = true;

	}

	//This method is called when right button is released
	public void OnRightBtnRelease()
	{
		b_isPlayerRightEnabled = false;

	}

	//This method is called when up button is pressed
	public void OnUpBtnClick()
	{

		b_isPlayerUpEnabled = true;
	}

	//This method is called when up button is released
	public void OnUpBtnRelease()
	{
		b_isPlayerUpEnabled = false;

	}

	//This method is called when down button is pressed
	public void  OnDownBtnClick()
	{
		b_isPlayerDownEnabled = true;
	}

	//This method is called when down button is released
	public void  OnDownBtnRelease()
	{
		b_isPlayerDownEnabled = false;
	}

	public void SwimAheadCheck()
	{

		// Toggles forward swimming, for use as a single tap button instead of press and release.
		if (b_isPlayerForwardEnabled) {

			b_isPlayerForwardEnabled = false;
		} else if (!b_isPlayerForwardEnabled) {

			b_isPlayerForwardEnabled = true;

		}

	}

	//This method is called when MoveUp button is pressed
	public void OnMoveUpEnable()
	{
		b_isPlayerMoveUp = true;
	}

	//This method is called when MoveUp button is released
	public void OnMoveUpDiable()
	{
		b_isPlayerMoveUp = false;

	}

	//This method is called when MoveDown button is pressed
	public void OnMoveDownEnable()
	{
		b_isPlayerMoveDown = true;

	}

	//This method is called when MoveDown button is released
	public void OnMoveDownDisable()
	{
		b_isPlayerMoveDown = false;

	}

	#endregion



	public void MineTouched()
	{
		mb_mineTouched = true;

		SharkHandler.staticscript_sharkHdlr.CamEffect ();

		// The mine knockback lasts one second; a second mine during that time starts another
		// timer, and the first one to finish clears the flag.
		StartCoroutine (MineEffectStop (1));
	}

	IEnumerator MineEffectStop(float _delay)
	{

		yield return new WaitForSeconds (_delay);

		mb_mineTouched = false;
	}

	public void SetBooster()
	{

		// Lower base values mean slower drain, so higher shark numbers boost longer; purchased
		// upgrades lower the drain further.
		f_boosterMilage = BaseBoostValue (StaticVariables._iCurrentShark);

		string _boosterUpgradeVal = StaticVariables._sBoosterUpgrade + StaticVariables._iCurrentShark;

		float _fBoosterValueIncrease = PlayerPrefs.GetFloat( _boosterUpgradeVal);

		// A large enough upgrade makes milage zero or negative, which stops the drain or refills
		// the meter.
		f_boosterMilage = f_boosterMilage - _fBoosterValueIncrease;

	}

	public void SetHealth()
	{

		string _boosterUpgradeVal = StaticVariables._sBoosterUpgrade + StaticVariables._iCurrentShark;

		float _fBoosterValueIncrease = PlayerPrefs.GetFloat( _boosterUpgradeVal);

		// Health is set from the shark number plus the stored booster upgrade minus one; Start
		// later overwrites it with f_PlayerMaxHealth * 100.
		float _f_Health = StaticVariables._iCurrentShark + (_fBoosterValueIncrease-1.0f);

		f_PlayerHealth = _f_Health * 100f;


	}



	public void SetSpeed()
	{

		string _speedUpgradeVal = StaticVariables._sSpeedUpgrade + StaticVariables._iCurrentShark;

		float _fSpeedValueIncrease = PlayerPrefs.GetFloat( _speedUpgradeVal);

		f_PlayerMoveSpeed += _fSpeedValueIncrease;

	}

	//Boost values are taken from the shark ref

	public float BaseBoostValue (int _shark)
	{
		float _f_BaseBoostValue;

		// Numbers 1 to 10 lower the drain in steps of 0.5; any other shark number uses 10, the
		// same as shark 1.
		switch (_shark) {

		case 1:
			_f_BaseBoostValue = 10;
			break;

		case 2:
			_f_BaseBoostValue = 9.5f;
			break;

		case 3:
			_f_BaseBoostValue = 9f;
			break;

		case 4:
			_f_BaseBoostValue = 8.5f;
			break;

		case 5:
			_f_BaseBoostValue = 8f;
			break;

		case 6:
			_f_BaseBoostValue = 7.5f;
			break;


		case 7:
			_f_BaseBoostValue = 7f;
			break;


		case 8:
			_f_BaseBoostValue = 6.5f;
			break;


		case 9:
			_f_BaseBoostValue = 6f;
			break;


		case 10:
			_f_BaseBoostValue = 5.5f;
			break;


		default:

			_f_BaseBoostValue = 10;
			break;
		
		}

		return _f_BaseBoostValue;

	}

	//This method checks the collision of player and environment using a Capsule Cast
	//Refer unity capsulecast page

	public void CheckCollisionCapsuleCast()
	{
		// The two sphere centres sit half the capsule height ahead and behind along forward, not
		// along the capsule's own axis.
		v_spherePoint1 = transform.position + mcol_sharkapsule.center + transform.forward * mcol_sharkapsule.height * 0.5f;
		v_spherePoint2 = transform.position + mcol_sharkapsule.center - transform.forward * mcol_sharkapsule.height * 0.5f;

		RaycastHit _hit;

		if(Physics.CapsuleCast(v_spherePoint1,v_spherePoint2,mcol_sharkapsule.radius, transform.forward, out _hit,0.5f,_layerMask.value))
		{

			mb_objInFront = true;
		}
		else
		{


			mb_objInFront = false;

		}


	}

	void OnTriggerEnter(Collider _enterTrig)
	{

		// Any trigger other than the player or eat zone stops forward speed at once.
		if (_enterTrig.gameObject.tag != "Player" && _enterTrig.gameObject.tag != "EatZone") {
		
			_fMoveValue = 0;
		}



	}


	void OnTriggerStay(Collider _enterTrig)
	{
		
		// While inside such a trigger, speed stays zero only if something is also ahead, so the
		// shark can still swim out the other way.
		if (_enterTrig.gameObject.tag != "Player" && _enterTrig.gameObject.tag != "EatZone" && mb_objInFront) {
		
			_fMoveValue = 0;

		}

	}

}
