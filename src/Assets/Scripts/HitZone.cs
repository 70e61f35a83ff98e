/*
 * A rectangular touch target for the UI toolkit's ITouchable contract. It hit-tests points against
 * a fixed Rect unless hidden, and when a touch ends it calls the onTouchEnd callback if one is
 * set. Highlighting, position, touch-began and touch-moved events do nothing.
 */
using UnityEngine;
using System;

public class HitZone : ITouchable,  System.IComparable {

    public Rect zone;
    
    public System.Action onTouchEnd;

    private bool _hidden;
    
    public HitZone(Rect size)
    {
            zone = size;
    }
    
    #region ITouchable implementation
    /// <summary>
    /// The setters here and on allowTouchBeganWhenMovedOver throw away the assigned value, so reads
    /// stay false.
    /// </summary>
    public bool highlighted { get { return false; } set { return; } }
    public bool hidden { get { return _hidden; } set { _hidden = value; } }
    public bool allowTouchBeganWhenMovedOver { get { return false; } set { return; } }

    public Rect touchFrame {
        get { return zone; }
    }
    
            
    public Vector3 position { get { return Vector3.zero; } set {  } }
    
    public void Hide() {
        // Toggles rather than sets the flag, so two calls in a row restore the zone; while hidden,
        // hitTest rejects every point.
        hidden = !hidden;
    }
    
    public bool hitTest(Vector2 point) {
		return !hidden && zone.Contains(point);
	}
	
	public void  onTouchBegan (Touch touch, Vector2 touchPos)
	{
	}
	public void  onTouchMoved (Touch touch, Vector2 touchPos)
	{
	}
	public void  onTouchEnded  (Touch touch, Vector2 touchPos, bool touchWasInsideTouchFrame) {
        

        if ( onTouchEnd != null )
        {
            onTouchEnd();
        }
    }
	#endregion
	
	#region IComparable implementation
	
	public int CompareTo (object o)
	{
		return 1;
	}
	
	#endregion

}
