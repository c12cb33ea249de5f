using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class SharkHandler : MonoBehaviour {
	#region PUBLIC_VARIABLES
	
	public static SharkHandler staticscript_sharkHdlr;												// Static Reference to Shark Script

	public SharkAnimationController mscript_animControl;											// To Acess the Animator of the Shark

	public AutoCam mscript_camControl;																// Reference to the AutocamScript

	public GameObject prefab_blood;																	// Prefab of Blood Effect

	public Transform mt_killCam;																	// Transoform that is being set to KillCam

	public PlayerController mscript_Controls;														//Referece To the PlayerScript   

	bool mb_calledCamEffect = false;																//Bool for Cam Effect Call

	public Image mImg_bloodScreen;																	//To Access The BloodScreen Image

	Coroutine mCoroutine_cam;																		// Coroutine for Camera Effects								

	public ParticleSystem particle_dustImpact;														// The Particle that is emitted when Shark rams into an object

	bool mb_killCamOn = false;																		// Bool to Enable and Disable KillCam

	bool mb_eatenFish = false;																		//Bool to check if the fish is Eaten or not	

	int mi_smallFishCount = 0;																		// A counter to check if the FIsh eaten is a small or Big Fish, Used only once

	public LayerMask _fishLayer;																	// Mask to Eatzone									

	public LayerMask _layer;																		// Mask that shows the Layer of Obstacle

	Coroutine KillCamDelay;																			// Coroutine that resets the KillCam after a delay

	Dictionary<e_TYPES_OF_FISH, float> heathRegainValue = new Dictionary<e_TYPES_OF_FISH, float>();	// Dictionary To store the Heath that a specific fish gives 

	Dictionary<e_TYPES_OF_FISH, int> EatableFish = new Dictionary<e_TYPES_OF_FISH, int>();			// Dictionary to check the feasibility of Eating a certain fish

	
	
	#endregion


	#region UNITY_CALLS

	/// <summary>
	/// Only the first enabled instance becomes the static reference. A later one leaves the
	/// existing reference in place.
	/// </summary>
	private void OnEnable()																			// To Create the Static Instance of Shark Script
	{
		if (SharkHandler.staticscript_sharkHdlr == null)
		{
			SharkHandler.staticscript_sharkHdlr = this;
		}
	}

	private void OnDisable()
	{
		// Only the stored instance clears the static reference.
		if (SharkHandler.staticscript_sharkHdlr == this)											// If the object is Destroyed then Assign the static instance to null
		{
			SharkHandler.staticscript_sharkHdlr = null;
		}
	}


	void Start()
	{
		// Reset here so the one-time small-fish kill cam can fire again on a fresh start.
		mi_smallFishCount = 0;																		// Used to check if the small fish is eaten once or multiple times before we shake camera 

		SetFishesDictionary();																		// Used to Create the dictionary for gaining Health,Points per eating a specific fish

		SetFishEatable();																			// Used to create the dictionary to know if a certian fish is eatable or not
	}

	void OnTriggerEnter(Collider _enterTrig)														// Triggerfunctions to detect the object and its specific tag	
	{
		GameObject gmObj = _enterTrig.gameObject;

		Debug.LogError("object trig: " + gmObj.name);

		// Only the instance tagged EatZone handles eating. Other colliders on the shark log the
		// contact and stop here.
		if(gameObject.tag != "EatZone")
		{
			return;
		}

		if (gmObj.tag == "Fish")																	// If the object that colliders are trig small fish Do Following
		{	
			Destroy(_enterTrig);
			
			
			mscript_animControl.Eat();																// Animator Trigger Eat function, As the number of fish eaten increase Speed that the shark is gaing 

			Instantiate(prefab_blood, gmObj.transform.position, Quaternion.identity);
			
			if (!mb_killCamOn)																		//Kill Cam Check Bool to Assign a kill Cam depending on size of the fish
			{				

				// The small-fish kill cam fires for a Fish that has no AiBehaviourScript_m, and only
				// once. mi_smallFishCount is only ever raised, never reset, so the check passes a
				// single time.
				if(gmObj.GetComponent<AiBehaviourScript_m>() == null && mi_smallFishCount == 0)
				{
					mi_smallFishCount ++;
					StartKillCam();
				}
			}
			
			// This must run before the object is destroyed, because it reads components from the
			// object and its parent.
			HealthRegainHandler(gmObj);			
		
			if(gmObj.name == "SMALL CRAB")
				MapHandler.Instance.CheckForDestroyedObjects(gmObj);
			else
			{
				if(gmObj.transform.parent != null)
				{
					// The parent is told one child has gone so it can react when it holds no more
					// fish. SendMessage expects a receiver for CheckIfEmpty on that parent object.
					gmObj.transform.parent.gameObject.SendMessage("CheckIfEmpty");
				}
			}



			Destroy(gmObj);
			
		}																							
	
		
		else if (gmObj.tag == "MediumFish")															// If the object that colliders are trig Medium Fish Do Following
		{
			// CheckFishEatable returns 0 for any type this shark's table lacks, so those creatures
			// are refused here.
			if(CheckFishEatable(gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType) != 1)			// Chk Bool of Feasibility of eating a particular fish and Do Following of the Condition is not met
			{
				Debug.Log("Cant Eat");																// If tried to eat a fish that is Cannot be eat show a message
			}
			else
			{

				mscript_animControl.Eat();															// Animator Trigger Eat function, As the number of fish eaten increase Speed that the shark is gaing 
				Instantiate(prefab_blood, gmObj.transform.position, Quaternion.identity);			// Instantiate the Blood Prefab at the position of the fish When the fish is eaten
				
				
				if (!mb_killCamOn)																	//Kill Cam Check Bool to Assign a kill Cam depending on size of the fish
				{
					// Crabs and the lobster never switch on the kill cam. Every other eatable type
					// does, as long as it is not already on.
					if(gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Crab_Small
					   &&gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Crab_Med
					   &&gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Crab_Large
					   &&gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Lobster)
					{
						
						
						
						StartKillCam();
					}					

				}
				

				MapHandler.Instance.CheckForDestroyedObjects(gmObj);

				HealthRegainHandler(gmObj);

				// The whole parent is destroyed, not just this collider object, so a medium fish
				// is expected to have a parent.
				Destroy(gmObj.transform.parent.gameObject);
			}
		}

		else if (gmObj.tag == "LargeFish")															// If the object that colliders are trig big Fish Do Following
		{
			
			if (CheckFishEatable(gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType) != 1)		// Chk Bool of Feasibility of eating a particular fish and Do Following of the Condition is not met
			{
				Debug.Log("Cant Eat");															 // If tried to eat a fish that is Cannot be eat show a message
			}
			
			else
			{
				mscript_animControl.Eat();														// Animator Trigger Eat function, As the number of fish eaten increase Speed that the shark is gaing 

				Instantiate(prefab_blood, gmObj.transform.position, Quaternion.identity);		// Instantiate the Blood Prefab at the position of the fish When the fish is eaten
				

				

				
				if (!mb_killCamOn)																//Kill Cam Check Bool to Assign a kill Cam depending on size of the fish
				{
					if(gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Crab_Small
					   &&gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Crab_Med
					   &&gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Crab_Large
					   &&gmObj.GetComponent<AiBehaviourScript_m>().enum_FishType !=
					   e_TYPES_OF_FISH.Lobster)
					{
						
						
						
						StartKillCam();		
					}

				}
				

				MapHandler.Instance.CheckForDestroyedObjects(gmObj);
				HealthRegainHandler(gmObj);
				// The whole parent is destroyed, so a large fish is expected to have a parent.
				Destroy(gmObj.transform.parent.gameObject);
			}
			
		}

		else if (gmObj.tag == "JellyFish")															// Small if Statements How Made Up of Only Particle,Not addidng cause it looks hilarious
		{  

		}

		else if (gmObj.tag == "ScubaDiver")															// If the object that colliders are trig Scubadiver Do Following
		{
			
			if (CheckFishEatable(gmObj.GetComponent<ScubaDiverBehaviour>().enumType) != 1)			// Chk Bool of Feasibility of eating a particular fish and Do Following of the Condition is not met
			{
				Debug.Log("Cant Eat");																// If tried to eat a fish that is Cannot be eat show a message
			}
			
			else
			{
				mscript_animControl.Eat();															// Animator Trigger Eat function, As the number of fish eaten increase Speed that the shark is gaing 

				Instantiate(prefab_blood, gmObj.transform.position, Quaternion.identity);			// Instantiate the Blood Prefab at the position of the fish When the fish is eaten

				MapHandler.Instance.CheckForDestroyedObjects(gmObj);
				HealthRegainHandler(gmObj);

				// The whole parent is destroyed, so a diver is expected to have a parent.
				Destroy(gmObj.transform.parent.gameObject);
			}
		
		}
	}

	void OnTriggerExit(Collider _exitTrig)																// Called when the Character Leaves the Trigger
	{
	}
	void OnCollisionEnter(Collision _enterCol)															//Detects collision with an object in the same layer, not the specific mask wise
	{


		Debug.Log ("OnCollision");

		// Collisions are ignored unless the game is in the GamePlay state.
		if (StaticVariables.mGameState != eGAME_STATE.GamePlay)
			return;

		if (_enterCol.gameObject.tag == "Mine")
		{
			Debug.Log ("Mine Collider Detected");
		}
			
		else if (((1 << _enterCol.gameObject.layer) & _layer.value) != 0)								// Masking the Layer of the objects To Emit out the  Dust Particle
		{
			particle_dustImpact.Play();
		}
	}
	
	/// <summary>
	/// Restores the follow speeds and target after the camera was tweened away for the kill cam. It
	/// targets the parent because the shark's root is the parent of this object.
	/// </summary>
	IEnumerator BackToGameCam(float _delay)																//To Back To The Gameplay Cam from Kill Cam
	{
		yield return new WaitForSeconds(_delay);
		
		mscript_camControl.moveSpeed = 10f;															// To move the Game Cam back to the shark, Since we tweend the cam to a position

		mscript_camControl.turnSpeed = 10f;															// To turn the Cam back to the position of the shark

		mscript_camControl.target = this.gameObject.transform.parent;								// BACK TO FOLLOW THE SHArk AND NOT THE CAM							

	}
	
	public void CamEffect()																			// TO CAUSE A  CAMERA TWEEN 
	{
		HitEffect ();
		// The shake starts only while no shake is running. The flag is set after every call and
		// cleared in CamEffectComplete, so hits that land during a shake only get HitEffect.
		if (!mb_calledCamEffect)
		{
			
			
			// The camera is found by the name "Camera" on every call, so an object with exactly
			// that name must exist in the scene.
			GameObject.Find("Camera").transform.DOShakeRotation(.5f, new Vector3(0, 2f, 2f),6,45f)	// Dotween function to tweek the transform of the camera to a specified varible for desired time after that complete the tweek
				.OnComplete(CamEffectComplete);
			mscript_animControl.TakeHit();
		}
		
		mb_calledCamEffect = true;
		
	}
	
	
	public void CamEffectComplete()																	// Complete The Camera Tweek And Set the Bool to false to call it Later when Damaged by other fish
	{
		
		mb_calledCamEffect = false;
		
	}
	
	public void HitEffect()																			//Bloodscreen Effect that Occurs when we take damge
	{

		// hit by Shark Animation
		mscript_animControl.TakeHit();
		UIHandler.Instance.BloodScreenEffect();
	}

	/// <summary>
	/// Works out health, score and rare-catch reporting for one eaten creature. regainHealth starts
	/// as the value for None. None is never added to the table, so TryGetValue leaves it at 0, and
	/// an object that matches no branch below changes health by 0.
	/// </summary>
	public void HealthRegainHandler(GameObject _hitObj)
	{      
		float regainHealth;
		bool  isTratureFish = false;
		e_TYPES_OF_FISH eatenFishType = e_TYPES_OF_FISH.None;
		heathRegainValue.TryGetValue (eatenFishType, out regainHealth);

		if (_hitObj.tag == "Fish")
		{
			// Small fish read their data from a parent, so GetComponentInParent is used here,
			// while medium and large fish carry the component on the hit object itself.
			eatenFishType = _hitObj.GetComponentInParent<AiBehaviourScript_m> ().enum_FishType;
			heathRegainValue.TryGetValue (eatenFishType, out regainHealth);
			isTratureFish = _hitObj.GetComponentInParent<AiBehaviourScript_m> ().isTreasureSpecies;
			GameManager.Instance.OnEatingFishes (eatenFishType);
			// Score is the health value divided by 1.3 and truncated by the int cast. For example,
			// Smallfish gives 60 / 1.3 = 46.15, which scores 46.
			GameManager.Instance.OnScoreByEating ((int)(regainHealth/1.3f));
		}
		else if (_hitObj.tag == "MediumFish" || _hitObj.tag == "LargeFish")
		{
			eatenFishType = _hitObj.GetComponent<AiBehaviourScript_m> ().enum_FishType;
			heathRegainValue.TryGetValue (eatenFishType, out regainHealth);
			isTratureFish = _hitObj.GetComponent<AiBehaviourScript_m> ().isTreasureSpecies;
			GameManager.Instance.OnEatingFishes (eatenFishType);
			GameManager.Instance.OnScoreByEating ((int)(regainHealth/1.3f));
		}
		else if (_hitObj.GetComponent<ScubaDiverBehaviour>())
		{
			eatenFishType = _hitObj.GetComponent<ScubaDiverBehaviour> ().enumType;
			heathRegainValue.TryGetValue (eatenFishType, out regainHealth);
			// Divers count through their own GameManager call and never go through the treasure
			// check, so isTratureFish stays false for them.
			GameManager.Instance.OnScubaDiversDead ();
			GameManager.Instance.OnScoreByEating ((int)(regainHealth/1.3f));
		}

		// This runs for every branch, including the fall-through case where regainHealth is 0.
		PlayerController.Instance.ChangePlayerHealth (regainHealth);

		if (isTratureFish) {
			GameManager.Instance.OnFindRareFishes (eatenFishType);
		}
		
	} 

	
	/// <summary>
	/// Returns 1 only for types added with 1 in SetFishEatable. Types that were never added, and
	/// every type when the parent name matched no branch (or matched Shark_9 or Shark_8, which add
	/// nothing), give the default 0, so those creatures count as not eatable.
	/// </summary>
	public int CheckFishEatable(e_TYPES_OF_FISH _fishType)												
	{
		int canEat;
		EatableFish.TryGetValue(_fishType, out canEat);	
		return canEat;
	}
	
	public void CameraViewEffect()																		// Effect In Menu Scene 
	{
		
	}
	
	/// <summary>
	/// Clears the kill-cam flag after the delay and drops the stored handle, so a new delay can be
	/// started later.
	/// </summary>
	IEnumerator KillCamDelayCall(float _delay)
	{
		yield return new WaitForSeconds(_delay);

			mb_killCamOn = false;

			KillCamDelay = null;

		
	}

	/// <summary>
	/// Raises the kill-cam flag and points the camera rig at mt_killCam; after a short delay the rig
	/// goes back to the shark and the flag clears.
	/// </summary>
	void StartKillCam()
	{
		mb_killCamOn = true;
		if (mscript_camControl != null && mt_killCam != null)
		{
			mscript_camControl.target = mt_killCam;
			StartCoroutine(BackToGameCam(1.5f));
		}
		KillCamDelay = StartCoroutine(KillCamDelayCall(1.5f));
	}

	/// <summary>
	/// Add throws on a duplicate key, so this may run only once per instance. Start is the only
	/// caller shown.
	/// </summary>
	public void SetFishesDictionary()																	// Enter a bunch of values to gain Health, and points accordingly
	{
		heathRegainValue.Add(e_TYPES_OF_FISH.Squid,70f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Stingray,80f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Smallfish,60f);
		heathRegainValue.Add(e_TYPES_OF_FISH.BlowFish,90f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Mackerel, 100f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Angler, 120f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Crab_Small, 80f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Crab_Med,140f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Crab_Large, 500f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Dolphin, 160f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Kobra_Fish, 140f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Lobster, 140f);
		heathRegainValue.Add(e_TYPES_OF_FISH.ScubaDiver, 200f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Striped_Marlin, 180f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Spear_Fish, 180f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Turtle, 190f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Jellyfish_Large, 200f);
		heathRegainValue.Add(e_TYPES_OF_FISH.Jellyfish_Small,150f);


	}

	/// <summary>
	/// The eat table is chosen by the parent's object name. Names outside Shark_1 to Shark_10, as
	/// well as Shark_9 and Shark_8, leave it empty, and an empty table makes CheckFishEatable
	/// refuse everything. Like SetFishesDictionary, this must run only once because Add throws on
	/// duplicates.
	/// </summary>
	public void SetFishEatable()
	{
		if (transform.parent.gameObject.name == "Shark_10") 
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 1);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 1);
		}
		
		else if (transform.parent.gameObject.name == "Shark_9") 
		{
		}
		
		else if (transform.parent.gameObject.name == "Shark_8") 
		{
		}
		
		else if (transform.parent.gameObject.name == "Shark_7") 
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 1);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 1);
		}

		else if (transform.parent.gameObject.name == "Shark_6") 
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 1);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 1);

		}
		else if (transform.parent.gameObject.name == "Shark_5")
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 0);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 1);

		}
		
		else if (transform.parent.gameObject.name == "Shark_4")
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 0);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 1);
		}
		
		else if (transform.parent.gameObject.name == "Shark_3")
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 0);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 1);
		}
		
		else if (transform.parent.gameObject.name == "Shark_2")
		{
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 0);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 0);
		}

		else if (transform.parent.gameObject.name == "Shark_1")
		{
			Debug.Log ("SHARK 1");
			EatableFish.Add (e_TYPES_OF_FISH.Squid, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Stingray, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Smallfish, 1);
			EatableFish.Add (e_TYPES_OF_FISH.BlowFish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Mackerel, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Angler, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Small, 1);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Med, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Crab_Large, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Dolphin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Kobra_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Lobster, 0);
			EatableFish.Add (e_TYPES_OF_FISH.ScubaDiver, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Striped_Marlin, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Spear_Fish, 0);
			EatableFish.Add (e_TYPES_OF_FISH.Turtle, 0);
		}
	}

	/// <summary>
	/// Damage reuses the health-regain table as its base and scales it per type. The hit effect
	/// plays first, even for types whose case changes no health.
	/// </summary>
	public void DamageTaken(e_TYPES_OF_FISH enum_fishTypeDamage)
	{
		staticscript_sharkHdlr.HitEffect ();
		float damageToTake;
		heathRegainValue.TryGetValue(enum_fishTypeDamage, out damageToTake);

		switch(enum_fishTypeDamage)
		{
				case e_TYPES_OF_FISH.Jellyfish_Large:
		{
			PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}
				case e_TYPES_OF_FISH.Jellyfish_Small:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}

				case e_TYPES_OF_FISH.Stingray:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}
				case e_TYPES_OF_FISH.BlowFish:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}

				// Whale and Dolphin play the hit effect but change no health. Whale is not in the
				// table at all.
				case e_TYPES_OF_FISH.Whale:
		{

			break;
		}
				case e_TYPES_OF_FISH.Dolphin:
		{

			break;
		}
				case e_TYPES_OF_FISH.Mackerel:
		{
					// 100 × 1.5 gives 150 damage.
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1.5f);
			break;
		}
				case e_TYPES_OF_FISH.Angler:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}
				case e_TYPES_OF_FISH.Crab_Small:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}
				case e_TYPES_OF_FISH.Crab_Med:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}

				case e_TYPES_OF_FISH.Crab_Large:
		{
					// 500 / 2 gives 250 damage.
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f/2);
			break;
		}

				case e_TYPES_OF_FISH.Lobster:
		{
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -1f);
			break;
		}

				case e_TYPES_OF_FISH.ScubaDiver:
		{
					// 200 × 5 gives 1000 damage.
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -5f);
			break;
		}

				case e_TYPES_OF_FISH.Spear_Fish:
		{
					// 180 × 2 gives 360 damage.
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -2f);
			break;
		}

				case e_TYPES_OF_FISH.Striped_Marlin:
		{
					// 180 × 3 gives 540 damage.
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -3f);
			break;
		}

				case e_TYPES_OF_FISH.Kobra_Fish:
		{
					// 140 × 5 gives 700 damage.
					PlayerController.Instance.ChangePlayerHealth (damageToTake * -5f);
			break;
		}
				case e_TYPES_OF_FISH.None:
		{
					// None has no table entry, so a fixed amount is used instead of a scaled one.
					PlayerController.Instance.ChangePlayerHealth (-750f);
			break;
		}
		}

	}
	#endregion
}
