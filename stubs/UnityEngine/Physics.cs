// Stand-in for the game engine's physics: colliders, rigidbodies (moved by their velocity each
// fixed step, no gravity) and ray casts against box colliders. Contacts are played by Host.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class MeshCollider : Collider { }
    public class PhysicMaterial { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public enum ForceMode { Force, Acceleration, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        /// <summary>
        /// Every body has a mass of 1, so a force and an acceleration act alike: each call adds one
        /// physics step of it. A velocity change is added as it is.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime;

        internal void Step()
        {
            Vector3 move = velocity * Time.fixedDeltaTime;
            transform.position += new Vector3(
                Free(RigidbodyConstraints.FreezePositionX) * move.x,
                Free(RigidbodyConstraints.FreezePositionY) * move.y,
                Free(RigidbodyConstraints.FreezePositionZ) * move.z);
        }

        int Free(RigidbodyConstraints axis) => (constraints & axis) == 0 ? 1 : 0;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled BoxCollider of an active object on a layer in layerMask that the ray
        /// meets within maxDistance: a box around its position, as big as its scale. A box around the
        /// origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled && (layerMask & 1 << b.gameObject.layer) != 0))
            {
                Vector3 c = box.transform.position, s = box.transform.localScale * 0.5f;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                Slab(origin.x, direction.x, c.x - s.x, c.x + s.x, ref near, ref far);
                Slab(origin.y, direction.y, c.y - s.y, c.y + s.y, ref near, ref far);
                Slab(origin.z, direction.z, c.z - s.z, c.z + s.z, ref near, ref far);
                if (near >= 0 && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider != null;
        }

        static void Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
    }
}
