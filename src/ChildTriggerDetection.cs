/*
 * Relays the player's contact with a child trigger collider to the behaviour scripts on the parent
 * sea creature or scuba diver. Start caches the parent's AI script, plus a squid or blowfish
 * script when the fish type needs one. OnTriggerEnter runs only during gameplay and dispatches by
 * fish type to detection, damage or special reactions. OnTriggerExit only returns crabs to their
 * normal state.
 */
using UnityEngine;
using System.Collections;

public class ChildTriggerDetection : MonoBehaviour {
	AiBehaviourScript_m mscript_aiBehaviour;
	SquidBehaviour mscript_squidBehaviour;
	BlowFIshBehaviour mscript_blowFishBehaviour;
	MackerelBehaviour mscript_mackerelBehaviour;
	SharkHandler mscript_sharkHandler;
	public ScubaDiverBehaviour mscript_scuba;

	private void Start()
	{
		// Every instance sets the global game state to GamePlay when it starts.
		StaticVariables.mGameState = eGAME_STATE.GamePlay;
		// Jellyfish stings hurt the shark through its handler.
		mscript_sharkHandler = SharkHandler.staticscript_sharkHdlr;
		// Assumes a parent exists. For scuba diver parents nothing is cached, so
		// mscript_aiBehaviour stays null.
		if(transform.parent.gameObject.tag != "ScubaDiver")
		{
		mscript_aiBehaviour = gameObject.GetComponentInParent<AiBehaviourScript_m>();

			// Only squid and blowfish need a second script. Other types work through the AI script
			// alone.
			if(mscript_aiBehaviour.enum_FishType == e_TYPES_OF_FISH.Squid)
			{
				mscript_squidBehaviour = gameObject.GetComponentInParent<SquidBehaviour>();
				
			}

			else if(mscript_aiBehaviour.enum_FishType == e_TYPES_OF_FISH.BlowFish)
			{
				Debug.Log("SetScript Ref");
				mscript_blowFishBehaviour = gameObject.GetComponentInParent<BlowFIshBehaviour>();
			}
		}
	}

	private void OnTriggerEnter(Collider _enterTrig)//trigger detect player
	{
		if(StaticVariables.mGameState == eGAME_STATE.GamePlay)//if game is in play and thier is a object entering the collider with tag player
		{
			if(_enterTrig.gameObject.tag == "Player")
			{
				// A null AI script means a scuba diver parent. It then falls to the scuba branch,
				// which relies on mscript_scuba being set in the Inspector.
				if(mscript_aiBehaviour != null)
				{
				
					switch( mscript_aiBehaviour.enum_FishType)
					{
					case e_TYPES_OF_FISH.Angler:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

					case e_TYPES_OF_FISH.Squid:
						mscript_aiBehaviour.DetectPlayerShark();
						mscript_squidBehaviour.OnTriggerDetected(_enterTrig.gameObject);
						break;

					// Octopus, whale and dolphin ignore contact.
					case e_TYPES_OF_FISH.Octapus:
					
						break;

					case e_TYPES_OF_FISH.Jellyfish_Small:
			
						mscript_sharkHandler.DamageTaken(e_TYPES_OF_FISH.Jellyfish_Small);
						break;

					case e_TYPES_OF_FISH.Jellyfish_Large:
	
						mscript_sharkHandler.DamageTaken(e_TYPES_OF_FISH.Jellyfish_Large);
						break;

					case e_TYPES_OF_FISH.Stingray:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

					// The blowfish reacts at once, and AI detection follows one second later
					// through EscapeCall.
					case e_TYPES_OF_FISH.BlowFish:
						mscript_blowFishBehaviour.OnTriggerDetected();
						StartCoroutine(EscapeCall(1f, _enterTrig.gameObject));
						break;

					case e_TYPES_OF_FISH.Whale:
						break;

					case e_TYPES_OF_FISH.Dolphin:
						break;

					case e_TYPES_OF_FISH.Mackerel:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

					case e_TYPES_OF_FISH.Kobra_Fish:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

					case e_TYPES_OF_FISH.Striped_Marlin:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

					case e_TYPES_OF_FISH.Spear_Fish:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

						case e_TYPES_OF_FISH.Crab_Small:
						mscript_aiBehaviour.DetectPlayerShark();
						break;
					
					case e_TYPES_OF_FISH.Crab_Med:
						mscript_aiBehaviour.DetectPlayerShark();
						break;

					case e_TYPES_OF_FISH.Crab_Large:
						mscript_aiBehaviour.DetectPlayerShark();
						break;


					case e_TYPES_OF_FISH.Lobster:

						mscript_aiBehaviour.DetectPlayerShark();
						break;

					default:
						break;
			
					}
				}

				else if(mscript_scuba.enumType == e_TYPES_OF_FISH.ScubaDiver)
				{
					mscript_scuba.OnTriggerScuba(_enterTrig.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Unlike entry, exit is not gated on the game state.
	/// </summary>
	private void OnTriggerExit(Collider _exitTrig)
	{
		if(_exitTrig.gameObject.tag == "Player")
		{
			if(mscript_aiBehaviour == null)
			{
				return;
			}

			// Only crabs reset on exit. Other types keep whatever state detection put them in.
			switch(mscript_aiBehaviour.enum_FishType)
			{
				case e_TYPES_OF_FISH.Crab_Small:
					mscript_aiBehaviour.NormalStateCall();
					break;

				case e_TYPES_OF_FISH.Crab_Med:
					mscript_aiBehaviour.NormalStateCall();
					break;

				case e_TYPES_OF_FISH.Crab_Large:
					mscript_aiBehaviour.NormalStateCall();
					break;
			}

		}
	}

	IEnumerator EscapeCall(float _delay, GameObject _player)
	{
		// The coroutine belongs to this component, so disabling or destroying it before the delay
		// ends skips the detection call.
		yield return new WaitForSeconds(_delay);

        mscript_aiBehaviour.DetectPlayerShark();
    }
}
