// Stand-in for 2D Toolkit's tk2dSpriteAnimationClip: only the clip's name, which tk2dSpriteAnimator.Play sets.
public class tk2dSpriteAnimationClip {
	public string name;
}
