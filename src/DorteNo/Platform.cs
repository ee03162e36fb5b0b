/*
 * A fixed-size map object drawn with a single idle animation. The constructor passes the 2 by 0.5
 * box size and repeatPosition to MapObject, and CreateBody turns that size into a physics
 * rectangle.
 */
using SytaVio.Animation;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;

namespace DorteNo
{
    class Platform : MapObject
    {
        #region enumerations

        private enum AnimationId
        {
            Idle
        }

        #endregion

        #region constants

        private const float BoxWidth = 2.0f;
        private const float BoxHeight = 0.5f;

        #endregion

        public Platform(World world, Microsoft.Xna.Framework.Vector2 position, float repeatPosition)
            : base(world, position, BoxWidth, BoxHeight, repeatPosition)
        {
            animations.Add((int)AnimationId.Idle, new Animation2D(@"MapObjects/platform", false, 1, 1));
            currentAnimation = animations[(int)AnimationId.Idle];
        }

        public override void CreateBody(World world)
        {
            // Density is 1, and the last argument attaches this platform as the fixture's user
            // data.
            box = FixtureFactory.CreateRectangle( world, width, height, 1, initialPosition, this );
        }
    }
}
