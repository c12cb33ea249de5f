/*
 * Moves the character each frame while mb_IsCharacterControlEnabled is set. The forward input
 * eases toward 1 and picks run, walk or back speed. The move sums the facing direction times the
 * smoothed speed, the vertical jump speed and the in-air velocity. Awake sets the static Instance,
 * and OnDisable clears it only when it still points here.
 */
using UnityEngine;

public class PlayerCharacterController : MonoBehaviour
{
	public static PlayerCharacterController Instance=null;

	CharacterController _controller;
	Vector3 moveDir=Vector3.zero;

	public bool mb_IsCharacterControlEnabled = true;

	float _fVertical=0.0f, _fHorizontal=0.0f,_fCatMoveVal=0.0f;

	public float _fRotationSmoothing = 10.0f;

	Vector3 mv_MoverDirection = Vector3.zero;

	float _fVerticalJumpSpeed=0.0f;

	bool mb_IsMovingBack;
	bool mb_IsRunning;

	float mf_CharacterCurrentMovementSpeed;
	public float _fSmoothingSpeed = 10.0f;

	bool _bIsGrounded=false;

	CollisionFlags _characterCollisionFlag;


	public float _fRotationSpeed = 10.0f;
	public float _fRunSpeed = 3.0f;
	public float _fWalkSpeed = 1.0f;

	public float _fInAirAccelerationControl = 1.0f;

	Vector3 mv_InAirVelocity = Vector3.zero;

	public float _fJumpHeight = 3.0f;//Jump Height
	public float _fGravity = 20.0f;//Adjust Gravity


	void Awake()
	{
		Instance=this;
	}

	void OnEnable()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	void OnDisable()
	{
		// Only the shared instance clears it.
		if(Instance == this)
		{
			Instance = null;
		}
	}

	// Use this for initialization
	void Start ()
	{
		_controller = GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!mb_IsCharacterControlEnabled) return;

		// Lerping toward 1 by deltaTime closes the gap by a fixed fraction each frame; from 0 at
		// 60 fps it passes 0.75 after about 83 frames, near 1.4 seconds, and the character starts
		// running.
		_fVertical = Mathf.Lerp(_fVertical,1,Time.deltaTime);

		if(_fVertical>0.75f)
		{
			mb_IsMovingBack = false;
			mb_IsRunning = true;
		}
		else if(_fVertical<-0.1f)
		{
			mb_IsMovingBack=true;
			mb_IsRunning = false;
		}
		else if (_fVertical>0.1f || _fHorizontal!=0)
		{
			mb_IsMovingBack = false;
			mb_IsRunning = false;
		}



		SmoothMovement();
		RotationHandler();


		Vector3 v_FinalMovement = mv_MoverDirection * mf_CharacterCurrentMovementSpeed + new Vector3(0, _fVerticalJumpSpeed, 0) + mv_InAirVelocity;//Speed + jumpSpeed + velocity


		v_FinalMovement *= Time.deltaTime;

		_characterCollisionFlag = _controller.Move (v_FinalMovement);
	}

	void SmoothMovement()
	{
		Transform mainCameraTransform = Camera.main.transform;

		Vector3 v_forward = transform.TransformDirection (Vector3.forward);

		v_forward.y = 0;
		// Zeroing y before normalizing keeps a pitched transform from shortening the forward
		// vector.
		v_forward = v_forward.normalized;

		Vector3 v_ForwardMovement;

		v_ForwardMovement = _fVertical * v_forward;

		if (v_ForwardMovement != Vector3.zero) {

			// The turn limit is deltaTime * Rad2Deg * _fRotationSmoothing radians; at 60 fps with
			// 10 that is about 9.5, above pi, so the direction reaches the target in one frame.
			mv_MoverDirection = Vector3.RotateTowards (mv_MoverDirection, v_ForwardMovement, Time.deltaTime * Mathf.Rad2Deg * _fRotationSmoothing, 1000);
			mv_MoverDirection = mv_MoverDirection.normalized;


		}

		float _fSmooth = _fSmoothingSpeed * Time.deltaTime;

		float _fTargetSpeed = Mathf.Min (v_ForwardMovement.magnitude, 1.0f);

		if (mb_IsRunning) {
		
			_fTargetSpeed *= _fRunSpeed;
		
		} else if (!mb_IsMovingBack) {
		
			_fTargetSpeed *= _fWalkSpeed;
		
		} else if (mb_IsMovingBack) {
		
			// Backing up targets a quarter of the walk speed.
			_fTargetSpeed *= _fWalkSpeed / 4;
		
		}
		
		mf_CharacterCurrentMovementSpeed = Mathf.Lerp (mf_CharacterCurrentMovementSpeed, _fTargetSpeed, _fSmooth);
	}

	void RotationHandler()
	{
		// Inputs with magnitude below 0.01 do nothing; values from -0.1 to -0.01 fall to the else
		// branch and turn in the positive direction.
		if (Mathf.Abs (_fHorizontal) < 0.01f)
			return;
		
		
		if (_fHorizontal < -0.1f)
		{
		
			transform.Rotate (0, -_fRotationSpeed * Time.deltaTime, 0);
		
		}
		else
		{
		
			transform.Rotate (0, _fRotationSpeed * Time.deltaTime, 0);
		
		}


	}
}
