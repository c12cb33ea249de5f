/*
 * Runs the same popup entry and exit sequences as PopUpEffects, with one addition: a close button.
 * The button is hidden at the start of entry and springs in one second after the next game state
 * has been written. The background panel fades through the OnPanelFade iTween callback, and exit
 * shrinks the popup objects in reverse order before it deactivates this object. Both sequences are
 * coroutines and must be started with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PopUpEffectsShare : MonoBehaviour {

	public GameObject[] PopUpObjects;
	public GameObject BG_Panel;
	public GameObject _CloseBtn;

	public IEnumerator OnEntryAnimation(eGAME_STATE nextState)
	{
		if (GetComponent<iTween>()) {
			Destroy (GetComponent<iTween>());
		}

		for (int i=0; i<PopUpObjects.Length; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero;
		}

		// The close button is hidden together with the popup objects, so it cannot be pressed
		// while they are still animating in.
		_CloseBtn.transform.localScale = Vector3.zero;

		if (BG_Panel) {
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
		}

		yield return new WaitForSeconds(0.1f);

		if (BG_Panel)
		{
			iTween.ValueTo(BG_Panel, iTween.Hash("from",0f,"to",1f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}

		yield return new WaitForSeconds(0.25f);

		// The entries start 0.15 s apart; with three objects the state changes at 0.9 s.
		for (int i=0; i<PopUpObjects.Length; i++)
		{
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));
			yield return new WaitForSeconds(0.15f);
		}

		yield return new WaitForSeconds(0.1f);

		StaticVariables.mGameState = nextState;

		// The close button appears only after the state change. With three objects it starts
		// springing in at about 1.9 s after entry began.
		yield return new WaitForSeconds(1);

		iTween.ScaleTo(_CloseBtn,iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));

    }
	
	public IEnumerator OnExitAnimation()
	{
		// Exit never rescales _CloseBtn; it disappears with this object when it is deactivated.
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
