/*
 * Reads the first touch or the left mouse button each frame and publishes press state, pointer
 * position and per-frame velocity in static fields. It then raycasts from the main camera through
 * the pointer and dispatches to four static Callback tables keyed by the collider hit. A press on
 * a collider fires the press-down table and a release fires press-up. Otherwise a change of
 * collider fires roll-over for the new one, and leaving every collider fires roll-out for the old
 * one. Awake creates the tables, so registrations must come after it runs.
 */
using System;
using UnityEngine;

[Serializable]
public class _interact : MonoBehaviour
{
    /// <summary>
    /// Frames to wait after a dispatched press or release before another of the same kind can fire;
    /// 1 by default.
    /// </summary>
    public int pInteractDelay;
    public static bool gPressDown;
    private int pPressDownInteractDelay;
    public static bool gPressUp;
    private int pPressUpInteractDelay;
    public static int gXPos;
    public static int gYPos;
    public static int gXVelocity;
    public static int gYVelocity;
    public static Vector2 gVelocityVector;
    public static Vector2 gPressVector;
    public static Collider gCurrentSelection;
    public static Collider gLastSelection;
    public static Callback gPressedDownCallback;
    public static Callback gPressedUpCallback;
    public static Callback gRollOverCallback;
    public static Callback gRollOutCallback;
    private int pOldXPos;
    private int pOldYPos;
    private bool touchBool;
    private bool mouseBool;
    private bool gPressing;
    /// <summary>
    /// Counts of dispatched press-down and press-up callbacks.
    /// </summary>
    public int pressDownNum;
    public int pressUpNum;

    public _interact()
    {
        pInteractDelay = 1;
        pPressDownInteractDelay = pInteractDelay;
        pPressUpInteractDelay = pInteractDelay;
    }

    public virtual void Awake()
    {
        gPressedDownCallback = new Callback();
        gPressedUpCallback = new Callback();
        gRollOverCallback = new Callback();
        gRollOutCallback = new Callback();
    }

    public virtual void OnEnable()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Each cooldown drops by one per frame and never goes below 0.
        if (pPressDownInteractDelay > 0)
            pPressDownInteractDelay--;
        else
            pPressDownInteractDelay = 0;
        if (pPressUpInteractDelay > 0)
            pPressUpInteractDelay--;
        else
            pPressUpInteractDelay = 0;
        // Touch is checked before the mouse, and gPressDown is true only on the frame a press
        // begins.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            touchBool = true;
            mouseBool = false;
            gPressDown = true;   
        }
        else if (Input.GetMouseButtonDown(0))
        {
            touchBool = false;
            mouseBool = true;
            gPressDown = true;   
        }
        else
            gPressDown = false;
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // A release clears both sources, so position stops updating until the next press.
            touchBool = false;  
            mouseBool = false;
            gPressUp = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            touchBool = false;
            mouseBool = false;
            gPressUp = true;
        }
        else
            gPressUp = false;
        if (gPressDown)  
            gPressing = true;
        else if (gPressUp)
            gPressing = false;
        pOldXPos = gXPos;
        pOldYPos = gYPos;
        // Position follows only the active source; with neither set it keeps its last value and
        // velocity reads 0.
        if (touchBool && Input.touchCount > 0)
        {
            gYPos = (int)Input.GetTouch(0).position.y;
            gXPos = (int)Input.GetTouch(0).position.x;
        }
        else if (mouseBool)
        {
            gXPos = (int)Input.mousePosition.x;
            gYPos = (int)Input.mousePosition.y;
        }
        // Pixel change since last frame: moving from x 100 to 112 gives gXVelocity 12.
        gXVelocity = gXPos - pOldXPos;
        gYVelocity = gYPos - pOldYPos;
        gVelocityVector = new Vector2(gXVelocity, gYVelocity);
        gPressVector = new Vector2(gXPos, gYPos);
        Ray touch = Camera.main.ScreenPointToRay(gPressVector);
        RaycastHit hitting = default(RaycastHit);
        // Saved before the raycast so that roll-over and roll-out compare this frame's hit with
        // last frame's.
        gLastSelection = gCurrentSelection;
        bool selection = false;
        if (Physics.Raycast(touch.origin, touch.direction, out hitting))
        {
            selection = true;
            gCurrentSelection = hitting.collider;
        }
        else
        {
            gCurrentSelection = null;
            selection = false;
        }
        if (selection)
        {
            // A press takes precedence over a release and a roll-over. A press that falls inside
            // its cooldown falls through to the later branches and may fire roll-over instead.
            if (gPressDown && pPressDownInteractDelay <= 0)
            {
                pressDownNum++;
                pPressDownInteractDelay = pInteractDelay;
                gPressedDownCallback.tellTarget(gCurrentSelection);
            }
            else if (gPressUp && pPressUpInteractDelay <= 0)
            {
                pressUpNum++;
                pPressUpInteractDelay = pInteractDelay;
                gPressedUpCallback.tellTarget(gCurrentSelection);
            }
            else if (gCurrentSelection != gLastSelection)
                gRollOverCallback.tellTarget(gCurrentSelection);
        }
        else if (gCurrentSelection != gLastSelection)
            gRollOutCallback.tellTarget(gLastSelection);
    }
}
