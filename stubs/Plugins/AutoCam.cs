// Stand-in for the AutoCam camera rig (Standard Assets cameras): each frame the rig moves toward its
// target's position at moveSpeed and turns toward its target's rotation at turnSpeed. With no target
// it takes the active object tagged "Player", as the rig finds its target.
using UnityEngine;

public class AutoCam : MonoBehaviour {

	public float moveSpeed = 3f;
	public float turnSpeed = 1f;
	public Transform target;

	void LateUpdate () {
		if (target == null) {
			GameObject _player = GameObject.FindGameObjectWithTag ("Player");
			if (_player == null)
				return;
			target = _player.transform;
		}
		transform.position = Vector3.Lerp (transform.position, target.position, moveSpeed * Time.deltaTime);
		transform.rotation = Quaternion.Slerp (transform.rotation, target.rotation, turnSpeed * Time.deltaTime);
	}
}
