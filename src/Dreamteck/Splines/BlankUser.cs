/*
 * SplineUser subclass whose LateRun, Build and PostBuild overrides only call the base versions, so
 * it behaves as its base class does.
 */
using Dreamteck.Splines;

namespace Dreamteck.Splines
{
    public class BlankUser : SplineUser
    {

        // Use this for initialization
        void Start()
        {

        }

        protected override void LateRun()
        {
            base.LateRun();
        }

        protected override void Build()
        {
            base.Build();
        }

        protected override void PostBuild()
        {
            base.PostBuild();
        }
    }
}
