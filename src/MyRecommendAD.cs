/*
 * Shows a promotion image for another app. On the first Start of a run it counts launches in
 * MyPlayerPrefs. From the delayCountForShow-th launch on, it downloads a JSON list, filters it for
 * this platform and app, picks a random entry and loads that entry's image into appPreview. A
 * failed request, an empty pick or 12 seconds without finishing all call Close, which raises
 * OnClose and destroys the object; GoToStore opens the chosen store link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using LitJson;
using UnityEngine.Events;

public class MyRecommendAD : MonoBehaviour {
	public Transform loaddingIcon;
	public Image appPreview;

	[Header("第几次启动开始展示自己的广告")]
	public int delayCountForShow = 2;
	public UnityEvent OnClose = new UnityEvent();
	public UnityEvent OnShow = new UnityEvent();

	private MyRecommendAppItem currentAppItem;
	private string jsonUrl = "https://recommend.example/myapps_v.json";
	private float passTime = 0;
	/// <summary>
	/// Static, so only the first instance in a process run counts a launch; later instances destroy
	/// themselves at once.
	/// </summary>
	private static bool isFirstStart = true;
	private bool isFinished = false;

	private string appGroup = "-1";

	void Start(){
		
		if(isFirstStart) {
			isFirstStart = false;
			int countNow = MyPlayerPrefs.GetInt ("MyRecommendStartCount");
			countNow ++;
			MyPlayerPrefs.SetInt ("MyRecommendStartCount", countNow);
			// With the default of 2, the first launch (count 1) destroys the object and every
			// launch from the second shows it.
			if (countNow >= this.delayCountForShow) {
				OnShow.Invoke ();
				// Screens wider than tall fetch a different JSON list.
				if (Screen.width > Screen.height) {
					this.jsonUrl = "https://recommend.example/myapps_h.json";
				}
				StartCoroutine (GetAndParseJsonData ());
			} else {
				Destroy (gameObject);
			}
		}else {
			Destroy (gameObject);
		}
	}

	IEnumerator GetAndParseJsonData (){
		using (UnityWebRequest uwr = UnityWebRequest.Get (jsonUrl)) {
			// Timeout is in seconds; the image request below gets 7.
			uwr.timeout = 4;
			yield return uwr.SendWebRequest ();

			if(!uwr.isNetworkError && !uwr.isHttpError) {
				JsonData data = JsonMapper.ToObject (uwr.downloadHandler.text);

				// Set to false when this app's id appears in the filters for the current platform,
				// which closes the panel; platforms other than Android and iOS skip the check.
				bool appFilterContainsMe = true;
				JsonData filters = data ["filters"];
				if (Application.platform == RuntimePlatform.Android) {
					for (int i = 0; i < filters.Count; i++) {
						if ("YOUR_APP_ID".Equals (filters [i] ["androidId"].ToString ())) {
							appFilterContainsMe = false;
							break;
						}
					}
				}else if(Application.platform == RuntimePlatform.IPhonePlayer) {
					for (int i = 0; i < filters.Count; i++) {
						if ("YOUR_APP_ID".Equals (filters [i] ["iosId"].ToString ())) {
							appFilterContainsMe = false;
							break;
						}
					}
				} else {
					appFilterContainsMe = true;
				}
					
				if (!appFilterContainsMe) {
					Close ();
				} else {
					// appGroup keeps "-1" when this app is not listed; every platform except
					// Android looks up by iosId.
					JsonData groups = data ["groups"];
					for (int i = 0; i < groups.Count; i++) {
						if (Application.platform == RuntimePlatform.Android) {
							if ("YOUR_APP_ID".Equals (groups [i] ["androidId"].ToString ())) {
								appGroup = groups [i] ["group"].ToString ();
								break;
							}
						} else {
							if ("YOUR_APP_ID".Equals (groups [i] ["iosId"].ToString ())) {
								appGroup = groups [i] ["group"].ToString ();
								break;
							}
						}
					}

					JsonData apps = data ["apps"];
					List<MyRecommendAppItem> appItems = new List<MyRecommendAppItem>();
					for (int i = 0; i < apps.Count; i++) {
						MyRecommendAppItem appItem = new MyRecommendAppItem ();
						appItem.group = apps [i] ["group"].ToString ();
							
						if (Application.platform == RuntimePlatform.Android) {
							appItem.id = apps [i] ["androidId"].ToString ();
							appItem.storeUrl = apps [i] ["androidStore"].ToString ();
						} else {
							appItem.id = apps [i] ["iosId"].ToString ();
							appItem.storeUrl = apps [i] ["iosStore"].ToString ();
						}

						if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
							appItem.imageUrl = apps [i] ["image_cn"].ToString ();
						} else {
							appItem.imageUrl = apps [i] ["image_en"].ToString ();
						}
						if (!"YOUR_APP_ID".Equals (appItem.id)) {
							// An entry is kept if this app's group is "0", the groups match, or
							// the entry's group is "0". With appGroup "-1", only group-"0" entries
							// remain. This app's own entry is always skipped.
							if (appGroup.Equals ("0") || appGroup.Equals (appItem.group) || appItem.group.Equals ("0")) {
								appItems.Add (appItem);
							}
						}
					}
						

					if (appItems.Count > 0) {
						int index = Random.Range (0, appItems.Count);
						currentAppItem = appItems [index];
						using (UnityWebRequest uwr1 = UnityWebRequestTexture.GetTexture (currentAppItem.imageUrl)) {
							uwr1.timeout = 7;
							yield return uwr1.SendWebRequest ();

							if (!uwr1.isNetworkError && !uwr1.isHttpError) {
								Texture2D myTexture = ((DownloadHandlerTexture)uwr1.downloadHandler).texture;
								// The pivot is the centre at 100 pixels per unit, and the preview
								// is then sized to the texture's pixel size.
								Sprite mySprite = Sprite.Create (myTexture, new Rect (0, 0, myTexture.width, myTexture.height), new Vector2 (0.5f, 0.5f), 100.0f);
								Destroy (loaddingIcon.gameObject);
								appPreview.gameObject.SetActive (true);

								appPreview.sprite = mySprite;
								appPreview.rectTransform.sizeDelta = new Vector2 (myTexture.width, myTexture.height);
								isFinished = true;
							}else {
								Close ();
							}
						}
					} else {
						Close ();
					}
				}
			} else {
				Close ();
			}
		}
	}

	public void GoToStore () {
		Application.OpenURL(currentAppItem.storeUrl);
		Close ();
	}

	public void Close() {
		OnClose.Invoke ();
		Destroy (this.gameObject);
	}

	void Update (){
		if (!isFinished) {
			passTime += Time.deltaTime;
			// Closes after 12 seconds unless the image has been shown, which covers a request that
			// never completes.
			if (passTime > 12) {
				Close ();
			}
		}
	}
}
