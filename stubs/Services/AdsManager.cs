// Stand-in for the ad service: it logs and records each request (status per page, delayed status,
// more games, promo, rate and share dialogs, toast) and holds the ad settings and the ten in-app
// products whose ids MyAdsManager reads. Nothing is shown; the player has neither rated nor shared.
using System.Collections.Generic;
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete }

[System.Serializable]
public class InAppProduct {
	public string id;
}

public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;

	public float levelCompleteAdDelay;
	public float levelFailAdDelay;
	public List<int> rateLevels = new List<int> ();
	public List<int> shareLevels = new List<int> ();
	public bool IsRated;
	public bool IsShared;
	public InAppProduct[] productIds = Products ();

	// Every request so far, oldest first.
	public List<string> requests = new List<string> ();

	void Awake () {
		Instance = this;
	}

	static InAppProduct[] Products () {
		InAppProduct[] products = new InAppProduct[10];
		for (int i = 0; i < products.Length; i++) {
			products [i] = new InAppProduct ();
			products [i].id = "product_" + i;
		}
		return products;
	}

	void Request (string text) {
		requests.Add (text);
		Debug.Log ("Ads: " + text);
	}

	public void ShowMoreGames () { Request ("more games"); }
	public void SetStatus (ReachedPage page, int level) { Request ("status " + page + " level " + level); }
	public void SetStatusWithDelay (ReachedPage page, float delay, int level) { Request ("status " + page + " level " + level + " after " + delay + " s"); }
	public void ShowPromoPopup () { Request ("promo"); }
	public void ShowShareDialog () { Request ("share dialog"); }
	public void ShowShareDialog (int level) { Request ("share dialog level " + level); }
	public void ShowRateDialog () { Request ("rate dialog"); }
	public void ShowToast (string text) { Request ("toast " + text); }
}
