using UnityEngine;

/// <summary>
/// Normalize aspect.
/// Use 'Resolution & Presentation' settings in Unity Editor instead of this script.
/// Use this script when need normalizing according to devices.
/// </summary>
public class NormalizeAspect : MonoBehaviour
{
	private const float BASE_RATIO = 16f / 9f;

	// Use this for initialization
	void Start ()
	{
		
		float currentRatio = (float)Screen.width / (float)Screen.height;
		
		// Exact float comparison; any difference from 16:9 triggers scaling.
		if (currentRatio != BASE_RATIO) {
			
			// For example, a 4:3 screen gives 1.778 / 1.333 ≈ 1.333, so the size grows by a third
			// and the visible width matches 16:9.
			float ratio = BASE_RATIO / currentRatio;

			this.GetComponent<Camera>().orthographicSize *= ratio;
		}
	}
}
