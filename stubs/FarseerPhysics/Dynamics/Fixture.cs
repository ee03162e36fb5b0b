// Stand-in for the Farseer Physics library: only what the game uses.
using System;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    /// <summary>An axis-aligned rectangle or a circle, centred on its body.</summary>
    public class Fixture
    {
        internal readonly Vector2 HalfExtents;
        internal readonly bool IsCircle;
        internal readonly float Density;

        internal Fixture(Body body, Vector2 halfExtents, bool isCircle, float density, object userData)
        {
            this.Body = body;
            this.HalfExtents = halfExtents;
            this.IsCircle = isCircle;
            this.Density = density;
            this.UserData = userData;
            body.Fixtures.Add(this);
        }

        /// <summary>The body this fixture belongs to.</summary>
        public Body Body { get; }

        /// <summary>Game data attached to the fixture.</summary>
        public object UserData { get; set; }

        /// <summary>Whether the fixture only reports contacts and never collides.</summary>
        public bool IsSensor { get; set; }

        /// <summary>The area of the shape in square metres.</summary>
        internal float Area
        {
            get
            {
                return this.IsCircle
                    ? MathF.PI * this.HalfExtents.X * this.HalfExtents.X
                    : 4f * this.HalfExtents.X * this.HalfExtents.Y;
            }
        }
    }
}
