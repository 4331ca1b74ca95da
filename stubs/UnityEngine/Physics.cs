/*
 * Stand-in for Unity's physics, plain: Rigidbody velocities and forces integrated once a frame,
 * sphere Colliders, and OnTriggerEnter / OnTriggerStay sent to both objects while two enabled
 * colliders overlap, one of them a trigger and one with a Rigidbody. There is no contact response.
 * Written from what the game's scripts call; not Unity's code.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        // A force acts over one physics step of this length, as in the engine.
        const float FixedStep = 0.02f;

        public Vector3 velocity = Vector3.zero;
        public Vector3 angularVelocity = Vector3.zero;
        public bool isKinematic;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public float maxAngularVelocity = 7f;
        Vector3 force, torque;

        public Quaternion rotation { get { return transform.rotation; } }

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) { force += f; }

        public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) { torque += transform.rotation * t; }

        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        /// <summary>
        /// No gravity is added here, while a Unity Rigidbody falls under gravity by default; torque
        /// is divided by mass, where Unity uses the body's inertia tensor.
        /// </summary>
        internal void Integrate(float dt)
        {
            if (isKinematic) { force = torque = Vector3.zero; return; }
            velocity += force * (FixedStep / mass);
            angularVelocity += torque * (FixedStep / mass);
            force = torque = Vector3.zero;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
            velocity *= Mathf.Clamp01(1f - drag * dt);
            angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
            transform.position += velocity * dt;
            float speed = angularVelocity.magnitude;
            if (speed > 0f) transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        /// <summary>Radius of the collider's sphere, in world units.</summary>
        public float radius = 0.5f;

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
    }

    internal static class Physics
    {
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Clear() { touching.Clear(); }

        internal static void Step(float dt)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Engine.Objects())
            {
                if (!go.activeInHierarchy) continue;
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb != null) rb.Integrate(dt);
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c.enabled) colliders.Add(c);
            }

            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (!(a.isTrigger || b.isTrigger) || (ra == null && rb == null) || ra == rb) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                    Notify(a, ra, message, b);
                    Notify(b, rb, message, a);
                }
            // A pair that stops overlapping simply drops out of the set; Unity sends OnTriggerExit
            // then, which this stub never sends.
            touching = now;
        }

        // Trigger messages reach every script of the collider's object and of its Rigidbody's object.
        static void Notify(Collider self, Rigidbody body, string message, Collider other)
        {
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (GameObject go in targets)
                foreach (Component c in go.GetComponents<Component>())
                    if (c is MonoBehaviour && go.activeInHierarchy) Engine.Call((MonoBehaviour)c, message, true, other);
        }
    }
}
