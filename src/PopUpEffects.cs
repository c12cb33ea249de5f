/*
 * Animates a popup in and out with iTween. On entry it zeroes the scale of each popup object and
 * the alpha of the background panel, fades the panel in, springs the objects to full size one
 * after another, and then writes the next game state. On exit it shrinks the objects in reverse
 * order, fades the panel out and deactivates this object. Both sequences are coroutines, so they
 * only run when started with StartCoroutine. OnPanelFade is the iTween update callback that
 * applies each faded alpha value.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class PopUpEffects : MonoBehaviour {

	public GameObject[] PopUpObjects;
	public GameObject BG_Panel;


	public IEnumerator OnEntryAnimation(eGAME_STATE nextState)
	{
		// Any iTween component left on this object from an earlier run is removed before the
		// sequence restarts.
		if (GetComponent<iTween>()) {
			Destroy (GetComponent<iTween>());
		}

		for (int i=0; i<PopUpObjects.Length; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero;
		}

		if (BG_Panel) {
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
		}

		yield return new WaitForSeconds(0.1f);

		if (BG_Panel)
		{
			iTween.ValueTo(BG_Panel, iTween.Hash("from",0f,"to",1f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}

		yield return new WaitForSeconds(0.25f);

		// The scale tweens start 0.15 s apart; with three objects they start at 0.35, 0.5 and 0.65
		// s, and the game state is set at 0.9 s.
		for (int i=0; i<PopUpObjects.Length; i++)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));
			yield return new WaitForSeconds(0.15f);
		}

		yield return new WaitForSeconds(0.1f);
		
		StaticVariables.mGameState = nextState;

	}

	public IEnumerator OnExitAnimation()
	{
		// Objects shrink last-to-first, 0.05 s apart, which reverses the entry order.
		for (int i=PopUpObjects.Length-1; i>=0; i--)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.zero,"time",0.15f,"easetype",iTween.EaseType.easeInQuart));
			yield return new WaitForSeconds(0.05f);
		}

		if (BG_Panel)
		{
			iTween.ValueTo(BG_Panel, iTween.Hash("from",1f,"to",0f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}

		yield return new WaitForSeconds(0.35f);	

		gameObject.SetActive (false);
	}


	public void OnPanelFade(float val)
	{
		if (BG_Panel)
		{
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,val);
		}

	}

}
