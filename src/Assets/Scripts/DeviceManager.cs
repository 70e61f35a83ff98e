/*
 * Each physics step, the screen orientation follows the device when it is held in either landscape
 * direction. Other device orientations leave the screen as it is.
 */
using UnityEngine;

public class DeviceManager : MonoBehaviour {
	private bool showText;
	
	void Awake() {
	}
	
	void FixedUpdate () {
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft) {
			Screen.orientation=ScreenOrientation.LandscapeLeft;
		}	
		if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight) {
			Screen.orientation=ScreenOrientation.LandscapeRight;
		}	
	}
}
