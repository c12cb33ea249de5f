/*
 * Holds three slider references and three callbacks that only write a debug log line.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderScript : MonoBehaviour {

	public Slider mslider_health;
	public Slider mslider_speed;
	public Slider mslider_boost;

	public void BoosterCall()
	{
		Debug.Log("Booster");
	}
	
	public void HealthCall()
	{
		Debug.Log("HealthSet");
	}

	public void SpeedCall()
	{
		Debug.Log("SpeedSet");
	}
}
