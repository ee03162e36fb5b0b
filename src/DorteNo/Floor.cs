/*
 * Makes a floor slab for the map: a rectangle 1100 pixels wide and 1 metre high, drawn with one
 * non-looping image. The repeat position is passed on to MapObject, which moves objects ahead once
 * the camera has left them behind.
 */
using SytaVio.Animation;
using SytaVio.Camera;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;

namespace DorteNo
{
    class Floor : MapObject
    {
        #region enumerations

        private enum AnimationId
        {
            Idle
        }

        #endregion

        #region constants

        /// <summary>
        /// Physics box height in meters. The width is 1100 pixels, so the floors of one run join up.
        /// </summary>
        private const float BoxHeight = 1.0f;

        #endregion

        /// <summary>
        /// CameraToWorld(1100) is 1100 / 64 = 17.1875 metres, because the camera scale is 64 pixels
        /// per metre.
        /// </summary>
        public Floor(World world, Vector2 position, float repeatPosition)
            : base(world, position, Camera.CameraToWorld(1100), BoxHeight, repeatPosition)
        {
            animations.Add((int)AnimationId.Idle, new Animation2D(@"MapObjects/floor", false, 1, 1));
            currentAnimation = animations[(int)AnimationId.Idle];
        }

        public override void CreateBody(World world)
        {
            // No body type is set, so the body keeps Farseer's default static type. It never
            // moves, and density 1 gives it no mass.
            box = FixtureFactory.CreateRectangle(world, width, height, 1, initialPosition, this);
        }
    }
}
