/*
 * Abstract base for game characters built on GameObject. It adds a facing direction that
 * subclasses set and that decides whether the sprite is mirrored when drawn.
 */
using SytaVio.Animation;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Factories;

namespace DorteNo
{
    abstract class Character : GameObject
    {       

        public enum Direction
        {
            Left,
            Right
        }
        /// <summary>
        /// Defaults to Left, the enum's first value, so a character whose direction is never set is
        /// drawn flipped.
        /// </summary>
        protected Direction direction;
        public Character()
        {

        }

        public Character(World world, Vector2 position, float width, float height) : base(world, position, width, height)
        {

        }

        /// <summary>
        /// The sprites face right, so a character facing left is drawn mirrored.
        /// </summary>
        protected override SpriteEffects Effects
        {
            get { return direction == Direction.Left ? SpriteEffects.FlipHorizontally : SpriteEffects.None; }
        }
    }
}
