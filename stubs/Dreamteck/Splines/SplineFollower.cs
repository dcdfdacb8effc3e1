// Small working replacement for the spline asset's follower, not the asset itself: the spline is
// only a distance along it, which the follower moves while autoFollow is on.
using UnityEngine;

namespace Dreamteck.Splines
{
    public class Spline
    {
        public enum Direction { Forward = 1, Backward = -1 }
    }

    public class SplineUser : MonoBehaviour
    {
        protected virtual void LateRun() { }

        protected virtual void Build() { }

        protected virtual void PostBuild() { }
    }

    public class MotionModule
    {
        public Vector3 rotationOffset;
    }

    public class SplineFollower : SplineUser
    {
        public bool autoFollow = true;
        public Spline.Direction direction = Spline.Direction.Forward;
        public float followSpeed = 1f;
        public MotionModule motion = new MotionModule();
        public float distance { get; private set; }

        public void SetDistance(float distance) => this.distance = distance;

        // Moves followSpeed per second along the spline in its direction.
        void Update()
        {
            if (autoFollow)
                distance += followSpeed * (int)direction * Time.deltaTime;
        }
    }
}
