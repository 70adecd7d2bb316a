/*
 * Platform utilities whose ShowAlertDialog does nothing, so alerts are dropped.
 */
using UnityEngine;
using LitJson;

public class TestPlatformUtils : BasePlatformUtils {
	public override void ShowAlertDialog(string msg,string btText) {
	}
}
