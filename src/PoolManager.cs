/*
 * Maps each prefab's name to the prefab in mg_particlePrefabs when Start runs; Dictionary.Add
 * throws on a repeated name.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour {

	public GameObject[] mg_particlePrefabs;

	Dictionary<string, GameObject> poolDictionary = new Dictionary<string, GameObject>();

	// Use this for initialization
	void Start () {



		InitialPoolSetUp ();
	}


	public void InitialPoolSetUp()
	{
		foreach (GameObject _go in mg_particlePrefabs) {
		
			poolDictionary.Add (_go.name, _go);

		}
	}

	public void InitialInstantiateCall()
	{

	}
}
