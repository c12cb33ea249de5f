/*
 * Handles what the shark's eat zone touches. Triggers are sorted by tag, checked against a
 * per-shark table of eatable types, and then eaten: the eat animation plays, blood spawns, health
 * and score change, and the prey is destroyed. Start fills two tables that the trigger, healing
 * and damage paths all read afterwards: a health value per fish type, and an eatable flag per type
 * chosen from the parent object's name. A meal can swing the camera rig to a kill cam target for
 * 1.5 seconds, and a flag stops overlapping meals from restarting it. DamageTaken reuses the
 * health table as a damage base with per-type factors, while CamEffect and HitEffect drive the hit
 * animation, blood screen and camera shake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

 public class SharkHandlerTwoD : MonoBehaviour
{
    /// <summary>
    /// Holds the first enabled instance only. A later one leaves it alone, and only that instance
    /// clears it to null when disabled.
    /// </summary>
    public static SharkHandlerTwoD staticscript_sharkTwoDHdlr;
    public SharkAnimationController mscript_animControl;
    /// <summary>
    /// Camera rig whose target is swapped to the kill cam target and later restored to this
    /// object's parent by BackToGameCam.
    /// </summary>
    public AutoCam mscript_camControl;
    /// <summary>
    /// Spawned at the prey's position with no rotation for every meal that passes its checks.
    /// </summary>
    public GameObject prefab_blood;
    /// <summary>
    /// Target the camera rig follows for 1.5 seconds after a meal that qualifies for a kill cam.
    /// </summary>
    public Transform mt_killCam;
    public PlayerController mscript_Controls;
    /// <summary>
    /// True while a shake started by CamEffect is running; CamEffectComplete clears it when the
    /// tween ends, so hits during the shake do not stack more shakes.
    /// </summary>
    bool mb_calledCamEffect;
    public Image mImg_bloodScreen;
    Coroutine mCoroutine_cam;
    public ParticleSystem particle_dustImpact;
    /// <summary>
    /// Set by StartKillCam and cleared 1.5 seconds later by KillCamDelayCall; while it is true,
    /// further meals do not start another kill cam.
    /// </summary>
    bool mb_killCamOn;
    bool mb_eatenFish;
    /// <summary>
    /// The kill cam for prey tagged Fish runs only while this is 0, and only Start resets it, so
    /// within one run it fires for the first such fish alone.
    /// </summary>
    int mi_smallFishCount;
    public LayerMask _fishLayer;
    /// <summary>
    /// Layers whose collisions play the dust impact particles in OnCollisionEnter.
    /// </summary>
    public LayerMask _layer;

    /// <summary>
    /// Handle of the running KillCamDelayCall, set back to null when that coroutine finishes.
    /// </summary>
    Coroutine KillCamDelay;

     /// <summary>
     /// Health value per fish type, filled in Start. Eating adds it, DamageTaken uses it as the
     /// base for damage, and types missing from it read as 0.
     /// </summary>
     Dictionary<e_TYPES_OF_FISH, float> heathRegainValue = new Dictionary<e_TYPES_OF_FISH, float>();
     /// <summary>
     /// Eatable flag per type, where 1 means eatable; filled in Start from the parent's name. Types
     /// never added read as 0 and are refused.
     /// </summary>
     Dictionary<e_TYPES_OF_FISH, int> EatableFish = new Dictionary<e_TYPES_OF_FISH, int>();
    void OnEnable()
    {
        if (staticscript_sharkTwoDHdlr == null)
            staticscript_sharkTwoDHdlr = this;
    }
    void OnDisable()
    {
        if (staticscript_sharkTwoDHdlr == this)
            staticscript_sharkTwoDHdlr = null;
    }
    private void Start()
    {
        mi_smallFishCount = 0;
        // Both tables must be filled before any trigger or damage call reads them; both use Add,
        // so filling them again on the same instance would throw on duplicate keys.
        SetFishesDictionary();
        SetFishEatable();
    }
    private void OnTriggerEnter(Collider _enterTrig)
    {
        GameObject _enterTrigObj= _enterTrig.gameObject;

        // Only an instance on an object tagged EatZone reacts, so the same script on other objects
        // ignores triggers.
        if (this.gameObject.tag != "EatZone")
            return;

        // Prey tagged Fish is eaten without any eatable check, unlike the MediumFish, LargeFish
        // and ScubaDiver paths.
        if (_enterTrigObj.tag == "Fish")
        {
            // Disabling the collider stops it from raising more triggers before the deferred
            // Destroy of the component and of the object take effect.
            _enterTrig.GetComponent<Collider>().enabled = false;
            Destroy(_enterTrig);
            mscript_animControl.Eat();
            Instantiate(prefab_blood, _enterTrigObj.transform.position, Quaternion.identity);

            // Kill cam for Fish prey runs only when none is active, the prey has no
            // AiBehaviourScript_m on itself, and no small fish has triggered one yet.
            if (mb_killCamOn == false && _enterTrigObj.GetComponent<AiBehaviourScript_m>() == null && mi_smallFishCount == 0)
            {
                mi_smallFishCount++;

                StartKillCam();
            }

            //health Handler
            HealthRegainHandler(_enterTrigObj);

            // A fish named SMALL CRAB skips the parent notification; any other fish with a parent
            // sends CheckIfEmpty to that parent before it is destroyed.
            if (_enterTrigObj.name == "SMALL CRAB")
            {
                ;
            }
            else if (_enterTrigObj.transform.parent != null)
            {
                _enterTrigObj.transform.parent.gameObject.SendMessage("CheckIfEmpty");
            }

            // Destroy comes after HealthRegainHandler, because that method reads the prey's tag
            // and components.
            Destroy(_enterTrigObj);
        }
        else if (_enterTrigObj.tag == "MediumFish")
        {
            // A 0 from CheckFishEatable, which includes types missing from the table, refuses the
            // meal before any animation, health or score change.
            if (CheckFishEatable(_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType) != 1)
            {
                Debug.Log("Cant Eat");
                return;
            }
            mscript_animControl.Eat();
            Instantiate(prefab_blood, _enterTrigObj.transform.position, Quaternion.identity);

            // Crabs of every size and lobsters are eaten without a kill cam; any other medium type
            // starts one when none is active.
            if (mb_killCamOn == false)
                if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Crab_Small)
                    if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Crab_Med)
                        if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Crab_Large)
                            if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Lobster)
                                StartKillCam();

             //health Handler
            HealthRegainHandler(_enterTrigObj);

            // Destroys the parent object, taking the prey and anything else under that parent with
            // it, rather than the tagged object alone.
            Destroy(_enterTrigObj.transform.parent.gameObject);
        }
        else if (_enterTrigObj.tag == "LargeFish")
        {
            // Follows the same flow as MediumFish: eatable check, eat animation, blood, kill cam
            // except for crabs and lobster, health, then the parent is destroyed.
            if (CheckFishEatable(_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType) != 1)
            {
                Debug.Log("Cant Eat");
                return;
            }
            mscript_animControl.Eat();
            Instantiate(prefab_blood, _enterTrigObj.transform.position, Quaternion.identity);

            if (mb_killCamOn == false)
                if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Crab_Small)
                    if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Crab_Med)
                        if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Crab_Large)
                            if (_enterTrigObj.GetComponent<AiBehaviourScript_m>().enum_FishType != e_TYPES_OF_FISH.Lobster)
                                StartKillCam();

            //health Handler
            HealthRegainHandler(_enterTrigObj);

            Destroy(_enterTrigObj.transform.parent.gameObject);
        }
        else if (_enterTrigObj.tag == "JellyFish")
        {
        }
        else if (_enterTrigObj.tag == "ScubaDiver")
        {
            // Scuba divers are checked by their own enumType field and never start a kill cam.
            if (CheckFishEatable(_enterTrigObj.GetComponent<ScubaDiver2D_m>().enumType) != 1)
            {
                return;
            }
            mscript_animControl.Eat();
            Instantiate(prefab_blood, _enterTrigObj.transform.position, Quaternion.identity);

            //health Handler
            HealthRegainHandler(_enterTrigObj);

            Destroy(_enterTrigObj.transform.parent.gameObject);
        }
    }



    private void OnTriggerExit(Collider _exitTrig)
    {

    }

    /// <summary>
    /// Acts only in the GamePlay state. Mine collisions stop here, and other collisions play dust
    /// when their layer is in _layer.
    /// </summary>
    private void OnCollisionEnter(Collision _enterCol)
    {
        Debug.Log("OnCollision");

        if (StaticVariables.mGameState != eGAME_STATE.GamePlay)
            return;

        if (_enterCol.gameObject.tag == "Mine")
        {
            Debug.Log("Mine Collider Detected");
            return;
        }

        // Tests the object's layer bit against the mask: layer 8 gives 1 << 8 = 256, so dust plays
        // only if bit 8 is set in _layer.value.
        if (((1 << _enterCol.gameObject.layer) & _layer.value) != 0)
        {
            particle_dustImpact.Play();
        }

    }

    /// <summary>
    /// Started by StartKillCam with 1.5 seconds. After the wait it points the rig back at this
    /// object's parent and sets move and turn speed to 10.
    /// </summary>
    IEnumerator BackToGameCam(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        mscript_camControl.moveSpeed = 10;
        mscript_camControl.turnSpeed = 10;
        mscript_camControl.target = this.transform.parent;
    }

    public void CamEffect()
    {
        // The hit effect plays on every call. The shake below starts only when none is running, so
        // TakeHit runs once more in that case.
        HitEffect();
        if (!mb_calledCamEffect)
        {
            // Finds the camera by the object name Camera on each call and shakes its rotation for
            // 0.5 seconds with strength (0,2,2), vibrato 6 and randomness 45; OnComplete clears
            // the guard so the next hit can shake again.
            GameObject.Find("Camera").transform.DOShakeRotation(0.5f, new Vector3(0, 2, 2), 6, 45).OnComplete(CamEffectComplete);
   
           
            mscript_animControl.TakeHit();
        }
        mb_calledCamEffect = true;
    }

    public void CamEffectComplete()
    {
        mb_calledCamEffect = false;
    }


    /// <summary>
    /// Shared by CamEffect and DamageTaken: plays the hit animation, then asks UIHandler for the
    /// blood screen.
    /// </summary>
    public void HitEffect()
    {
        mscript_animControl.TakeHit();
        UIHandler.Instance.BloodScreenEffect();
    }

    /// <summary>
    /// Finds the prey type by tag and reports it to GameManager, then heals the shark by the table
    /// value. It also reports rare species, and adds a score equal to the heal divided by 1.3 and
    /// truncated.
    /// </summary>
    public void HealthRegainHandler(GameObject _hitObj)
    {
        float fl_regainHealth;
        bool _isRareSpecies = false;
        e_TYPES_OF_FISH e_fishType = e_TYPES_OF_FISH.None;

        if (_hitObj.tag == "Fish")
        {
            // Fish prey may carry AiBehaviourScript_m on an ancestor, so the lookup searches up
            // the hierarchy.
            e_fishType = _hitObj.GetComponentInParent<AiBehaviourScript_m>().enum_FishType;
            _isRareSpecies = _hitObj.GetComponentInParent<AiBehaviourScript_m>().isTreasureSpecies;
            GameManager.Instance.OnEatingFishes(e_fishType);
        }
        else if (_hitObj.tag == "MediumFish" || _hitObj.tag == "LargeFish")
        {
            e_fishType = _hitObj.GetComponent<AiBehaviourScript_m>().enum_FishType;
            _isRareSpecies = _hitObj.GetComponent<AiBehaviourScript_m>().isTreasureSpecies;
            GameManager.Instance.OnEatingFishes(e_fishType);
        }
        else if (_hitObj.GetComponent<ScubaDiver2D_m>())
        {
            e_fishType = _hitObj.GetComponent<ScubaDiver2D_m>().enumType;
            GameManager.Instance.OnScubaDiversDead();
        }

        // A type missing from the table, including None when no branch matched, leaves both the
        // heal and the score at 0.
        heathRegainValue.TryGetValue(e_fishType, out fl_regainHealth);

        SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_regainHealth);

        if (_isRareSpecies)
        {
            GameManager.Instance.OnFindRareFishes(e_fishType);
        }

        // Example: Mackerel heals 100, and 100 / 1.3 ≈ 76.9 is cast to 76 points; Crab_Large heals
        // 500, and 500 / 1.3 ≈ 384.6 gives 384.
        GameManager.Instance.OnScoreByEating((int)(fl_regainHealth/1.3f));

    }

    /// <summary>
    /// Returns the stored flag, or 0 for a type never added, since TryGetValue leaves the out value
    /// at its default.
    /// </summary>
    public int CheckFishEatable(e_TYPES_OF_FISH _fishType)
    {
        int val;
        EatableFish.TryGetValue(_fishType, out val);
        return val;
    }

    public void CameraViewEffect()
    {  

    }

    IEnumerator KillCamDelayCall(float _delay)
    {
        yield return new WaitForSeconds(_delay);

        // Clears the flag even when StartKillCam skipped the camera switch because of a missing
        // rig or target.
        mb_killCamOn = false;

        KillCamDelay = null;
    }

    /// <summary>
    /// Raises the kill cam flag and points the camera rig at mt_killCam; after a short delay the rig
    /// goes back to the shark and the flag clears.
    /// </summary>
    void StartKillCam()
    {
        mb_killCamOn = true;
        // Without a rig or target the camera is left alone, but the flag is still raised, and the
        // timer below still clears it.
        if (mscript_camControl != null && mt_killCam != null)
        {
            mscript_camControl.target = mt_killCam;
            StartCoroutine(BackToGameCam(1.5f));
        }
        KillCamDelay = StartCoroutine(KillCamDelayCall(1.5f));
    }


    public void SetFishesDictionary()
    {
        // Each value is the heal for eating that type and the damage base in DamageTaken; for
        // example, Jellyfish_Large at 200 only ever hurts, because no eatable table lists it.
        heathRegainValue.Add(e_TYPES_OF_FISH.Squid, 70);
        heathRegainValue.Add(e_TYPES_OF_FISH.Stingray, 80);
        heathRegainValue.Add(e_TYPES_OF_FISH.Smallfish, 60);

        heathRegainValue.Add(e_TYPES_OF_FISH.BlowFish, 90);
        heathRegainValue.Add(e_TYPES_OF_FISH.Mackerel, 100);
        heathRegainValue.Add(e_TYPES_OF_FISH.Angler, 120);

        heathRegainValue.Add(e_TYPES_OF_FISH.Crab_Small, 80);
        heathRegainValue.Add(e_TYPES_OF_FISH.Crab_Med, 140);
        heathRegainValue.Add(e_TYPES_OF_FISH.Crab_Large, 500);
        heathRegainValue.Add(e_TYPES_OF_FISH.Dolphin, 160);
        heathRegainValue.Add(e_TYPES_OF_FISH.Kobra_Fish, 140);
        heathRegainValue.Add(e_TYPES_OF_FISH.Lobster, 140);
        heathRegainValue.Add(e_TYPES_OF_FISH.ScubaDiver, 200);
        heathRegainValue.Add(e_TYPES_OF_FISH.Striped_Marlin, 180);
        heathRegainValue.Add(e_TYPES_OF_FISH.Spear_Fish, 180);
        heathRegainValue.Add(e_TYPES_OF_FISH.Turtle, 190);
        heathRegainValue.Add(e_TYPES_OF_FISH.Jellyfish_Large, 200);
        heathRegainValue.Add(e_TYPES_OF_FISH.Jellyfish_Small, 150);
    }

    public void SetFishEatable()
    {
       // Picks the eatable set by the parent object's name, so this needs a parent. A name
       // matching no branch leaves the table empty, and every checked type is refused.
       if (transform.parent.gameObject.name == "Shark_10")
        {
            // Shark_10, and Shark_7 to Shark_9 below, can eat all sixteen types listed.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 1);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 1);
        }
        else if (transform.parent.gameObject.name == "Shark_9" || transform.parent.gameObject.name == "Shark_8" || transform.parent.gameObject.name == "Shark_7")
        {
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 1);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 1);
        } 
        else if (transform.parent.gameObject.name == "Shark_6")
        {
            // Shark_6 refuses Squid, Crab_Large, Kobra_Fish, Striped_Marlin and Spear_Fish.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 1);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 1);
        }
        else if (transform.parent.gameObject.name == "Shark_5")
        {
            // Shark_5 matches Shark_6 except that it can eat Kobra_Fish.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 1);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 1);
        }
        else if (transform.parent.gameObject.name == "Shark_4")
        {
            // Shark_4 can eat only Stingray, Smallfish, small and medium crabs, and Turtle.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 0);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 0);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 1);
        }
        else if (transform.parent.gameObject.name == "Shark_3")
        {
            // Shark_3 drops Stingray from the Shark_4 set.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 0);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 0);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 1);

        }
        else if (transform.parent.gameObject.name == "Shark_2")
        {
            // Shark_2 also drops Turtle, leaving Smallfish and small and medium crabs.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 0);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 0);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 0);

        }
        else if (transform.parent.gameObject.name == "Shark_1")
        {
            Debug.Log("SHARK 1");
            // Shark_1 can eat only Smallfish and Crab_Small.
            EatableFish.Add(e_TYPES_OF_FISH.Squid, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Stingray, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Smallfish, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BlowFish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Mackerel, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Angler, 0);

            EatableFish.Add(e_TYPES_OF_FISH.Crab_Small, 1);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Med, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Crab_Large, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Dolphin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Kobra_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Lobster, 0);
            EatableFish.Add(e_TYPES_OF_FISH.ScubaDiver, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Striped_Marlin, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Spear_Fish, 0);
            EatableFish.Add(e_TYPES_OF_FISH.Turtle, 0);

        }
       
       
    }
    public void DamageTaken(e_TYPES_OF_FISH enum_fishTypeDamage)
    {
        // The hit effect runs on the instance held in the static field, for every type, including
        // those that cause no health loss.
        staticscript_sharkTwoDHdlr.HitEffect();
        float fl_damageToTake;


        // The table value is the base; each case below multiplies it by a negative factor before
        // passing it to ChangePlayerHealth.
        heathRegainValue.TryGetValue(enum_fishTypeDamage, out fl_damageToTake);

        // Examples: Mackerel gives 100 × -1.5 = -150, Crab_Large (500 × -1) / 2 = -250, ScubaDiver
        // 200 × -5 = -1000, and Kobra_Fish 140 × -5 = -700.
        switch (enum_fishTypeDamage)
        {
            case e_TYPES_OF_FISH.Jellyfish_Large:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;

            case e_TYPES_OF_FISH.Jellyfish_Small:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            case e_TYPES_OF_FISH.Stingray:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            case e_TYPES_OF_FISH.BlowFish:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            // Whale and Dolphin change no health, nor do types with no case here, such as Squid,
            // Smallfish and Turtle.
            case e_TYPES_OF_FISH.Whale:

                break;

            case e_TYPES_OF_FISH.Dolphin:

                /// no damage
                break;

            case e_TYPES_OF_FISH.Mackerel:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1.5f));
                break;
            case e_TYPES_OF_FISH.Angler:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            case e_TYPES_OF_FISH.Crab_Small:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            case e_TYPES_OF_FISH.Crab_Med:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            case e_TYPES_OF_FISH.Crab_Large:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth((fl_damageToTake * (-1)) / 2);
                break;
            case e_TYPES_OF_FISH.Lobster:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-1));
                break;
            case e_TYPES_OF_FISH.ScubaDiver:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-5));
                break;
            case e_TYPES_OF_FISH.Spear_Fish:

                // Spear_Fish deals 180 × -2 = -360; Striped_Marlin below deals 180 × -3 = -540.
                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-2));
                break;
            case e_TYPES_OF_FISH.Striped_Marlin:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-3));
                break;
            case e_TYPES_OF_FISH.Kobra_Fish:

                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(fl_damageToTake * (-5));
                break;
            case e_TYPES_OF_FISH.None:

                // None has no table entry, so its base would be 0; it uses a fixed -2500 instead.
                SharkSideScrollerControls.staticscript_sharkSideScroller.ChangePlayerHealth(-2500);
                break;
        }

    }
}
