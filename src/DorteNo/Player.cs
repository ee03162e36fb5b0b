using System;
using SytaVio.Animation;
using SytaVio.Control;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace DorteNo
{
    /// <summary>
    /// The player. Runs and jumps with the keyboard; lives, score and bonuses are kept across
    /// deaths.
    /// </summary>
    class Player : Character
    {
        private enum AnimationId
        {
            Run
        }

        private const float BoxWidth = 0.8f;
        private const float BoxHeight = 1.2f;

        /// <summary>
        /// Metres per second; the camera scrolls 6 m/s at 60 frames a second.
        /// </summary>
        private const float RunSpeed = 9f;

        /// <summary>
        /// Upward speed of a jump in metres per second: about 4 m high under a gravity of 9.8.
        /// </summary>
        private const float JumpSpeed = 9f;

        private int lifes = 3;
        private int score;
        private int bonus;
        private bool wasEaten;
        private bool isDead;

        // Se o player está sobre um objeto do mapa. A colisão do passo anterior o define.
        private bool isOnGround;

        public Player(World world, Vector2 position)
            : base(world, position, BoxWidth, BoxHeight)
        {
            direction = Direction.Right;
            animations.Add((int)AnimationId.Run, new Animation2D("Characters/player", true, 1, 1));
            currentAnimation = animations[(int)AnimationId.Run];
            currentAnimation.Play();
        }

        public int Lifes
        {
            get { return lifes; }
        }

        public int Score
        {
            get { return score; }
        }

        public int Bonus
        {
            get { return bonus; }
        }

        public bool WasEaten
        {
            get { return wasEaten; }
        }

        public bool IsDead
        {
            get { return isDead; }
        }

        public override void CreateBody(World world)
        {
            box = FixtureFactory.CreateRectangle(world, width, height, 1, initialPosition, this);
            box.Body.BodyType = BodyType.Dynamic;
        }

        /// <summary>
        /// Puts the player into a new world at the position, alive again, keeping lives, score and
        /// bonuses.
        /// </summary>
        public void Respawn(World world, Vector2 position)
        {
            this.initialPosition = position;
            CreateBody(world);
            this.isDead = false;
            this.wasEaten = false;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            Vector2 velocity = box.Body.LinearVelocity;

            if (KeyboardControl.IsKeyDown(Keys.Right))
            {
                velocity.X = RunSpeed;
                direction = Direction.Right;
            }
            else if (KeyboardControl.IsKeyDown(Keys.Left))
            {
                velocity.X = -RunSpeed;
                direction = Direction.Left;
            }
            else
            {
                velocity.X = 0;
            }

            box.Body.LinearVelocity = velocity;

            if ((KeyboardControl.IsKeyDown(Keys.Up) || KeyboardControl.IsKeyDown(Keys.Space)) && isOnGround)
            {
                box.Body.ApplyLinearImpulse(-Vector2.UnitY * JumpSpeed * box.Body.Mass);
            }

            isOnGround = false;
        }

        /// <summary>
        /// Stops the horizontal motion.
        /// </summary>
        public void StopRun()
        {
            box.Body.LinearVelocity = new Vector2(0, box.Body.LinearVelocity.Y);
        }

        /// <summary>
        /// Stops the upward motion.
        /// </summary>
        public void StopJump()
        {
            box.Body.LinearVelocity = new Vector2(box.Body.LinearVelocity.X, Math.Max(0, box.Body.LinearVelocity.Y));
        }

        public void OnCollision(World world, GameObject other)
        {
            if (other is MapObject)
            {
                // Only a map object whose top is below the player's centre is ground.
                if (other.Position.Y - other.Height / 2 >= Position.Y)
                {
                    isOnGround = true;
                }
            }
            else if (other is Item)
            {
                Item item = (Item)other;

                if (item.Exists)
                {
                    score += item.Score;

                    if (item is Bonus)
                    {
                        bonus++;
                    }
                    else if (item is Life)
                    {
                        lifes++;
                    }

                    item.Remove();
                }
            }
            else if (other is Walrus)
            {
                wasEaten = true;
            }
        }

        /// <summary>
        /// Takes one life, once for each death.
        /// </summary>
        public void Die()
        {
            if (!isDead)
            {
                lifes--;
                isDead = true;
            }
        }
    }
}
