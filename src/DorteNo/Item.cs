using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace DorteNo
{
    /// <summary>
    /// An object that the player takes. Its fixture is a sensor, so the player passes through it.
    /// </summary>
    abstract class Item : GameObject
    {
        protected int score;
        protected bool exists = true;

        public Item()
        {

        }

        public Item(World world, Vector2 position, float width, float height, int score)
            : base(world, position, width, height)
        {
            this.score = score;
            box.IsSensor = true;
        }

        public int Score
        {
            get { return score; }
        }

        /// <summary>
        /// True until Remove is called; Level then takes the item out of the list and the world.
        /// </summary>
        public bool Exists
        {
            get { return exists; }
        }

        public void Remove()
        {
            exists = false;
        }
    }
}
