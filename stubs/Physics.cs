// Stand-in for the Unity engine (UnityEngine): an orthographic camera that looks straight into
// the scene along +z, box colliders around their objects, ray casts, and the input devices
// whose state the host sets each frame.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first object that carries a camera counts as main here, whereas Unity takes the
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in Engine.objects)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null)
                        return camera;
                }
                return null;
            }
        }

        /// <summary>
        /// The ray always points along +z from the point's place on the camera's plane, whatever
        /// the camera's rotation, unlike Unity, which follows the camera's facing.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 screenPoint)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 origin = transform.position + new Vector3((screenPoint.x - Screen.width / 2f) * unitsPerPixel,
                (screenPoint.y - Screen.height / 2f) * unitsPerPixel, 0);
            return new Ray(origin, new Vector3(0, 0, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    // A box of the given size around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box stays aligned with the world axes and ignores the object's rotation and scale,
        /// unlike a Unity box collider.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 centre = transform.position;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] low = { centre.x - size.x / 2, centre.y - size.y / 2, centre.z - size.z / 2 };
            float[] high = { centre.x + size.x / 2, centre.y + size.y / 2, centre.z + size.z / 2 };
            float enter = 0;
            float exit = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                if (direction[axis] == 0)
                {
                    if (origin[axis] < low[axis] || origin[axis] > high[axis])
                        return false;
                    continue;
                }
                float near = (low[axis] - origin[axis]) / direction[axis];
                float far = (high[axis] - origin[axis]) / direction[axis];
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            if (enter > exit)
                return false;
            hitInfo.collider = this;
            hitInfo.distance = enter;
            hitInfo.point = ray.origin + ray.direction * enter;
            return true;
        }
    }

    public static class Physics
    {
        // The nearest collider in the scene that the ray meets.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            Ray ray = new Ray(origin, direction);
            foreach (GameObject gameObject in Engine.objects)
            {
                Collider collider = gameObject.GetComponent<Collider>();
                RaycastHit hit;
                if (collider != null && collider.Raycast(ray, out hit, float.PositiveInfinity)
                    && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    // Screen positions have their origin at the bottom left, as Unity's.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;
        public static bool mouseButtonUp;
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButtonDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseButtonUp;
        }
    }
}
