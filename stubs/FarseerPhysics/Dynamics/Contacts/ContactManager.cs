// Stand-in for the Farseer Physics library: only what the game uses.
namespace FarseerPhysics.Dynamics.Contacts
{
    /// <summary>Called for a pair of fixtures whose bounding boxes overlap or touch.</summary>
    public delegate void BroadphaseDelegate(ref FixtureProxy proxyA, ref FixtureProxy proxyB);

    /// <summary>Reports broadphase pairs found by <see cref="World.Step"/>.</summary>
    public class ContactManager
    {
        /// <summary>Called once per touching fixture pair in each step.</summary>
        public BroadphaseDelegate OnBroadphaseCollision;
    }
}
