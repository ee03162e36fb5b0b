// Stand-in for the Farseer Physics library: only what the game uses.
namespace FarseerPhysics.Dynamics
{
    /// <summary>A fixture as reported by the broadphase.</summary>
    public struct FixtureProxy
    {
        /// <summary>The fixture this proxy stands for.</summary>
        public Fixture Fixture;
    }
}
