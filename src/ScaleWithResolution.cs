/*
 * Sets the x scale to (width / height) × 13.34 / 7.5, so 750×1334 gives 1 and 1536×2048 about
 * 1.33.
 */
using UnityEngine;

public class ScaleWithResolution : MonoBehaviour {
	void Start () {
		transform.localScale = new Vector3((Screen.width * 1.0f / (Screen.height / 13.34f)) / 7.5f,1,1);
	}
}
