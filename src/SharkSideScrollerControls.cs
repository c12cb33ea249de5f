/*
 * Moves a Rigidbody shark from the touch joystick and drains its health each frame during
 * gameplay. Update first drains health, then copies TCKJoystick's axis values into forwardInput
 * and turnInput, chooses mq_rotation.z, and slerps the transform toward an angle taken from the
 * joystick's last direction. FixedUpdate then sets the Rigidbody velocity from mv_velocity, mapped
 * from local space into world space, so the shark moves the way it faces. Outside the GamePlay
 * state the body is made kinematic and both loops skip all their work. The static reference lets
 * the camera read mf_camSpeed, which BoosterState switches between the normal and boost values.
 */
using UnityEngine;
using TouchControlsKit;

public class SharkSideScrollerControls : MonoBehaviour
{
	/// <summary>
	/// The first instance to wake or enable claims this reference, and later ones leave it alone
	/// until the holder is disabled.
	/// </summary>
	public static SharkSideScrollerControls staticscript_sharkSideScroller;
	public float mf_camSpeedAtNormal;
	public float mf_camSpeedAtBoost;
	/// <summary>
	/// Set in Start and by BoosterState; SideScrollerCamera reads it every frame as its follow
	/// damping.
	/// </summary>
	[HideInInspector]
	public float mf_camSpeed;

	public MoveSettings moveSts = new MoveSettings ();
	public PhysicsSettings physicsSts = new PhysicsSettings ();
	public InputSettings inputSts = new InputSettings ();

	/// <summary>
	/// Acts as a multiplier, so health runs from 0 to f_PlayerMaxHealth * 100; a value of 1 gives a
	/// full health of 100.
	/// </summary>
	public float f_PlayerMaxHealth=1f;

	[HideInInspector]
	public float f_PlayerHealth=1f;

	/// <summary>
	/// Local-space velocity. Only z is ever written, in Run, and FixedUpdate turns it into world
	/// space.
	/// </summary>
	private Vector3 mv_velocity = Vector3.zero;

	private Quaternion targetRotation;

	private Rigidbody mrgdbody_body;
	[HideInInspector] public float  forwardInput, turnInput, jumpInput;

	float _fMultiplier;
	/// <summary>
	/// Only the z field is used, holding a plain angle of 0, 90, 180 or 270 that Turn passes as the
	/// Euler z angle.
	/// </summary>
	public Quaternion mq_rotation;

	public Quaternion TargetRotation{
		get{ return targetRotation; }
	}

	void Awake(){
		if(staticscript_sharkSideScroller == null)
		{
			staticscript_sharkSideScroller = this;
		}
	}
	void OnEnable(){
		if(staticscript_sharkSideScroller == null)
		{
			staticscript_sharkSideScroller = this;
		}
	}

	/// <summary>
	/// The shared instance clears the reference when it is disabled, so the camera cannot reach the
	/// controller while this is off.
	/// </summary>
	void OnDisable(){
		if(staticscript_sharkSideScroller == this)
		{
			staticscript_sharkSideScroller = null;
		}
	}

	void Start () {

		//Set UI Health;
		f_PlayerHealth = f_PlayerMaxHealth* 100;
		targetRotation = transform.rotation;

		// Gives Turn a direction of (1,1,0) to aim at before the first touch, because TCKJoystick
		// keeps this vector until a finger moves it.
		TCKJoystick.Instance.mv_currentJoyStick = Vector3.one;

		mf_camSpeed = 	mf_camSpeedAtNormal;

		if(GetComponent<Rigidbody>())
		{
			mrgdbody_body = GetComponent<Rigidbody>();
		}
		else{
			Debug.LogError("Character Needs RigidBody");
		}

		forwardInput = turnInput= jumpInput = 0;
	}

	void Update(){

		// A kinematic body ignores forces, so the shark stays still in menus and pauses. The flag
		// is written only when it changes.
		if(StaticVariables.mGameState != eGAME_STATE.GamePlay)
		{
			if(!mrgdbody_body.isKinematic)
				mrgdbody_body.isKinematic = true;

			return;
		}
		else{
			if(mrgdbody_body.isKinematic)
				mrgdbody_body.isKinematic = false;
		}

		ChangePlayerHealth();
		GetInput ();
		Turn ();
	}

	void FixedUpdate(){
		if(StaticVariables.mGameState != eGAME_STATE.GamePlay)
		{
			return;
		}

		Run();
		// TransformDirection turns the local z speed into the shark's current facing. Writing
		// velocity directly also replaces whatever the physics step had built up.
		mrgdbody_body.velocity = transform.TransformDirection(mv_velocity);
	}

	public void GetInput () {

		// Assign values
		forwardInput = TCKJoystick.Instance.mf_VerticalVal;
		turnInput = TCKJoystick.Instance.mf_HorizontalVal;
		RotationChange();
		// The sign is dropped only after RotationChange has used it, so pulling down picks the 270
		// angle but still moves forward.
		if(forwardInput < 0)
			forwardInput *= -1;

		if(forwardInput == 0 && turnInput == 0) {
			AnimationHandler("Idle");
		}
	}

