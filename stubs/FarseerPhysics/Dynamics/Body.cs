// Stand-in for the Farseer Physics library: only what the game uses.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    /// <summary>A non-rotating body carrying fixtures.</summary>
    public class Body
    {
        internal readonly List<Fixture> Fixtures = new List<Fixture>();

        /// <summary>The centre of the body in metres.</summary>
        public Vector2 Position { get; set; }

        /// <summary>The velocity in metres per second.</summary>
        public Vector2 LinearVelocity { get; set; }

        /// <summary>How the body is simulated.</summary>
        public BodyType BodyType { get; set; }

        /// <summary>The mass in kilograms, as computed by <see cref="ResetMassData"/>.</summary>
        public float Mass { get; private set; }

        /// <summary>Recomputes the mass from the fixtures' densities and areas.</summary>
        public void ResetMassData()
        {
            float mass = 0f;
            foreach (Fixture fixture in this.Fixtures)
            {
                mass += fixture.Density * fixture.Area;
            }

            this.Mass = mass;
        }

        /// <summary>Stops the body.</summary>
        public void ResetDynamics()
        {
            this.LinearVelocity = Vector2.Zero;
        }

        /// <summary>Changes the velocity of a dynamic body by impulse / mass.</summary>
        public void ApplyLinearImpulse(Vector2 impulse)
        {
            if (this.BodyType == BodyType.Dynamic)
            {
                this.LinearVelocity += impulse / this.Mass;
            }
        }
    }
}
