using SytaVio.Animation;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;

namespace DorteNo
{
    /// <summary>
    /// The enemy that chases the player from the left edge. Level moves it on every frame.
    /// </summary>
    class Walrus : Character
    {
        public enum State
        {
            Run,
            Eat
        }

        private const float BoxWidth = 2.5f;
        private const float BoxHeight = 2.25f;

        private State currentState;

        public Walrus(World world, Vector2 position)
            : base(world, position, BoxWidth, BoxHeight)
        {
            direction = Direction.Right;
            animations.Add((int)State.Run, new Animation2D("Characters/walrusRun", true, 4, 8));
            animations.Add((int)State.Eat, new Animation2D("Characters/walrusEat", false, 4, 8));
            CurrentState = State.Run;
        }

        /// <summary>
        /// Setting the state switches to its animation and plays it from the start.
        /// </summary>
        public State CurrentState
        {
            get { return currentState; }
            set
            {
                currentState = value;
                currentAnimation = animations[(int)value];
                currentAnimation.Play();
            }
        }

        public override void CreateBody(World world)
        {
            box = FixtureFactory.CreateRectangle(world, width, height, 1, initialPosition, this);
            box.Body.BodyType = BodyType.Kinematic;
            box.IsSensor = true;
        }
    }
}
