using UnityEngine;

/// <summary>
/// Has no behaviour. Both callbacks are empty.
/// </summary>
public class SharkSideScrollerAnimator : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
