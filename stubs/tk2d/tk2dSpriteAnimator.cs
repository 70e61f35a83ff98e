// Stand-in for 2D Toolkit's tk2dSpriteAnimator: a small working replacement written from the game's calls.
// The clip art is not here, so every clip lasts ClipLength seconds; Play of the clip already playing does not restart it.
using System;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour {

	public const float ClipLength = 0.5f;

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip CurrentClip;
	public bool Playing;
	float clipTime;

	public void Play(string clipName) {
		if (Playing && CurrentClip.name == clipName)
			return;
		CurrentClip = new tk2dSpriteAnimationClip();
		CurrentClip.name = clipName;
		Playing = true;
		clipTime = 0;
	}

	void Update() {
		if (!Playing)
			return;
		clipTime += Time.deltaTime;
		if (clipTime < ClipLength)
			return;
		Playing = false;
		if (AnimationCompleted != null)
			AnimationCompleted(this, CurrentClip);
	}
}
