// Stand-in for the Unity engine: plain physics. Boxes around transforms for contacts and rays; bodies are stored, not simulated.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Boxes stay axis-aligned whatever the rotation, unlike a rotated Unity BoxCollider.
        /// </summary>
        internal bool Overlaps(Collider o)
        {
            Vector3 d = transform.position - o.transform.position;
            for (int i = 0; i < 3; i++)
                if (Math.Abs(d[i]) >= (size[i] + o.size[i]) / 2) return false;
            return true;
        }
    }

    public class Collider2D : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
    }

    public struct LayerMask { public int value; }

    public struct RaycastHit { public Vector3 point; public Collider collider; }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Physics
    {
        // The nearest box on a layer of the mask that the ray meets.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hit = default;
            foreach (var c in Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                // A ray starting inside a box hits it at 0; Unity's Raycast skips colliders
                // containing the origin.
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float lo = c.transform.position[i] - c.size[i] / 2 - ray.origin[i], hi = lo + c.size[i], d = ray.direction[i];
                    if (d == 0) { if (lo > 0 || hi < 0) far = -1; continue; }
                    near = Math.Max(near, Math.Min(lo / d, hi / d));
                    far = Math.Min(far, Math.Max(lo / d, hi / d));
                }
                if (near > far) continue;
                maxDistance = near;
                hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Through a perspective view of 60 degrees from top to bottom.
        public Ray ScreenPointToRay(Vector3 p)
        {
            float k = MathF.Tan(MathF.PI / 6) / (Screen.height / 2f);
            // The ray starts at the camera itself, not on its near clip plane as in Unity.
            return new Ray(transform.position, transform.rotation * new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, 1));
        }
    }
}
