// Stand-in for the Farseer Physics library: only what the game uses.
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Factories
{
    /// <summary>Creates static bodies with one fixture.</summary>
    public static class FixtureFactory
    {
        /// <summary>Creates a static body with a rectangle fixture centred at position.</summary>
        public static Fixture CreateRectangle(World world, float width, float height, float density, Vector2 position, object userData)
        {
            return Create(world, new Vector2(width / 2f, height / 2f), false, density, position, userData);
        }

        /// <summary>Creates a static body with a circle fixture centred at position.</summary>
        public static Fixture CreateCircle(World world, float radius, float density, Vector2 position, object userData)
        {
            return Create(world, new Vector2(radius, radius), true, density, position, userData);
        }

        private static Fixture Create(World world, Vector2 halfExtents, bool isCircle, float density, Vector2 position, object userData)
        {
            Body body = new Body { Position = position };
            Fixture fixture = new Fixture(body, halfExtents, isCircle, density, userData);
            body.ResetMassData();
            world.Bodies.Add(body);
            return fixture;
        }
    }
}
