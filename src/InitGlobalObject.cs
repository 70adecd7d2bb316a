/*
 * Creates each listed prefab once as an object that survives scene loads, then destroys itself.
 */
using UnityEngine;

public class InitGlobalObject : MonoBehaviour {
	public GameObject[] objectPrefabs;

	private void Awake () {
		for (var i = 0; i < objectPrefabs.Length; i++) {		
			if (GameObject.Find (objectPrefabs [i].name) == null) {
				GameObject globalObject = Instantiate (objectPrefabs [i], Vector3.zero, Quaternion.identity);
				// Renaming drops the "(Clone)" suffix, so the Find check above matches on later
				// scene loads and no duplicate is created.
				globalObject.name = objectPrefabs [i].name;
				DontDestroyOnLoad (globalObject);
			}
		}
		Destroy (gameObject);
	}
}