	public void Run () {
		// With no input, z eases toward 0 by a lerp factor of deltaTime * 2 each physics step.
		// Inside FixedUpdate, Time.deltaTime is the fixed step.
		if(forwardInput == 0 && turnInput == 0) {
			mv_velocity.z = Mathf.Lerp(mv_velocity.z, 0, Time.deltaTime * 2);
		}
		else if (Mathf.Abs(forwardInput) > inputSts.mf_inputDelay) {
			// At a 0.02 s step: 5 * 0.02 * 15 * 1 = 1.5 units per second, and 3 with a booster
			// value of 2.
			mv_velocity.z = 1 * moveSts.mf_forwardVel * Time.deltaTime*15 * moveSts.mf_boosterVal;
		}
		else {
			mv_velocity.z = 1 * moveSts.mf_forwardVel * Time.deltaTime*15 * moveSts.mf_boosterVal;
		}
	}

	//Joystick Controller
	public void Turn(){
		// Atan2 of the negated joystick x and y gives radians, shifted by 4.8 before conversion.
		// For (1,1): -2.356 - 4.8 = -7.156 rad, about -410 degrees, used as the Euler x angle with
		// y fixed at 90.
		float target = Mathf.Atan2(-TCKJoystick.Instance.mv_currentJoyStick.x, -TCKJoystick.Instance.mv_currentJoyStick.y);
		target = target - 4.8f;
		target *= Mathf.Rad2Deg;
		// Slerp clamps t at 1, so with mf_rotateVel 100 and a frame of 0.016 s the factor is 1.6
		// and the shark snaps to the target.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(target, 90 , mq_rotation.z), Time.deltaTime * moveSts.mf_rotateVel);
	}

	public void OnStartJoystickTouch()
	{
	}

	public void RotationChange()
	{
		// The sign of the horizontal input picks 0 or 180. A vertical push of 0.8 or more either
		// way overrides it with 90 or 270. With no input the last angle stays.
		if(turnInput > 0)
		{
			mq_rotation.z = 0;
		}
		else if(turnInput < 0)
		{
			mq_rotation.z = 180;
		}

		if(forwardInput >= 0.8f)
		{
			mq_rotation.z = 90;
		}
		else if(forwardInput <= -0.8f)
		{
			mq_rotation.z = 270;
		}
	}

	public void AnimationHandler(string _action)
	{
	}

	public void BoosterState(float _value)
	{
		// The value also scales Run's speed. Any value other than exactly 1 selects the boost
		// camera speed.
		moveSts.mf_boosterVal = _value;

		if(_value == 1)
			mf_camSpeed = mf_camSpeedAtNormal;
		else
			mf_camSpeed = mf_camSpeedAtBoost;
	}

	private float _fPlayerHealthDecreaseValue = 0.5f;

	/// <summary>
	/// A ChangeVal of 0 drains 0.5 * _iHealthDecreaseValue per second. Otherwise ChangeVal per
	/// second is added and capped at f_PlayerMaxHealth * 100. Reaching 0 only clamps health;
	/// OnDeath is not called here.
	/// </summary>
	public void ChangePlayerHealth(float ChangeVal = 0 ){

		if(ChangeVal == 0)
		{
			// With _iHealthDecreaseValue 2 at 60 fps, each frame takes 0.5 * 2 / 60 ≈ 0.0167,
			// which is 1 per second.
			f_PlayerHealth -= _fPlayerHealthDecreaseValue * Time.deltaTime * StaticVariables._iHealthDecreaseValue;
		}
		else{
			// A nonzero ChangeVal is treated as a rate per second, scaled by the frame time.
			f_PlayerHealth += ChangeVal * Time.deltaTime;

			if(f_PlayerHealth >= f_PlayerMaxHealth * 100)
				f_PlayerHealth = f_PlayerMaxHealth * 100;

		}

		if(f_PlayerHealth <= 0)
		{
			f_PlayerHealth = 0;
		}

		float _fHealthPercent;

		// Health 50 with a max of 1 gives 50 / 100 * 100 = 50 percent. A ratio above 1 is reported
		// as 100.
		if((f_PlayerHealth/ (f_PlayerMaxHealth*100)) > 1)
		{
			_fHealthPercent = 100;
		}
		else{
			_fHealthPercent = (f_PlayerHealth/ (f_PlayerMaxHealth*100)) * 100;
		}
			
		if(UIHandler.Instance)
			UIHandler.Instance.UpdateHealthBar(_fHealthPercent);
	}

	public void OnDeath(){
		StaticVariables.mPlayerState = ePLAYERSTATE.Death;
		// A delay of 0 still defers the popup call until Unity runs its invokes, rather than
		// calling it inline.
		Invoke("CallLevelFailedAfterDeath",0);
	}

	void CallLevelFailedAfterDeath(){
		UIHandler.Instance.CheckForSkipOrExtraTimePopUP();
	}

	[System.Serializable]
	public class MoveSettings {
		public LayerMask ground;                                                                         
		public float mf_forwardVel = 5;                                                                                                                                                                                
		public float mf_rotateVel = 100;                                                                
		public float mf_jumpVel = 25;                                                                  
		public float mf_distGrounded = 0.1f;
		public float mf_boosterVal = 1;
	}

	[System.Serializable]
	public class PhysicsSettings {                                                                  
		public float mf_downwardSpeed = 0.75f;                                               
	}

	[System.Serializable]
	public class InputSettings {                                                                 
		public float mf_inputDelay = 0.1f;                                                 
		public string FORWARD_AXIS = "Vertical";                                   
		public string TURN_AXIS = "Horizontal"; 
		public string JUMP_AXIS = "Jump";        
	}
}
