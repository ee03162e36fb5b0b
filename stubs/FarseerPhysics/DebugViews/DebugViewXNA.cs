// Stand-in for the Farseer Physics library: only what the game uses.
using System;
using System.Collections.Generic;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace FarseerPhysics.DebugViews
{
    /// <summary>Draws the outlines of all fixtures in a world, in metres.</summary>
    public class DebugViewXNA
    {
        private const int CircleSegments = 16;

        private readonly World world;
        private readonly List<VertexPositionColor> lines = new List<VertexPositionColor>();
        private GraphicsDevice device;
        private BasicEffect effect;

        /// <summary>Creates a debug view for the world.</summary>
        public DebugViewXNA(World world)
        {
            this.world = world;
        }

        /// <summary>Creates the effect used for drawing.</summary>
        public void LoadContent(GraphicsDevice device, ContentManager content)
        {
            this.device = device;
            this.effect = new BasicEffect(device) { VertexColorEnabled = true };
        }

        /// <summary>Does nothing; present for callers.</summary>
        public void Update(GameTime gameTime)
        {
        }

        /// <summary>Draws every fixture outline with the given projection and view.</summary>
        public void RenderDebugData(ref Matrix projection, ref Matrix view)
        {
            this.lines.Clear();
            foreach (Body body in this.world.Bodies)
            {
                foreach (Fixture fixture in body.Fixtures)
                {
                    Color color = fixture.IsSensor ? Color.Yellow : Color.LimeGreen;
                    // The outline is placed at the body position with no rotation and is either a
                    // box or a 16-sided circle. Farseer's own debug view transforms each shape by
                    // its body's position and angle, and fills it in a colour set by the body's
                    // type and state. This stub uses only yellow for sensors and green for
                    // everything else.
                    Vector2[] outline = Outline(body.Position, fixture);
                    for (int i = 0; i < outline.Length; i++)
                    {
                        this.lines.Add(new VertexPositionColor(new Vector3(outline[i], 0f), color));
                        this.lines.Add(new VertexPositionColor(new Vector3(outline[(i + 1) % outline.Length], 0f), color));
                    }
                }
            }

            if (this.lines.Count == 0)
            {
                return;
            }

            this.effect.Projection = projection;
            this.effect.View = view;
            this.effect.World = Matrix.Identity;
            VertexPositionColor[] vertices = this.lines.ToArray();
            foreach (EffectPass pass in this.effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                this.device.DrawUserPrimitives(PrimitiveType.LineList, vertices, 0, vertices.Length / 2);
            }
        }

        /// <summary>The outline points of a fixture centred at c.</summary>
        private static Vector2[] Outline(Vector2 c, Fixture fixture)
        {
            Vector2 h = fixture.HalfExtents;
            if (!fixture.IsCircle)
            {
                return new[] { c - h, c + new Vector2(h.X, -h.Y), c + h, c + new Vector2(-h.X, h.Y) };
            }

            Vector2[] points = new Vector2[CircleSegments];
            for (int i = 0; i < CircleSegments; i++)
            {
                float angle = MathHelper.TwoPi * i / CircleSegments;
                points[i] = c + h.X * new Vector2(MathF.Cos(angle), MathF.Sin(angle));
            }

            return points;
        }
    }
}
