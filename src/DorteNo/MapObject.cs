using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace DorteNo
{
    /// <summary>
    /// An object of the map that jumps ahead to its RepeatPosition (in metres) once it is behind
    /// the camera.
    /// </summary>
    abstract class MapObject : GameObject
    {
        protected float repeatPosition;

        public MapObject(World world, Vector2 position, float width, float height, float repeatPosition)
            : base(world, position, width, height)
        {
            this.repeatPosition = position.X + repeatPosition;
        }

        public float RepeatPosition
        {
            get { return repeatPosition; }
            set { repeatPosition = value; }
        }
    }
}
