/*
 * Moves a spear straight at the spot where the object tagged Player stood when the spear was
 * enabled, and removes the spear on its first collision. Hitting the player also spawns blood at
 * the first contact point, sends HitEffect to the player's first child and applies ScubaDiver
 * damage through the shared SharkHandler.
 */
using UnityEngine;

public class SpearHandler : MonoBehaviour {
	private Transform mt_player;
	private Rigidbody rgb_spear;
	private float mf_bulletSpeed;
	public GameObject prefab_sharkBlood;
	
	private Vector3 mv_lastKnownPosi;
	
	private SharkHandler mscript_effect;

	void OnEnable( ) {
		mf_bulletSpeed = 15f;
		PlayerDirection ( );
	}

	void PlayerDirection ( ) {
		mt_player = GameObject.FindGameObjectWithTag ("Player").transform;
		mv_lastKnownPosi = mt_player.position;
		transform.LookAt ( mv_lastKnownPosi );
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ( ) {
		// Translate works in local space by default, so forward is the LookAt direction; at 15
		// units per second and 60 frames per second the spear moves 0.25 units a frame.
		transform.Translate (Vector3.forward * Time.deltaTime * mf_bulletSpeed);
	}
	
	void OnTriggerEnter(Collider _enterTrig ) {}

	void OnCollisionEnter(Collision _enterCol ) {
		if (_enterCol.gameObject.tag == "Player") {
			Instantiate (prefab_sharkBlood, _enterCol.contacts [0].point, Quaternion.identity);
			_enterCol.gameObject.transform.GetChild(0).SendMessage("HitEffect");
			SharkHandler.staticscript_sharkHdlr.DamageTaken(e_TYPES_OF_FISH.ScubaDiver);
			Destroy (gameObject);
		} else {
			Destroy ( gameObject );
		}
	}

	public void InitializeBulletSpeed ( float _spearSpeed ) {
		mf_bulletSpeed = _spearSpeed;

		Debug.Log ("Bullet Speed: " + mf_bulletSpeed);
	}
}
