/*
 * Each time the object is enabled, every entry of Allobjs gets an iTween scale punch, the first
 * after 0.4 seconds and each next one Delay seconds later.
 */
using UnityEngine;

public class Pageanim : MonoBehaviour
{

	public GameObject[] Allobjs;

	public float Timetofinish = 1f;
	public float Delay = 0.1f;
	public float Volume = 0.1f;

	private int lastWorld;
	public GameObject _ScrollView;

	 void OnEnable ()
	{
		float _delay = 0.4f;

		for (int i = 0; i < Allobjs.Length; i++) {

			iTween.PunchScale (Allobjs [i].gameObject, iTween.Hash ("x", Volume, "y", Volume, "time", Timetofinish, "delay", _delay, "easetype", "easeoutback"));

			_delay += Delay;

		}

		if (_ScrollView != null) {
			OnenablechangeScroll ();
		}
	
	}

	void OnenablechangeScroll () {

	}

}
