using System;

/*==============================================================================
@file 
    Physics.cs

@brief
    Stand-in for the Unity engine's camera and physics (not the engine
    itself): a perspective camera with a vertical field of view of 60 degrees
    casts rays through screen pixels, and each collider is an axis-aligned
    box centred on its object and sized by the object's world scale.

==============================================================================*/
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;

        // The camera of the first active object that has one.
        public static Camera main
        {
            get
            {
                // Unity's main camera is the first enabled camera tagged MainCamera; this stub
                // takes the first camera on any active object, whatever its tag.
                Object[] cameras = FindObjectsOfType(typeof(Camera));
                return cameras.Length > 0 ? (Camera)cameras[0] : null;
            }
        }

        // A pixel is counted from the bottom left of the screen.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float halfHeight = MathF.Tan(fieldOfView * MathF.PI / 360);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 direction = new Vector3((2 * position.x / Screen.width - 1) * halfWidth,
                (2 * position.y / Screen.height - 1) * halfHeight, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        // The nearest hit on the colliders of active objects.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                Vector3 centre = collider.transform.position, size = collider.transform.lossyScale;
                float near = 0, far = nearest;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float offset = ray.origin[axis] - centre[axis], half = MathF.Abs(size[axis]) / 2;
                    if (ray.direction[axis] == 0)
                    {
                        far = MathF.Abs(offset) <= half ? far : -1;
                        continue;
                    }
                    float t1 = (-half - offset) / ray.direction[axis], t2 = (half - offset) / ray.direction[axis];
                    near = MathF.Max(near, MathF.Min(t1, t2));
                    far = MathF.Min(far, MathF.Max(t1, t2));
                }
                // A ray starting inside a box hits it at distance zero in this stub, unlike Unity,
                // which does not report a collider containing the ray's origin.
                if (near <= far && (hitInfo.collider == null || near < nearest))
                {
                    nearest = near;
                    hitInfo.collider = collider;
                    hitInfo.point = ray.origin + ray.direction * near;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
