// Stand-in for the Unity engine: Rigidbody, colliders and raycasts. Nothing falls or collides by itself:
// the host delivers touches as OnCollisionEnter, OnTriggerEnter and OnTriggerExit messages.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        public void MovePosition(Vector3 position)
        {
            // Moves the transform at once, where Unity applies the move at the next physics step.
            transform.position = position;
        }

        public void AddForce(Vector3 force)
        {
            // Adds the force straight to velocity, where Unity's default mode scales it by mass
            // and the physics step.
            velocity += force;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        // the nearest box (position, half the scale each way) of an enabled collider; one that holds the origin is passed by
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction / direction.magnitude;
            // Only the first collider of each active object is tried, and its box ignores
            // rotation, parent scale and shape, where Unity tests each collider's real shape.
            foreach (Collider c in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()))
            {
                if (c == null || !c.enabled)
                {
                    continue;
                }
                Vector3 centre = c.transform.position;
                Vector3 size = c.transform.localScale;
                float near = float.NegativeInfinity;
                float far = float.PositiveInfinity;
                float[] o = { origin.x, origin.y, origin.z };
                float[] dir = { d.x, d.y, d.z };
                float[] low = { centre.x - Math.Abs(size.x) / 2, centre.y - Math.Abs(size.y) / 2, centre.z - Math.Abs(size.z) / 2 };
                float[] high = { centre.x + Math.Abs(size.x) / 2, centre.y + Math.Abs(size.y) / 2, centre.z + Math.Abs(size.z) / 2 };
                for (int i = 0; i < 3; i++)
                {
                    if (dir[i] == 0f)
                    {
                        if (o[i] < low[i] || o[i] > high[i])
                        {
                            far = float.NegativeInfinity;
                        }
                        continue;
                    }
                    float t1 = (low[i] - o[i]) / dir[i];
                    float t2 = (high[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                bool better = hitInfo.collider == null || near < hitInfo.distance;
                if (near >= 0 && near <= far && near <= maxDistance && better)
                {
                    hitInfo.distance = near;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
