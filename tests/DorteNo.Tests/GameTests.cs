/*
 * Runs the real DorteNoGame from start to finish. Each test builds a new game and runs one frame,
 * then calls Level.Update directly in 1/60 s steps while holding chosen keys through the static
 * KeyboardControl. Private level state (the debug camera, items, map objects, layers, walrus and
 * clock) is read or set by reflection. Render clears the back buffer, draws the level and reads
 * pixels back by screen position. The tests must run one at a time because keyboard state is
 * shared and static, so parallel runs are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SytaVio.Camera;
using SytaVio.Control;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorteNo.Tests
{
    /// <summary>
    /// One test for each thing the game does, through the real game class: its level, player and world.
    /// </summary>
    public class GameTests : IDisposable
    {
        private DorteNoGame game;

        public GameTests()
        {
            game = new DorteNoGame();
            game.IsFixedTimeStep = false;
            // The tests read game.level, game.player and game.world only after this first frame
            // has run.
            game.RunOneFrame();
        }

        public void Dispose()
        {
            // Clears the static key state so that keys held in one test do not carry into the
            // next.
            KeyboardControl.Update(new KeyboardState());
            game.Dispose();
        }

        private Level Level
        {
            get { return game.level; }
        }

        private Player Player
        {
            get { return game.player; }
        }

        private Camera2D DebugCamera
        {
            get { return Field<Camera2D>(Level, "debugCamera"); }
        }

        private static T Field<T>(object target, string name)
        {
            // Reflection returns only fields declared on the object's runtime type. A wrong name
            // gives a null FieldInfo and then a NullReferenceException, and a wrong T gives an
            // InvalidCastException.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Runs the level for a number of 1/60 s frames with the given keys held.
        /// </summary>
        private void Step(int frames, params Keys[] keys)
        {
            for (int i = 0; i < frames; i++)
            {
                // Step skips game.Update, so only the level logic runs. Each frame reports 1/60 s
                // of elapsed time while total time stays at zero.
                KeyboardControl.Update(new KeyboardState(keys));
                Level.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 60)));
            }
        }

        private Color[] Render()
        {
            game.GraphicsDevice.Clear(Color.Black);
            Level.Draw(new SpriteBatch(game.GraphicsDevice));
            Color[] pixels = new Color[Config.ScreenWidth * Config.ScreenHeight];
            game.GraphicsDevice.GetBackBufferData(pixels);
            return pixels;
        }

        private static Color Pixel(Color[] pixels, int x, int y)
        {
            // The buffer is row-major, so pixel (x, y) is at index y * ScreenWidth + x.
            return pixels[y * Config.ScreenWidth + x];
        }

        [Fact]
        public void GameStartsAndDrawsTheLevelWithItsHud()
        {
            Step(1);
            Color[] pixels = Render();

            Assert.Equal(new Color(200, 60, 40), Pixel(pixels, 60, 90));
            Assert.Equal(new Color(255, 215, 0), Pixel(pixels, 60, 145));
            Assert.Equal(new Color(34, 139, 34), Pixel(pixels, 640, 710));
            // The player's position in metres is turned into pixels and offset by (640, 360). This
            // treats the world origin as the screen centre.
            Assert.Equal(new Color(255, 140, 0), Pixel(pixels, (int)Camera.WorldToCamera(Player.Position.X) + 640, (int)Camera.WorldToCamera(Player.Position.Y) + 360));
        }

        [Fact]
        public void CameraWaitsForTheStartThenScrollsAndTheClockRuns()
        {
            // Before the level is started, 60 frames move neither the debug camera nor the clock.
            Step(60);
            Assert.Equal(Vector2.Zero, DebugCamera.Position);
            Assert.Equal(TimeSpan.Zero, Level.Time);

            Level.IsStarted = true;
            Step(60, Keys.Right);

            // Sixty frames of 1/60 s make one second on the clock, and in that time the camera
            // scrolls 6 metres.
            Assert.Equal(6f, DebugCamera.Position.X, 3);
            Assert.Equal(1.0, Level.Time.TotalSeconds, 3);
        }

        [Fact]
        public void PlayerLandsOnTheFloorAndJumpsOnlyFromTheGround()
        {
            Step(60);
            float standing = Player.Position.Y;
            // The y axis grows downward, so a player standing with its bottom at 5.125 m has its
            // centre half its height above that. This is also why the jump peak is tracked with
            // Math.Min.
            Assert.Equal(5.125f - Player.Height / 2, standing, 2);
            Assert.Equal(0f, Player.Box.Body.LinearVelocity.Y);

            float highest = standing;
            for (int i = 0; i < 30; i++)
            {
                Step(1, Keys.Up);
                highest = Math.Min(highest, Player.Position.Y);
            }

            // Holding the key in the air gives no second jump: gravity has slowed the rise.
            Assert.InRange(Player.Box.Body.LinearVelocity.Y, -5f, -3f);

            Step(30);
            highest = Math.Min(highest, Player.Position.Y);
            // CameraToWorld(200) is 3.125 m.
            Assert.True(standing - highest > Camera.CameraToWorld(200), "The jump reaches the platforms 200 px above the floor.");
        }

        [Fact]
        public void ItemsAreTakenOnce()
        {
            List<Item> items = Field<List<Item>>(Level, "items");
            Bonus bonus = new Bonus(game.world, Player.Position);
            Life life = new Life(game.world, Player.Position);
            items.Add(bonus);
            items.Add(life);

            // Both items are placed on the player. Twelve frames in total give the level time to
            // take them, and any second pickup would show up in the totals.
            Step(2);
            Step(10);

            Assert.Equal(bonus.Score + life.Score, Player.Score);
            Assert.Equal(1, Player.Bonus);
            // The player starts with 3 lives, as asserted for a new player below, so taking the
            // Life item gives 4.
            Assert.Equal(4, Player.Lifes);
            Assert.Empty(items);
        }

        [Fact]
        public void BonusesComeTwentyAtATimeAndALifeAtSecondFortyFive()
        {
            List<Item> items = Field<List<Item>>(Level, "items");
            FieldInfo time = typeof(Level).GetField("time", BindingFlags.NonPublic | BindingFlags.Instance);
            Level.IsStarted = true;

            // The private clock is set directly. Twenty frames from 3 s are enough to spawn 20
            // bonuses, and twenty frames from 45 s spawn exactly one Life.
            time.SetValue(Level, TimeSpan.FromSeconds(3));
            Step(20, Keys.Right);
            Assert.Equal(20, items.OfType<Bonus>().Count());

            time.SetValue(Level, TimeSpan.FromSeconds(45));
            Step(20, Keys.Right);
            Assert.Single(items.OfType<Life>());
        }

        [Fact]
        public void WalrusEatsThePlayerAtTheLeftEdge()
        {
            Walrus walrus = Field<Walrus>(Level, "walrus");
            Level.IsStarted = true;
            // x = -9.5 m is near the left screen edge, which sits at -10 m (640 px / 64).
            Player.Position = new Vector2(-9.5f, Player.Position.Y);

            Step(3);
            Assert.True(Player.WasEaten);
            Assert.Equal(Walrus.State.Eat, walrus.CurrentState);
            // Being eaten does not kill the player at once. Death and the loss of a life (3 to 2)
            // wait until the walrus's eat animation has ended, which here is within 40 frames.
            Assert.False(Player.IsDead);

            Step(40);
            Assert.True(walrus.CurrentAnimation.IsEnded);
            Assert.True(Player.IsDead);
            Assert.Equal(2, Player.Lifes);
        }

        [Fact]
        public void FallingIsOneDeathAndTheGameRestartsUntilTheLivesRunOut()
        {
            Player player = Player;
            // y = 6 m is below the 5.125 m surface the player stands on, so the player falls and
            // dies within 10 frames.
            player.Position = new Vector2(0, 6f);
            Step(10);
            Assert.True(player.IsDead);
            Assert.Equal(2, player.Lifes);

            Level dead = Level;
            // A full game frame replaces the dead level with a new one. It keeps the same player,
            // alive again and with the lives it had left.
            game.RunOneFrame();
            Assert.NotSame(dead, Level);
            Assert.Same(player, Player);
            Assert.False(player.IsDead);
            Assert.Equal(2, player.Lifes);

            // Each loop pass is one game frame, in which the player falls and dies. Lives go from
            // 2 to 1 to 0, and then a new Player with 3 lives replaces the old one.
            for (int i = 0; i < 2; i++)
            {
                Player.Position = new Vector2(0, 6f);
                game.RunOneFrame();
            }

            Assert.Equal(0, player.Lifes);
            Assert.NotSame(player, Player);
            Assert.Equal(3, Player.Lifes);
        }

        [Fact]
        public void MapObjectsBehindTheCameraMoveAheadByTheRepeatDistance()
        {
            List<MapObject> mapObjects = Field<List<MapObject>>(Level, "mapObjects");
            // 13300 px is 207.8125 m.
            float repeat = Camera.CameraToWorld(13300);
            Level.TranslateCamera(30f, 0);

            Step(1);

            // After the camera moves 30 m, object 0 moves ahead by one repeat distance and its
            // next repeat point doubles. Object 1, at 17.1875 m, stays where it is.
            Assert.Equal(repeat, mapObjects[0].Position.X, 3);
            Assert.Equal(2 * repeat, mapObjects[0].RepeatPosition, 3);
            Assert.Equal(Camera.CameraToWorld(1100), mapObjects[1].Position.X, 3);
        }

        [Fact]
        public void ParallaxLayersScrollAtTheirSpeedsAndMoveAhead()
        {
            List<Layer> layers = Field<List<Layer>>(Level, "tiledLayers");
            Level.TranslateCamera(50f, 0);

            Step(2);

            // 50 m is 3200 px. Layer 0 scrolls by a tenth of the camera move (-320 px) and layer 3
            // by a quarter of that (-80 px). Every layer's position follows the camera to 3200 px.
            float camera = Camera.WorldToCamera(50f);
            Assert.Equal(-camera * 0.1f, Field<Vector2>(layers[0], "scroll").X, 1);
            Assert.Equal(-camera * 0.1f / 4, Field<Vector2>(layers[3], "scroll").X, 1);
            Assert.All(layers, layer => Assert.Equal(camera, layer.Position.X, 1));
        }

        [Fact]
        public void DebugViewTogglesDrawsAndMovesItsCamera()
        {
            Step(1);
            Color[] plain = Render();
            Level.ActivateDeactivateDebugging();
            Color[] debug = Render();

            Level.ActivateDeactivateDebugging();

            // Debug drawing must change more than 1000 pixels. Turning it off again must give back
            // the exact plain frame.
            Assert.True(plain.Zip(debug, (a, b) => a != b).Count(changed => changed) > 1000);
            Assert.Equal(plain, Render());

            Level.TranslateCamera(2f, 0);
            Step(1);
            Assert.Equal(2f, DebugCamera.Position.X, 3);
        }

        [Fact]
        public void PlayerIsHeldInsideTheScreen()
        {
            float half = Player.Width / 2;

            Player.Position = new Vector2(12f, Player.Position.Y);
            Step(1, Keys.Right);
            // The right edge is held at x = 10 m, minus half the player's width, and the sideways
            // speed is set to zero there.
            Assert.Equal(10f - half, Player.Position.X, 3);
            Assert.Equal(0f, Player.Box.Body.LinearVelocity.X);

            Player.Position = new Vector2(0, -7f);
            Player.Box.Body.LinearVelocity = new Vector2(0, -5f);
            Step(1);
            // The top edge is at y = -5.5 m. Any upward speed left over is removed, so the
            // vertical velocity is zero or downward.
            Assert.Equal(-5.5f + Player.Height / 2, Player.Position.Y, 2);
            Assert.True(Player.Box.Body.LinearVelocity.Y >= 0);

            Player.Position = new Vector2(-12f, Player.Position.Y);
            Step(1, Keys.Left);
            Assert.Equal(-10f + half, Player.Position.X, 3);
        }
    }
}
