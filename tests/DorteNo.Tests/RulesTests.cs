/*
 * Checks the engine rules the game depends on, without running a game: Camera2D limits, zoom
 * clamping and visibility, the 64 pixels-per-metre conversion, constructor checks, and when
 * Animation2D ends. Seconds builds a GameTime whose elapsed time is the given span, and that is
 * what the Update calls receive.
 */
using System;
using SytaVio.Animation;
using SytaVio.Camera;
using Microsoft.Xna.Framework;
using Xunit;

namespace DorteNo.Tests
{
    /// <summary>
    /// The engine's rules that the game rests on.
    /// </summary>
    public class RulesTests
    {
        private static GameTime Seconds(double seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void Camera2DKeepsItsLimitsAndZoomRange()
        {
            // The camera may move over x 0 to 100 and y -10 to 10, on a 1280 by 720 screen, with
            // zoom from 0.5 to 2.
            Camera2D camera = new Camera2D(Vector2.Zero, 0f, 100f, -10f, 10f, 1280, 720, 0.5f, 2f);

            camera.Translate(-5f, 50f);
            Assert.Equal(new Vector2(-5f, 50f), camera.Position);
            camera.Update(Seconds(0));
            // Translate stores the position as given; the limits apply only on Update, so (-5, 50)
            // becomes (0, 10).
            Assert.Equal(new Vector2(0f, 10f), camera.Position);

            camera.ZoomInOut(5f);
            Assert.Equal(2f, camera.Zoom);
            camera.ZoomInOut(-5f);
            Assert.Equal(0.5f, camera.Zoom);
            // ZoomInOut clamps at once, but a zoom set directly is clamped only on the next
            // Update.
            camera.Zoom = 3f;
            camera.Update(Seconds(0));
            Assert.Equal(2f, camera.Zoom);
            // The view's point at (0, -10) is the one at the screen's centre, whatever the zoom.
            Assert.Equal(camera.ScreenCenter, Vector2.Transform(new Vector2(0f, -10f), camera.View));
        }

        [Fact]
        public void Camera2DSeesOnlyObjectsInsideItsEdges()
        {
            Camera2D camera = new Camera2D(Vector2.Zero, -100f, 100f, -100f, 100f, 100, 50, 0.5f, 2f);

            Assert.True(camera.IsObjectVisible(new Vector2(54f, 0f), 10f, 10f));
            // The screen spans 50 units to each side and 25 up and down, and objects are 10 wide.
            // A box at x 54 reaches in to 49 and is seen. At x 55 it only touches the edge at 50
            // and is not seen, and at y -30 it only touches -25, so touching an edge does not
            // count as visible.
            Assert.False(camera.IsObjectVisible(new Vector2(55f, 0f), 10f, 10f));
            Assert.False(camera.IsObjectVisible(new Vector2(0f, -30f), 10f, 10f));
        }

        [Fact]
        public void CameraConvertsBetweenMetresAndPixels()
        {
            // The scale is 64 pixels per metre: 2 m gives 128 px, 100 px gives 1.5625 m, and 10 m
            // gives 640 px.
            Assert.Equal(new Vector2(128f, 192f), Camera.WorldToCamera(new Vector2(2f, 3f)));
            Assert.Equal(1.5625f, Camera.CameraToWorld(100));
            Assert.Equal(640f, Camera.WorldToCamera(10));
        }

        [Fact]
        public void CameraRejectsBadLimitsAndScreens()
        {
            // A minimum x above the maximum x throws CameraException. A negative screen width
            // throws ArgumentException.
            Assert.Throws<CameraException>(() => new Camera2D(Vector2.Zero, 10f, 0f, 0f, 0f, 1280, 720, 0f, 2f));
            Assert.Throws<ArgumentException>(() => new Camera2D(Vector2.Zero, 0f, 10f, 0f, 0f, -1, 720, 0f, 2f));
        }

        [Fact]
        public void Animation2DWrapsWhenLoopingAndEndsOtherwise()
        {
            Animation2D looping = new Animation2D("loop", true, 4, 8);
            Animation2D single = new Animation2D("single", false, 4, 8);
            looping.Play();
            single.Play();

            // The one-shot animation has not ended at 0.45 s but has ended by 0.55 s. The looping
            // one has still not ended after 2 s.
            single.Update(Seconds(0.45));
            Assert.False(single.IsEnded);
            single.Update(Seconds(0.1));
            looping.Update(Seconds(2));
            Assert.True(single.IsEnded);
            Assert.False(looping.IsEnded);

            // Calling Play again restarts an animation that has ended.
            single.Play();
            Assert.False(single.IsEnded);

            // A zero in either count argument throws AnimationException.
            Assert.Throws<AnimationException>(() => new Animation2D("none", true, 0, 8));
            Assert.Throws<AnimationException>(() => new Animation2D("still", true, 1, 0));
        }
    }
}
