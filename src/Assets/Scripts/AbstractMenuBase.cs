using UnityEngine;


// When such as UI managers are subject to change. Coordinate system 
// changes will hit only here
public class AbstractMenuBase : MonoBehaviour
{
	private float scaledScreenWidth;
	public float nativeVerticalResolution = 1200f;
	public GUISkin skin;

	
	public void Start() 
	{
		scaledScreenWidth = GetScaledScreenWidth();
	}
	
	public void OnGUI() { 
		GUI.skin = skin;
		// The GUI is laid out for a virtual screen 1200 units high. On a 600-pixel-high screen the
		// scale is 0.5, and on a 2400-pixel one it is 2.
		float scaleFactor = (Screen.height / nativeVerticalResolution);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (scaleFactor, scaleFactor, 1.0f));	
	}
		
	public float GetScaledScreenWidth() {
		// This is the screen width in the same virtual units. For example, 1920x1080 gives 1920 *
		// 1200 / 1080 ≈ 2133.
		scaledScreenWidth = Screen.width * nativeVerticalResolution / Screen.height;
		return scaledScreenWidth;
	}

	public float ScaledScreenWidth {
		get{ return scaledScreenWidth; }
	}
}
