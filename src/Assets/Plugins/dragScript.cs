/*
 * Moves this object in its local X and Y by the first touch's per-frame delta, scaled by speed,
 * when that touch moves over the object's own collider within 100 units of the camera ray.
 */
using System;
using UnityEngine;

[Serializable]
public class dragScript : MonoBehaviour
{
    public float speed;

    public dragScript()
    {
        speed = 0.01f;
    }

    public virtual void Update()
    {
        bool touchMoved = false;
        Ray moveTouch = new Ray();
        Vector2 deltaPosition = new Vector2();

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                moveTouch = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                deltaPosition = Input.GetTouch(0).deltaPosition;
                touchMoved = true;
            }
        }

        if (touchMoved)
        {
            RaycastHit hittingA = default(RaycastHit);
            if (this.GetComponent<Collider>().Raycast(moveTouch, out hittingA, 100f))
            {
                // With speed 0.01, a 50-pixel swipe in one frame moves the object 0.5 units.
                this.transform.Translate(deltaPosition.x * speed, deltaPosition.y * speed, 0);   
            }
        }
    }
}
