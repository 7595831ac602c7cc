// Replacement for the touch-gesture library, written from the game's calls: it turns the pointer that the host sets into touch, drag and swipe events.
using System;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public static event Action<Gesture> On_TouchStart, On_TouchDown, On_TouchUp, On_DragStart, On_Drag, On_DragEnd;
    bool held, dragging;
    Vector2 press;
    GameObject picked;

    void Update()
    {
        // Only the left mouse button is read, as one touch; the library's multi-touch and
        // two-finger gestures are not produced.
        Vector2 at = Input.mousePosition;
        if (!Input.GetMouseButton(0))
        {
            if (!held) return;
            held = false;
            if (dragging) On_DragEnd?.Invoke(Make(at));
            On_TouchUp?.Invoke(Make(at));
            return;
        }
        if (!held)
        {
            held = true;
            dragging = false;
            press = at;
            picked = Physics.Raycast(Camera.main.ScreenPointToRay(at), out RaycastHit hit) ? hit.collider.gameObject : null;
            On_TouchStart?.Invoke(Make(at));
        }
        On_TouchDown?.Invoke(Make(at));
        if (dragging) On_Drag?.Invoke(Make(at));
        else if ((at - press).magnitude > 10) { dragging = true; On_DragStart?.Invoke(Make(at)); }
    }

    Gesture Make(Vector2 at) => new Gesture { position = at, pickedObject = picked, swipeVector = at - press };
}

public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight }

public class Gesture
{
    static readonly SwipeDirection[] sectors = { SwipeDirection.Right, SwipeDirection.UpRight, SwipeDirection.Up, SwipeDirection.UpLeft, SwipeDirection.Left, SwipeDirection.DownLeft, SwipeDirection.Down, SwipeDirection.DownRight };
    public Vector2 position, swipeVector;
    public GameObject pickedObject;
    public float GetSwipeOrDragAngle() => Mathf.Atan2(swipeVector.y, swipeVector.x) * Mathf.Rad2Deg;
    // Eight sectors of 45 degrees around the swipe's angle.
    public SwipeDirection swipe => swipeVector.magnitude == 0 ? SwipeDirection.None : sectors[(int)MathF.Round((GetSwipeOrDragAngle() + 360) % 360 / 45) % 8];
}

public class ETCButton : MonoBehaviour
{
    public Sprite normalSprite, pressedSprite;
    public bool activated, visible;
}
