using System.Collections.Generic;
using SytaVio.Camera;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DorteNo
{
    /// <summary>
    /// A parallax strip of tiled backgrounds, drawn in screen pixels. It scrolls by the camera's
    /// position times its speed; the PointWrap sampler repeats the textures.
    /// </summary>
    class Layer
    {
        /// <summary>
        /// One background of the layer, repeated across and down.
        /// </summary>
        private class Background
        {
            public string Name;
            public Texture2D Texture;
            public int RepeatX;
            public int RepeatY;
            public float OffsetX;
        }

        private Vector2 speed;
        private Vector2 position;
        private float layerDepth;
        private Vector2 scroll;
        private List<Background> backgrounds = new List<Background>();

        public Layer(Vector2 speed, Vector2 position, float layerDepth)
        {
            this.speed = speed;
            this.position = position;
            this.layerDepth = layerDepth;
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The tiled strip's width in pixels.
        /// </summary>
        public float Width
        {
            get
            {
                float width = 0;

                foreach (Background background in backgrounds)
                {
                    width = MathHelper.Max(width, background.OffsetX + background.Texture.Width * background.RepeatX);
                }

                return width;
            }
        }

        public void AddBackground(string name, int levelNumber, int repeatX, int repeatY, float offsetX)
        {
            backgrounds.Add(new Background { Name = Config.BackgroundsSpritesPath + name + levelNumber, RepeatX = repeatX, RepeatY = repeatY, OffsetX = offsetX });
        }

        public void LoadContent(ContentManager content)
        {
            foreach (Background background in backgrounds)
            {
                background.Texture = content.Load<Texture2D>(background.Name);
            }
        }

        /// <summary>
        /// Level hands it the camera's X negated, so the strip scrolls left as the camera moves right.
        /// </summary>
        public void Update(Vector2 cameraPosition)
        {
            scroll = cameraPosition * speed;
        }

        /// <summary>
        /// Draws the strip across the whole screen at the layer's height; the scroll moves the
        /// wrapped source, so moving Position ahead leaves no gap.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Camera2D camera)
        {
            foreach (Background background in backgrounds)
            {
                Rectangle source = new Rectangle((int)(background.OffsetX - scroll.X),
                                                 0,
                                                 (int)camera.ScreenWidth,
                                                 background.Texture.Height * background.RepeatY);

                spriteBatch.Draw(background.Texture, new Vector2(0, position.Y), source, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, layerDepth);
            }
        }
    }
}
