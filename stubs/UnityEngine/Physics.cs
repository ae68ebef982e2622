// Stand-in for Unity's physics, plainly: a Rigidbody moves its object by its velocity (gravity adds to it
// while useGravity), and each fixed step active BoxColliders whose boxes (position, lossyScale × size)
// start or stop overlapping send OnTriggerEnter / OnTriggerExit to the scripts of both objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        // A force for one fixed step, on a body of mass 1.
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<KeyValuePair<BoxCollider, BoxCollider>> touching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

        internal static void Step(float dt)
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject go in Host.objects.ToList())
            {
                if (!go.activeInHierarchy) continue;
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null)
                {
                    if (body.useGravity) body.velocity += gravity * dt;
                    go.transform.position += body.velocity * dt;
                }
                boxes.AddRange(go.components.OfType<BoxCollider>().Where(b => b.enabled));
            }
            HashSet<KeyValuePair<BoxCollider, BoxCollider>> now = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // Any two enabled boxes on different objects count here, with no trigger flag
                    // or Rigidbody needed, unlike Unity.
                    if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j])) now.Add(new KeyValuePair<BoxCollider, BoxCollider>(boxes[i], boxes[j]));
                }
            }
            foreach (KeyValuePair<BoxCollider, BoxCollider> pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
            foreach (KeyValuePair<BoxCollider, BoxCollider> pair in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (pair.Key && pair.Value && pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy) Tell(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static void Tell(KeyValuePair<BoxCollider, BoxCollider> pair, string message)
        {
            foreach (MonoBehaviour b in pair.Key.gameObject.components.OfType<MonoBehaviour>().ToList()) Host.Send(b, message, pair.Value);
            foreach (MonoBehaviour b in pair.Value.gameObject.components.OfType<MonoBehaviour>().ToList()) Host.Send(b, message, pair.Key);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 ca = a.transform.TransformPoint(a.center), cb = b.transform.TransformPoint(b.center);
            Vector3 ha = Half(a), hb = Half(b);
            // The boxes stay aligned to the world axes and ignore rotation, unlike Unity's
            // BoxCollider, which turns with its object.
            return System.Math.Abs(ca.x - cb.x) < ha.x + hb.x && System.Math.Abs(ca.y - cb.y) < ha.y + hb.y && System.Math.Abs(ca.z - cb.z) < ha.z + hb.z;
        }

        static Vector3 Half(BoxCollider box)
        {
            Vector3 s = Vector3.Scale(box.transform.lossyScale, box.size) * 0.5f;
            return new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z));
        }
    }
}
