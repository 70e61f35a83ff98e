// Stand-in for the UIToolkit plug-in: a small working replacement written from the game's calls
// (PauseMenu hides and shows a toolkit's touchables; HitZone implements ITouchable; UIButton is a touchable).
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit : MonoBehaviour {
	public List<ITouchable> touchableSprites = new List<ITouchable>();
}

public interface ITouchable {
	bool hidden { get; set; }
	bool highlighted { get; set; }
	bool allowTouchBeganWhenMovedOver { get; set; }
	Rect touchFrame { get; }
	Vector3 position { get; set; }
	bool hitTest(Vector2 point);
	void onTouchBegan(Touch touch, Vector2 touchPos);
	void onTouchMoved(Touch touch, Vector2 touchPos);
	void onTouchEnded(Touch touch, Vector2 touchPos, bool touchWasInsideTouchFrame);
}

public class UIButton : ITouchable {
	public bool hidden { get; set; }
	public bool highlighted { get; set; }
	public bool allowTouchBeganWhenMovedOver { get; set; }
	public Rect touchFrame { get; set; }
	public Vector3 position { get; set; }

	public bool hitTest(Vector2 point) {
		return !hidden && touchFrame.Contains(point);
	}

	public void onTouchBegan(Touch touch, Vector2 touchPos) {
	}

	public void onTouchMoved(Touch touch, Vector2 touchPos) {
	}

	public void onTouchEnded(Touch touch, Vector2 touchPos, bool touchWasInsideTouchFrame) {
	}
}
