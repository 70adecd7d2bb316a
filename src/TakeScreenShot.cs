/*
 * Persists across scenes and saves the whole screen as a numbered PNG file on each S key press.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class TakeScreenShot : MonoBehaviour {
	/// <summary>
	/// Static but not saved, so numbering restarts at 1 each run and overwrites earlier files.
	/// </summary>
	private static int count = 0;
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.S)) {
			StartCoroutine (CaptureTheScreenShot ());
		}
	}

	IEnumerator CaptureTheScreenShot () {
		// Waiting for the end of the frame lets rendering finish before ReadPixels copies the
		// screen.
		yield return new WaitForEndOfFrame ();
		count++;
		Texture2D texture = new Texture2D (Screen.width, Screen.height);
		texture.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0, true);
		texture.Apply ();
		byte[] imgByte = texture.EncodeToPNG ();
		Destroy (texture);
		File.WriteAllBytes ("/Users/jdoe/Desktop/Tscreenshot" + count + ".png", imgByte);
	}
}
