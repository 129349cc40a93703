// Stand-in for the Unity engine: colliders as boxes around their objects, queries from that geometry, and plain bodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 extents => Vector3.zero;
        internal bool live => enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 extents => size / 2;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        internal override Vector3 extents => new Vector3(radius, height / 2, radius);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2;
        Vector3 lastVelocity;
        int movedFrame = -1;
        internal override Vector3 extents => new Vector3(radius, height / 2, radius);
        /// <summary>The speed of this frame's Move; zero in a frame without one.</summary>
        public Vector3 velocity => movedFrame == Host.frame ? lastVelocity : Vector3.zero;

        /// <summary>Moves without blocking: this stand-in has no collisions.</summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            lastVelocity = motion / Time.deltaTime;
            movedFrame = Host.frame;
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        /// <summary>The body moves by it each frame; there is no gravity.</summary>
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public struct Ray
    {
        public Vector3 origin;
        Vector3 normal;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            normal = direction.normalized;
        }

        public Vector3 direction { get => normal; set => normal = value.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public struct LayerMask
    {
        public int value;
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>User layers from 8 up, in the order their names are first asked for.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer)) layers[layerName] = layer = 8 + layers.Count;
            return layer;
        }
    }

    public static class Physics
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider> Colliders(int layerMask) => Host.objects
            .Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
            .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled);

        /// <summary>The nearest box that the ray enters within maxDistance; a box that holds the ray's origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var collider in Colliders(layerMask))
            {
                Vector3 low = collider.transform.position - collider.extents, high = collider.transform.position + collider.extents;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float t1 = (low[i] - ray.origin[i]) / ray.direction[i], t2 = (high[i] - ray.origin[i]) / ray.direction[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near < best)
                {
                    best = near;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, transform = collider.transform };
                }
            }
            return hitInfo.transform != null;
        }

        /// <summary>The colliders whose boxes reach into the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => Colliders(layerMask).Where(c =>
        {
            Vector3 p = c.transform.position, e = c.extents;
            var nearest = new Vector3(Mathf.Clamp(position.x, p.x - e.x, p.x + e.x), Mathf.Clamp(position.y, p.y - e.y, p.y + e.y), Mathf.Clamp(position.z, p.z - e.z, p.z + e.z));
            return (position - nearest).magnitude <= radius;
        }).ToArray();
    }
}
