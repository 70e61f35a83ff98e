/*
 * Shows where a value lies between a minimum and a maximum by scaling its object along x. Init
 * sets the range and the value at once; LerpProgress eases from the current value to a new one
 * over the given seconds, stepped each frame by Update.
 */
using UnityEngine;

public class ProgressMeter : MonoBehaviour {
	public Mesh progressMeter;
	public TextMesh textDisplay;
	
	private float min;
	private float max;
	private float current;
	private float from;
	private float to;
	private float lerpSeconds;
	private float lerpElapsed;
	
	protected virtual void Awake() {
	}
	
	public void Init(float min, float max, float current) {
		this.min = min;
		this.max = max;
		this.current = from = to = current;
		ShowProgress();
	}
	
	public void LerpProgress(float value, string text, float seconds) {
		from = current;
		to = value;
		lerpSeconds = seconds;
		lerpElapsed = 0f;
		if (textDisplay) {
			textDisplay.text = text;
		}
	}
	
	void Update() {
		if (current == to)
			return;
		lerpElapsed += Time.deltaTime;
		current = Mathf.Lerp(from, to, lerpElapsed / lerpSeconds);
		ShowProgress();
	}
	
	private void ShowProgress() {
		// Example: min 0, max 10 and current 4 give an x scale of 0.4; values outside the range
		// clamp to 0 or 1.
		transform.localScale = new Vector3(Mathf.Clamp01((current - min) / (max - min)), transform.localScale.y, transform.localScale.z);
	}
}
