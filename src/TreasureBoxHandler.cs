using UnityEngine;

/// <summary>
/// A treasure box of coins or diamonds: the shark finds it by touching it during play, the level
/// counts it once and the box goes.
/// </summary>
public class TreasureBoxHandler : MonoBehaviour {
	public bool isDiamondBox;

	private bool mb_found;

	void OnTriggerEnter(Collider _enterTrig)
	{
		FoundBy(_enterTrig.gameObject);
	}

	void OnCollisionEnter(Collision _enterCol)
	{
		FoundBy(_enterCol.gameObject);
	}

	void FoundBy(GameObject _finder)
	{
		if (mb_found || _finder.tag != "Player" || StaticVariables.mGameState != eGAME_STATE.GamePlay)
			return;

		// Set first, so a second contact before the box is destroyed counts nothing.
		mb_found = true;
		if (isDiamondBox)
			GameManager.Instance.OnFindingDiamondTreasure();
		else
			GameManager.Instance.OnFindingCoinTreasure();

		Destroy(gameObject);
	}
}
