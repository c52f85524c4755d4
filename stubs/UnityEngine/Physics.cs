// Stand-in for Unity's physics: box colliders (as world-aligned bounds), raycasts, bodies moved by
// their velocity each frame, and the trigger and collision messages sent when two start to overlap.
// Character controllers and navigation agents keep only their sizes; mesh colliders hold nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>
        /// Any collider other than a BoxCollider reports no bounds here. So CharacterController and
        /// MeshCollider are never hit by Raycast and never overlap anything in Step; in Unity they
        /// are hit, and collide, by their capsule or mesh shape.
        /// </summary>
        internal virtual bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Gives the world-axis-aligned box around the eight transformed corners, so a rotated box
        /// is hit and touched in the empty space around its corners; Unity tests the rotated box
        /// itself.
        /// </summary>
        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -size.x : size.x, (i & 2) == 0 ? -size.y : size.y, (i & 4) == 0 ? -size.z : size.z) * 0.5f;
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
            return true;
        }
    }

    public class CharacterController : Collider
    {
        public float radius;
        public float height;
    }

    public class MeshCollider : Collider
    {
    }

    public class NavMeshAgent : Behaviour
    {
        public float radius;
        public float height;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>The nearest enabled collider on an active object in the mask that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 min, max;
                float enter;
                if (c.Bounds(out min, out max) && Enters(origin, dir, min, max, out enter) && enter <= best)
                {
                    best = enter;
                    hitInfo = new RaycastHit { collider = c, distance = enter, point = origin + dir * enter };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, ~0);
        }

        private static bool Enters(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float enter)
        {
            float near = 0f, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside &= os[i] > mins[i] && os[i] < maxs[i];
                if (Mathf.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i])
                    {
                        enter = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            enter = near;
            return !inside && near <= far;
        }

        private static List<Collider> Live()
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>())
                .Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Moves bodies by velocity alone, with no gravity and no pushing apart, and sends only
        /// enter messages. Unity applies gravity to bodies by default, resolves contacts, and also
        /// sends stay and exit messages.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Rigidbody>()).ToList())
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> live = Live();
            touching.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2) || !Overlap(p.Item1, p.Item2));
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    bool moving = a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null;
                    if (a.gameObject != b.gameObject && moving && !touching.Contains((a, b)) && Overlap(a, b))
                    {
                        touching.Add((a, b));
                        Touch(a, b);
                    }
                }
            }
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin, amax, bmin, bmax;
            return a.Bounds(out amin, out amax) && b.Bounds(out bmin, out bmax)
                && amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        private static void Touch(Collider a, Collider b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b }, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a }, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
