/*
 * Plays a menu's open and close transitions as coroutines. Entry hides every pop-up object and the
 * background, fades the panel in through iTween while springing each pop-up to full size one after
 * another, and then hands the new state to StaticVariables.mMenuState. Exit shrinks the pop-ups in
 * reverse order, fades the panel out and deactivates the menu. Both must be run with
 * StartCoroutine, and OnPanelFade is the iTween update callback that applies each faded alpha.
 */
using UnityEngine;
using System.Collections;

public class MenuPopUpEffects : MonoBehaviour
{
    public GameObject BG_Panel;
    public GameObject[] PopUpObjects;
    public GameObject[] MoveObjects;

    // Use this for initialization
    void Awake ()
    {
        
    }
       

    public IEnumerator OnEntryAnimation(eMENU_STATE nextState)
    {
        for (int i = 0; i < PopUpObjects.Length; i++)
        {
            PopUpObjects[i].transform.localScale = Vector3.zero;
        }
        if (BG_Panel)
        {
            BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
        }
        yield return new WaitForSeconds(0.05f);

        transform.localPosition = Vector3.zero;
        if (BG_Panel)
        {
            iTween.ValueTo(BG_Panel, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.5f,
            "onupdatetarget", this.gameObject, "onupdate", "OnPanelFade"));
        }

        int i1 = 0;
        // The menu state changes only after the last stagger, at 0.05 + 0.1 × count seconds (for
        // example 0.35 s for three pop-ups), while their 0.65 s springs may still be running.
        while(i1 < PopUpObjects.Length){
            iTween.ScaleTo(PopUpObjects[i1], iTween.Hash("Scale", Vector3.one, "time", 0.65f, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(0.1f);
            i1++;
        }
        StaticVariables.mMenuState = nextState;
    }

    public void OnPanelFade(float val)
    { 
        if (BG_Panel)
        {
            BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, val);
        }
    }
    public IEnumerator OnExitAnimation()
    {
        int i = PopUpObjects.Length - 1;
        while (i >= 0)
        {
            iTween.ScaleTo(PopUpObjects[i], iTween.Hash("Scale", Vector3.zero, "time", 0.15f, "easetype", iTween.EaseType.easeInQuart));
            yield return new WaitForSeconds(0.05f);
            i--;
        }

        if (BG_Panel)
        {
            iTween.ValueTo(BG_Panel, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.5f,
            "onupdatetarget", this.gameObject, "onupdate", "OnPanelFade"));
        }
        yield return new WaitForSeconds(0.35f);
        gameObject.SetActive(false);
    }
}
