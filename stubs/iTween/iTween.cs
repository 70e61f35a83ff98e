// Stand-in for the iTween plug-in: a small working replacement written from the game's calls.
// One iTween component on the tweened object runs one linear MoveTo or FadeTo at a time; a new one replaces it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	bool running;
	bool fade;
	Vector3 fromPosition, toPosition;
	float fromAlpha, toAlpha;
	float duration, elapsed;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = Begin(target, args);
		tween.fade = false;
		tween.fromPosition = target.transform.position;
		tween.toPosition = (Vector3)args["position"];
		if (args.Contains("speed")) {
			Vector3 d = tween.toPosition - tween.fromPosition;
			tween.duration = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) / Convert.ToSingle(args["speed"]);
		}
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		iTween tween = Begin(target, args);
		tween.fade = true;
		tween.fromAlpha = target.GetComponent<GUITexture>().color.a;
		tween.toAlpha = Convert.ToSingle(args["alpha"]);
	}

	public static void Stop(GameObject target) {
		iTween tween = target.GetComponent<iTween>();
		if (tween)
			tween.running = false;
	}

	static iTween Begin(GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween>();
		if (!tween)
			tween = target.AddComponent<iTween>();
		tween.running = true;
		tween.elapsed = 0;
		// With neither "time" nor "speed" the tween lasts 0 seconds and ends on its next Update,
		// unlike iTween, which defaults to one second.
		tween.duration = args.Contains("time") ? Convert.ToSingle(args["time"]) : 0;
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		return tween;
	}

	void Update() {
		if (!running)
			return;
		elapsed += Time.deltaTime;
		bool done = elapsed >= duration;
		if (fade) {
			Color c = GetComponent<GUITexture>().color;
			GetComponent<GUITexture>().color = new Color(c.r, c.g, c.b, done ? toAlpha : Mathf.Lerp(fromAlpha, toAlpha, elapsed / duration));
		} else
			transform.position = done ? toPosition : fromPosition + (toPosition - fromPosition) * (elapsed / duration);
		if (!done)
			return;
		running = false;
		if (oncomplete != null)
			oncompletetarget.SendMessage(oncomplete);
	}
}
