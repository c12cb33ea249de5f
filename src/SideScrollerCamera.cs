/*
 * Follows the selected shark from a fixed offset. OnEnable picks the target from _Sharks using
 * StaticVariables._iCurrentShark. Each frame the camera lerps toward a point that is height above
 * the target and distance behind it on z, and it can optionally slerp to look at the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class SideScrollerCamera : MonoBehaviour {
	public Transform target;
	public GameObject[] _Sharks;
	public bool mb_rotation;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public float rotationDamping = 10.0f;

	void OnEnable(){
		SetTarget();
	}

	void SetTarget()
	{
		// _iCurrentShark counts from 1, so shark 1 is _Sharks[0]. A value of 0, or one above the
		// array length, throws.
		target = _Sharks[StaticVariables._iCurrentShark-1].transform;

		switch(StaticVariables._iCurrentShark)
		{
			case 1:
				Camera.main.fieldOfView = 60;
				break;
			case 2:
				Camera.main.fieldOfView = 60;
				break;
			case 3:
				Camera.main.fieldOfView = 60;
				break;
			case 4:
				Camera.main.fieldOfView = 60;
				break;
			case 5:
				Camera.main.fieldOfView = 60;
				break;
			case 6:
				break;
		}
	}

	void Update () {
		Vector3 wantedPosition = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);

		// Overwritten every frame from the controller, so the inspector value of damping has no
		// effect here. The controller's static reference must be set.
		damping = SharkSideScrollerControls.staticscript_sharkSideScroller.mf_camSpeed;
		// With damping 0.5 at 60 fps, t = 1/60 * 0.5 * 10 ≈ 0.083 of the gap closed per frame.
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping * 10);

		if(mb_rotation)
		{
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
	}}
