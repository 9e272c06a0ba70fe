// Stand-in for the Unity engine (a host these machines lack): sphere colliders, ray tests and the
// camera's pointer ray on a 1920 x 1080 screen.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A sphere round its object's position.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, -1);

        /// <summary>
        /// The nearest collider on a layer in the mask; one that holds the ray's origin is passed over.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var nearest = maxDistance;
            foreach (var collider in Engine.components.OfType<Collider>())
            {
                if (!collider.gameObject.activeSelf || (layerMask & (1 << collider.gameObject.layer)) == 0)
                    continue;
                var toCentre = collider.transform.position - ray.origin;
                var squaredRadius = collider.radius * collider.radius;
                if (Vector3.Dot(toCentre, toCentre) <= squaredRadius)
                    continue;
                var along = Vector3.Dot(toCentre, ray.direction);
                var squaredMiss = Vector3.Dot(toCentre, toCentre) - along * along;
                if (along <= 0 || squaredMiss > squaredRadius)
                    continue;
                var distance = along - (float)Math.Sqrt(squaredRadius - squaredMiss);
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// A 60-degree vertical view on a 1920 x 1080 screen whose origin is the bottom left.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            const float width = 1920, height = 1080;
            var halfHeight = (float)Math.Tan(30 * Mathf.Deg2Rad);
            var local = new Vector3((pos.x / width * 2 - 1) * halfHeight * width / height, (pos.y / height * 2 - 1) * halfHeight, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
