using UnityEngine;

/// <summary>
/// Follows one finger across physics steps: dirty while the finger still had a touch this step.
/// </summary>
public class TouchTracker
{
    public int fingerId;
    public bool isDirty;
    private Touch touch;

    public TouchTracker(Touch firstTouch)
    {
        fingerId = firstTouch.fingerId;
        Update(firstTouch);
    }

    public void Update(Touch newTouch)
    {
        touch = newTouch;
        isDirty = true;
    }

    public void Clean()
    {
        isDirty = false;
    }

    public void End()
    {
        isDirty = false;
        touch.phase = TouchPhase.Ended;
    }
}
