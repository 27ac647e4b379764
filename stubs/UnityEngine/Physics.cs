// Stands in for the Unity engine: layers, physics queries against Sphere/Box colliders, Rigidbody values, joints, Collision (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>
        /// Layer names come from this fixed table in the stub, where Unity reads them from the
        /// project's tags and layers settings.
        /// </summary>
        static readonly string[] names =
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            "PhysxSolid", "PhysxBoom", "PhysxBreak", "PhysxBullet", "PhysxOutside", "PhysxBoard", "PhysxRole", "PhysxPassBullet"
        };

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) =>
            Cast(new Ray(origin, direction), maxDistance, layerMask).Count > 0;
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => Cast(ray, maxDistance, layerMask).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var list = new List<Collider>();
            foreach (Collider c in Colliders(-1))
                if (c.Overlaps(position, radius)) list.Add(c);
            return list.ToArray();
        }

        static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
                if (c.Intersect(ray, out float t) && t <= maxDistance)
                    hits.Add(new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c });
            return hits;
        }

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (GameObject go in GameObject.live)
                if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                    foreach (Component c in go.components)
                        if (c is Collider col && !col.destroyed) yield return col;
        }
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
        internal abstract bool Intersect(Ray ray, out float distance);
        internal abstract bool Overlaps(Vector3 point, float radius);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        Vector3 WorldCenter => transform.TransformPoint(center);
        float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override bool Intersect(Ray ray, out float distance)
        {
            Vector3 c = WorldCenter, oc = ray.origin - c;
            float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), k = oc.sqrMagnitude - r * r, disc = b * b - k;
            distance = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
            return k > 0f && disc >= 0f && distance >= 0f;
        }

        internal override bool Overlaps(Vector3 point, float r) => (point - WorldCenter).magnitude <= r + WorldRadius;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override bool Intersect(Ray ray, out float distance)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center, d = transform.InverseTransformVector(ray.direction);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float h = Math.Abs(size[i]) / 2f;
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > h) return false;
                    continue;
                }
                float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmin > tmax || tmin < 0f) return false;
            distance = tmin;
            return true;
        }

        internal override bool Overlaps(Vector3 point, float r)
        {
            Vector3 p = transform.InverseTransformPoint(point) - center;
            for (int i = 0; i < 3; i++) p[i] = Mathf.Clamp(p[i], -Math.Abs(size[i]) / 2f, Math.Abs(size[i]) / 2f);
            return (transform.TransformPoint(p + center) - point).magnitude <= r;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;

        /// <summary>
        /// Velocity changes at once by force / mass × fixedDeltaTime, whereas Unity accumulates the
        /// force and applies it during the next physics step; nothing is simulated here, so
        /// velocity never moves the object.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForce((dist > 0f ? d / dist : Vector3.up) * explosionForce * scale);
        }
    }

    /// <summary>
    /// This is empty in this stub, so adding it binds nothing, unlike Unity's FixedJoint, which
    /// locks its rigidbody to a connected body.
    /// </summary>
    public class FixedJoint : Component { }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts = new ContactPoint[0];
        public GameObject gameObject;
        public Rigidbody rigidbody;
        public int contactCount => contacts.Length;
    }
}
