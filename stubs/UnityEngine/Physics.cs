// Stand-in for the Unity engine: cameras (orthographic, axis-aligned, looking along +z), the
// screen, box colliders, ray casts and trigger contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080; Unity's Screen reports the real window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float depth;

        private float HalfWidth { get { return orthographicSize * (Screen.width * rect.width) / (Screen.height * rect.height); } }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / (2 * HalfWidth) + 0.5f, (position.y - c.y) / (2 * orthographicSize) + 0.5f, position.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - 0.5f) * 2 * HalfWidth, c.y + (position.y - 0.5f) * 2 * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var viewport = new Vector3((position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, 0);
            return new Ray(ViewportToWorldPoint(viewport), Vector3.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Bounds WorldBounds
        {
            get
            {
                Vector3 scaled = Vector3.Scale(transform.lossyScale, size);
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z)));
            }
        }
    }

    public static class Physics
    {
        private static List<KeyValuePair<BoxCollider, BoxCollider>> sContacts = new List<KeyValuePair<BoxCollider, BoxCollider>>();

        private static BoxCollider[] ActiveColliders()
        {
            return PlayerLoop.sObjects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.GetComponents<BoxCollider>()).Where(box => box.enabled).ToArray();
        }

        /// <summary>The nearest box the ray meets, by the slab test.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in ActiveColliders())
            {
                Bounds bounds = box.WorldBounds;
                // tMin starts at zero, so a ray whose origin lies inside a box hits it at distance
                // 0; Unity's Raycast does not detect a collider that contains the ray's origin.
                float tMin = 0, tMax = float.PositiveInfinity;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Get(ray.origin, axis), d = Get(ray.direction, axis);
                    float lo = Get(bounds.min, axis), hi = Get(bounds.max, axis);
                    if (Math.Abs(d) < 1e-9f)
                        miss = o < lo || o > hi;
                    else
                    {
                        float t1 = (lo - o) / d, t2 = (hi - o) / d;
                        tMin = Math.Max(tMin, Math.Min(t1, t2));
                        tMax = Math.Min(tMax, Math.Max(t1, t2));
                        miss = tMin > tMax;
                    }
                }
                if (!miss && tMin < nearest)
                {
                    nearest = tMin;
                    hitInfo = new RaycastHit { collider = box, distance = tMin, point = ray.origin + ray.direction * tMin };
                }
            }
            return !float.IsPositiveInfinity(nearest);
        }

        private static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        private static bool Overlap(Bounds a, Bounds b)
        {
            for (int axis = 0; axis < 3; axis++)
                if (Get(a.max, axis) <= Get(b.min, axis) || Get(b.max, axis) <= Get(a.min, axis))
                    return false;
            return true;
        }

        /// <summary>
        /// Pairs of overlapping boxes where one is a trigger: OnTriggerEnter on both objects'
        /// scripts when they start to overlap, OnTriggerExit when they stop.
        /// </summary>
        internal static void UpdateTriggers()
        {
            BoxCollider[] boxes = ActiveColliders();
            var contacts = new List<KeyValuePair<BoxCollider, BoxCollider>>();
            // No Rigidbody is needed: any two overlapping boxes on different objects, one of them
            // a trigger, make a contact, while Unity sends trigger messages only when at least one
            // of the pair has a Rigidbody.
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i].WorldBounds, boxes[j].WorldBounds))
                        contacts.Add(new KeyValuePair<BoxCollider, BoxCollider>(boxes[i], boxes[j]));

            var previous = sContacts;
            sContacts = contacts;
            foreach (var ended in previous.Except(contacts))
                if (ended.Key != null && ended.Value != null)
                    Notify(ended, "OnTriggerExit");
            foreach (var started in contacts.Except(previous))
                Notify(started, "OnTriggerEnter");
        }

        private static void Notify(KeyValuePair<BoxCollider, BoxCollider> pair, string message)
        {
            foreach (MonoBehaviour behaviour in pair.Key.GetComponents<MonoBehaviour>().Where(b => b.mAwoken))
                behaviour.SendMessage(message, pair.Value);
            foreach (MonoBehaviour behaviour in pair.Value.GetComponents<MonoBehaviour>().Where(b => b.mAwoken))
                behaviour.SendMessage(message, pair.Key);
        }
    }
}
