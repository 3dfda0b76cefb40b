// Stand-in for the Unity engine (UnityEngine): rigid bodies, colliders and the hinge joint. Plain: nothing is simulated; queued forces and torques change the velocities at the next physics step.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        private Vector2 force;

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;

        public void AddForce(Vector2 force) => this.force += force;

        internal void Step()
        {
            velocity += force * Host.FixedStep;
            force = Vector2.zero;
        }
    }

    public sealed class Rigidbody : Component
    {
        private Vector3 torque;

        public Vector3 angularVelocity { get; set; }

        // Unit inertia.
        public void AddTorque(Vector3 torque) => this.torque += torque;

        internal void Step()
        {
            angularVelocity += torque * Host.FixedStep;
            torque = Vector3.zero;
        }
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
