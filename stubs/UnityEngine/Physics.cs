// Stand-in for the Unity engine (UnityEngine): rigid bodies, colliders and the hinge joint. Plain: nothing is simulated; queued forces and torques change the velocities at the next physics step.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        private List<Vector2> forces = new List<Vector2>();

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;

        public void AddForce(Vector2 force) => forces.Add(force);

        internal void Step()
        {
            foreach (Vector2 f in forces)
            {
                velocity += f * Host.FixedStep;
            }
            forces.Clear();
        }

        internal override void AfterClone() => forces = new List<Vector2>(forces);
    }

    public sealed class Rigidbody : Component
    {
        private List<Vector3> torques = new List<Vector3>();

        public Vector3 angularVelocity { get; set; }

        // Unit inertia.
        public void AddTorque(Vector3 torque) => torques.Add(torque);

        internal void Step()
        {
            foreach (Vector3 t in torques)
            {
                angularVelocity += t * Host.FixedStep;
            }
            torques.Clear();
        }

        internal override void AfterClone() => torques = new List<Vector3>(torques);
    }

    public class Collider2D : Component
    {
    }

    public class Collider : Component
    {
    }

    public sealed class HingeJoint : Component
    {
        public Vector3 connectedAnchor { get; set; }
    }
}
