// Stand-in for the Farseer Physics library: only what the game uses.
using System;
using System.Collections.Generic;
using System.Linq;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;

namespace FarseerPhysics.Dynamics
{
    /// <summary>Holds the bodies and steps a simple, non-rotating simulation.</summary>
    public class World
    {
        /// <summary>Overlaps below this (metres) are treated as touching, not penetrating.</summary>
        private const float Slop = 0.0001f;

        /// <summary>Gap (metres) under which two fixtures are still reported as touching.</summary>
        private const float TouchTolerance = 0.01f;

        internal readonly List<Body> Bodies = new List<Body>();

        private readonly Vector2 gravity;

        /// <summary>Creates an empty world with the given gravity.</summary>
        public World(Vector2 gravity)
        {
            this.gravity = gravity;
            this.ContactManager = new ContactManager();
        }

        /// <summary>Reports touching fixture pairs.</summary>
        public ContactManager ContactManager { get; }

        /// <summary>Removes a body from the world.</summary>
        public void RemoveBody(Body body)
        {
            this.Bodies.Remove(body);
        }

        /// <summary>Moves the bodies, resolves collisions and reports touching pairs.</summary>
        public void Step(float seconds)
        {
            Body[] bodies = this.Bodies.ToArray();
            foreach (Body body in bodies)
            {
                if (body.BodyType == BodyType.Dynamic)
                {
                    body.LinearVelocity += this.gravity * seconds;
                }

                if (body.BodyType != BodyType.Static)
                {
                    body.Position += body.LinearVelocity * seconds;
                }
            }

            foreach (Body body in bodies)
            {
                if (body.BodyType == BodyType.Dynamic)
                {
                    Resolve(body, bodies);
                }
            }

            this.ReportPairs(bodies);
        }

        /// <summary>Overlap of the two fixtures' bounding boxes on each axis (negative: gap).</summary>
        private static Vector2 Overlap(Fixture a, Fixture b)
        {
            Vector2 d = a.Body.Position - b.Body.Position;
            return new Vector2(
                a.HalfExtents.X + b.HalfExtents.X - Math.Abs(d.X),
                a.HalfExtents.Y + b.HalfExtents.Y - Math.Abs(d.Y));
        }

        /// <summary>Whether the fixtures' bounding boxes overlap by more than the slop on both axes.</summary>
        private static bool Penetrates(Fixture a, Fixture b)
        {
            Vector2 overlap = Overlap(a, b);
            return overlap.X > Slop && overlap.Y > Slop;
        }

        /// <summary>Pushes a dynamic body out of static and kinematic fixtures, deepest first.</summary>
        private static void Resolve(Body body, Body[] bodies)
        {
            foreach (Fixture fixture in body.Fixtures.Where(f => !f.IsSensor))
            {
                Fixture[] hits = bodies
                    .Where(b => b.BodyType != BodyType.Dynamic)
                    .SelectMany(b => b.Fixtures)
                    .Where(f => !f.IsSensor && Penetrates(fixture, f))
                    .OrderByDescending(f => Overlap(fixture, f).X * Overlap(fixture, f).Y)
                    .ToArray();
                foreach (Fixture hit in hits.Where(h => Penetrates(fixture, h)))
                {
                    Vector2 overlap = Overlap(fixture, hit);
                    Vector2 away = body.Position - hit.Body.Position;
                    Vector2 velocity = body.LinearVelocity;
                    if (overlap.X < overlap.Y)
                    {
                        body.Position += new Vector2(away.X < 0f ? -overlap.X : overlap.X, 0f);
                        body.LinearVelocity = new Vector2(0f, velocity.Y);
                    }
                    else
                    {
                        body.Position += new Vector2(0f, away.Y < 0f ? -overlap.Y : overlap.Y);
                        body.LinearVelocity = new Vector2(velocity.X, 0f);
                    }
                }
            }
        }

        /// <summary>Calls the broadphase handler for each touching pair not made of two static bodies.</summary>
        private void ReportPairs(Body[] bodies)
        {
            BroadphaseDelegate handler = this.ContactManager.OnBroadphaseCollision;
            if (handler == null)
            {
                return;
            }

            for (int i = 0; i < bodies.Length; i++)
            {
                for (int j = i + 1; j < bodies.Length; j++)
                {
                    if (bodies[i].BodyType == BodyType.Static && bodies[j].BodyType == BodyType.Static)
                    {
                        continue;
                    }

                    foreach (Fixture a in bodies[i].Fixtures)
                    {
                        foreach (Fixture b in bodies[j].Fixtures)
                        {
                            Vector2 overlap = Overlap(a, b);
                            if (overlap.X >= -TouchTolerance && overlap.Y >= -TouchTolerance)
                            {
                                FixtureProxy proxyA = new FixtureProxy { Fixture = a };
                                FixtureProxy proxyB = new FixtureProxy { Fixture = b };
                                handler(ref proxyA, ref proxyB);
                            }
                        }
                    }
                }
            }
        }
    }
}
