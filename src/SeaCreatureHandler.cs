/*
 * Sets up a sea creature's base Species stats during Awake. Stats come from the values set in the
 * inspector, chosen by fish type. Every listed type copies the same three inspector fields through
 * SetAttributes. Octapus, both jellyfish, Stingray and Crab_Small also add one Fear entry with
 * type None. Any type without a case sets nothing, so the inherited fields keep whatever they
 * held.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeaCreatureHandler : Species {

    [SerializeField]
    public e_TYPES_OF_FISH enum_FishType;
    public float mf_health;
    public float mf_speed;
    public float mf_atkPower;
    /// <summary>
    /// Awake adds one entry for each of the five types listed above. The list is never cleared, so
    /// each extra call to AttributesSetter adds another entry.
    /// </summary>
    List<Fear> fearTypes = new List<Fear>();

    List<Attack> attackTypes = new List<Attack>();

    // Use this for initialization
    void Awake () {
		// The type must be set before AttributesSetter runs, because the switch reads
		// enum_FishType.
		SetFishType(enum_FishType);
        AttributesSetter();


    }

    public void AttributesSetter()
    {
        // A type with no case here skips SetAttributes entirely.
        switch(enum_FishType)
        {
            case e_TYPES_OF_FISH.Smallfish:
                    // The arguments go in the order health, attack power, speed, matching the
                    // SetAttributes parameters, so mf_atkPower is passed second.
                    SetAttributes(mf_health, mf_atkPower, mf_speed);

                break;
            case e_TYPES_OF_FISH.Squid:
                SetAttributes(mf_health, mf_atkPower, mf_speed);

                break;
            case e_TYPES_OF_FISH.Octapus:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                 fearTypes.Add(new Fear(e_TYPES_OF_FISH.None));
                break;
            case e_TYPES_OF_FISH.Jellyfish_Large:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.None));
                break;

            case e_TYPES_OF_FISH.Jellyfish_Small:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.None));
                break;
            case e_TYPES_OF_FISH.Stingray:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.None));
                break;

            case e_TYPES_OF_FISH.Crab_Small:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.None));
                break;
            case e_TYPES_OF_FISH.BlowFish:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            case e_TYPES_OF_FISH.Whale:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            case e_TYPES_OF_FISH.Dolphin:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            case e_TYPES_OF_FISH.Mackerel:
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;

        }
    }

    public void SetAttributes(float _health , float _attPower, float _swimSpeed)
    {
        // These are inherited Species fields. Health becomes the maximum health, and mf_speed ends
        // up in mf_swimSpeed.
        this.mf_maxHealth = _health;
        this.mf_attackPower = _attPower;
        this.mf_swimSpeed = _swimSpeed;
        
    }

    
   
    public void SetFishType(e_TYPES_OF_FISH _fishType)
    {
        enum_FishType = _fishType;

    }
  

}
