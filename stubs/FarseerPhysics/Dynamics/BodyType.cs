// Stand-in for the Farseer Physics library: only what the game uses.
namespace FarseerPhysics.Dynamics
{
    /// <summary>How a body takes part in the simulation.</summary>
    public enum BodyType
    {
        /// <summary>Never moves.</summary>
        Static,

        /// <summary>Moves by its velocity only, ignores gravity and collisions.</summary>
        Kinematic,

        /// <summary>Falls under gravity and is pushed out of static and kinematic bodies.</summary>
        Dynamic,
    }
}
