/*
 * Toggles emission on up to two particle emitters every DelayTime seconds, so the bubbles
 * alternate between bursts and pauses of equal length.
 */
using UnityEngine;

public class Random_bubbles : MonoBehaviour {
	public ParticleEmitter myParticle = null;
	public ParticleEmitter myParticle2 = null;
	public float DelayTime=0.0f;
	bool Mbemit;
	

	// Use this for initialization
	void Start () {
		// The first call comes after DelayTime and turns emission on, because Mbemit starts false.
		InvokeRepeating("AniamatingBubbles",DelayTime,DelayTime ); 
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void AniamatingBubbles()
	{
		if (Mbemit) {
			Mbemit=false;
			if(myParticle!=null)
			{
				myParticle.emit=false;
			}
			if(myParticle2!=null)
			{
				myParticle2.emit=false;
			}
			}else{
			Mbemit=true;
			if(myParticle!=null)
			{
			myParticle.emit=true;
			}
			if(myParticle2!=null)
			{
			myParticle2.emit=true;
			}
		}
	}
}
