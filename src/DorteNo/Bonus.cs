/*
 * Makes a small square pickup worth 10 points that shows one looping image, started as soon as it
 * is built. Its rectangle fixture sits on a kinematic body, so gravity and collisions do not move
 * it.
 */
using SytaVio.Animation;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;

namespace DorteNo
{
    class Bonus : Item
    {
        private const float BoxWidth = 0.4f;
        private const float BoxHeight = 0.4f;
        private const int PickScore = 10;

        public Bonus(World world, Vector2 position)
            : base(world, position, BoxWidth, BoxHeight, PickScore)
        {
            animations.Add((int)AnimationId.Move, new Animation2D("Items/bonus", true, 1, 1));
            currentAnimation = animations[(int)AnimationId.Move];
            currentAnimation.Play();
        }

        public override void CreateBody(World world)
        {
            // Density 0.5 does not matter on a kinematic body. The fixture's user data is this
            // Bonus, so a fixture found in a contact leads back to the item.
            box = FixtureFactory.CreateRectangle(world, width, height, 0.5f, initialPosition, this);
            box.Body.BodyType = BodyType.Kinematic;
        }

        enum AnimationId
        {
            Move = 0
        }
    }
}
