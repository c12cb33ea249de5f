/*
 * Turns a mine into a one-shot hazard: when an object tagged Player collides with it, it damages
 * the shark through SharkHandlerTwoD, plays a blast sound and the first child's particle effect,
 * and destroys itself two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MineHandler : MonoBehaviour {
    public ParticleSystem partEffect_explode;

    private MeshRenderer mrend_skin;
    private Collider mcol_mine;

	// Use this for initialization
	void Start () {
	    mrend_skin = transform.GetComponent<MeshRenderer>();
        mcol_mine = GetComponent<Collider>();
	}

    void OnCollisionEnter(Collision _enterCol)
    {
        Debug.Log(_enterCol.transform.name);
        if (_enterCol.gameObject.tag == "Player")
        {
            // Disabling the collider first keeps later contacts during the two-second delay from
            // dealing damage again.
            mcol_mine.enabled = false;
            SharkHandlerTwoD.staticscript_sharkTwoDHdlr.DamageTaken(e_TYPES_OF_FISH.None);
            if (SoundHanlder.Instance)
            {
                SoundHanlder.Instance.PlayBlast();
            }
            partEffect_explode = transform.GetChild(0).GetComponent<ParticleSystem>();
            if (partEffect_explode != null)
            {
                // The mesh is hidden only when a particle effect was found, so the explosion takes
                // the place of the visible mine.
                if (mrend_skin)
                {
                    mrend_skin.enabled = false;
                }
                partEffect_explode.Play();
            }

            StartCoroutine(DestroyMine(2f, _enterCol.gameObject));
        }
    }

    private IEnumerator DestroyMine(float _delay, GameObject _player)
    {
        
        yield return new WaitForSeconds(_delay);


        Destroy(gameObject);
    }
}
