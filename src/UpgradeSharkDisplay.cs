/*
 * Shows or hides an upgrade message, scaling it with iTween over one second, based on the current
 * world, the level and the shark number chosen. CheckSharkSelected picks a threshold from the
 * level's band of five. A shark number at or below that threshold grows the message to full size,
 * and a higher one shrinks it to zero. The static reference is set when the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeSharkDisplay : MonoBehaviour {

	public static UpgradeSharkDisplay staticScript;

	public GameObject mg_UpgradeMsg;
	// Use this for initialization
	void OnEnable()
	{
		if(staticScript == null)
		{
			staticScript = this;
		}
	}
	void OnDisable()
	{
		// Clears the shared reference on disable, whichever instance it holds.
		if(staticScript!=null)
		{
			staticScript = null;
		}
	}

	void Start () {
	
	}

	//Shows the message if the next shark to be unlcoked if player selects the current shark
	public void CheckSharkSelected(int sharkSelected)
	{
		// World 1 uses thresholds one lower than every other world, and it hides the message
		// outright for levels 1 to 5. Levels outside 1 to 20 match no case and leave the message
		// as it is.
		switch(StaticVariables._iCurrentWorld)
		{
			case 1:
			switch(StaticVariables._iCurrentLevel)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
					// Only shark 1 shows the message here; shark 2 or above hides it.
					if(sharkSelected <=1)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					if(sharkSelected <=2)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
					if(sharkSelected <=3)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
			}
			break;
			default:
			switch(StaticVariables._iCurrentLevel)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
					// Example: in world 2, level 3 with shark 2 shows the message, while shark 3
					// hides it.
					if(sharkSelected <=2)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
					if(sharkSelected <=3)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					if(sharkSelected <=4)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
					// The highest threshold: any shark up to 5 shows the message in levels 16 to
					// 20 outside world 1.
					if(sharkSelected <=5)
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.one, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					else
						iTween.ScaleTo(mg_UpgradeMsg,iTween.Hash("Scale",Vector3.zero, "time", 1, "EaseType", iTween.EaseType.easeOutElastic));
					break;
			}
			break;
		}
	}
}
