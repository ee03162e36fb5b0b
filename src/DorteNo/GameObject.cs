using System.Collections.Generic;
using SytaVio.Animation;
using SytaVio.Camera;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DorteNo
{
    /// <summary>
    /// Base of every object of the level: a physics fixture and its animations. Position, width
    /// and height are in metres.
    /// </summary>
    abstract class GameObject
    {
        protected Fixture box;
        protected float width;
        protected float height;
        protected Vector2 initialPosition;
        protected Dictionary<int, Animation2D> animations = new Dictionary<int, Animation2D>();
        protected Animation2D currentAnimation;

        public GameObject()
        {

        }

        public GameObject(World world, Vector2 position, float width, float height)
        {
            this.initialPosition = position;
            this.width = width;
            this.height = height;
            CreateBody(world);
        }

        public Vector2 Position
        {
            get { return box.Body.Position; }
            set { box.Body.Position = value; }
        }

        public float Width
        {
            get { return width; }
        }

        public float Height
        {
            get { return height; }
        }

        public Fixture Box
        {
            get { return box; }
        }

        public Animation2D CurrentAnimation
        {
            get { return currentAnimation; }
        }

        /// <summary>
        /// The mirroring used to draw the current animation.
        /// </summary>
        protected virtual SpriteEffects Effects
        {
            get { return SpriteEffects.None; }
        }

        public abstract void CreateBody(World world);

        public virtual void LoadContent(ContentManager content)
        {
            foreach (Animation2D animation in animations.Values)
            {
                animation.LoadContent(content);
            }
        }

        public virtual void Update(GameTime gameTime)
        {
            currentAnimation.Update(gameTime);
        }

        /// <summary>
        /// Draws the current animation in pixels; the sprite batch already holds the camera's view.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            currentAnimation.Draw(spriteBatch, Camera.WorldToCamera(Position), Camera.WorldToCamera(new Vector2(width, height)), Effects);
        }
    }
}
