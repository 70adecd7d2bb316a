/*
 * Counts launches until the player rates and, at growing intervals, shows the rating panel under
 * canvas, then destroys itself.
 */
using UnityEngine;

public class RequestRateLogic : MonoBehaviour {
	public const string KEY_HAS_RATED = "KEY_HAS_RATED";
	public Transform canvas;

	void Start () {	
		if (MyPlayerPrefs.GetInt (KEY_HAS_RATED) == 0) {
			int startCount = MyPlayerPrefs.GetInt ("startup_count_for_rate");
			startCount += 1;
			MyPlayerPrefs.SetInt ("startup_count_for_rate", startCount);

			if (MyPlayerPrefs.GetInt("wait_count_for_rate") == 0) {
				MyPlayerPrefs.SetInt ("wait_count_for_rate", 3);
			}

			int waitCount = MyPlayerPrefs.GetInt ("wait_count_for_rate");
			Debug.Log ("waitCount = " + waitCount);
			// The interval starts at 3 and grows by 3 up to 9. The panel shows on launch 3, then 6
			// launches later, then every 9 launches, and the counter restarts at 0 each time.
			if (startCount % waitCount == 0) {
				MyPlayerPrefs.SetInt ("startup_count_for_rate", 0);
				if (waitCount < 9) {
					MyPlayerPrefs.SetInt ("wait_count_for_rate", waitCount + 3);
				}
				Instantiate (Resources.Load ("RequesRatePanel", typeof(GameObject)) as GameObject,canvas);
			}
		}
		Destroy (gameObject);
	}
}
