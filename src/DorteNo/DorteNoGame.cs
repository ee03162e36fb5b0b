using SytaVio.Control;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DorteNo
{
    /// <summary>
    /// The game: creates the world, the player and the level, and starts the level again after
    /// each death.
    /// </summary>
    class DorteNoGame : Game
    {
        /// <summary>
        /// Gravity in metres per second squared; Y grows downward.
        /// </summary>
        private const float Gravity = 9.8f;

        /// <summary>
        /// Debug camera step in metres per Update.
        /// </summary>
        private const float DebugCameraSpeed = 0.2f;

        /// <summary>
        /// Where the player starts, in metres: on the first floor, right of the walrus.
        /// </summary>
        private static readonly Vector2 PlayerStart = new Vector2(-4f, 4f);

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        internal World world;
        internal Player player;
        internal Level level;

        // Mostrar o debug?
        private bool isDebugging;

        public DorteNoGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = Config.ScreenWidth;
            graphics.PreferredBackBufferHeight = Config.ScreenHeight;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            StartLevel();
        }

        /// <summary>
        /// Starts the level with a new world. The player comes back into it while it has lives;
        /// with none left, the game starts over with a new player.
        /// </summary>
        private void StartLevel()
        {
            world = new World(Vector2.UnitY * Gravity);

            if (player == null || player.Lifes <= 0)
            {
                player = new Player(world, PlayerStart);
            }
            else
            {
                player.Respawn(world, PlayerStart);
            }

            player.LoadContent(Content);
            level = new Level(1, player, world);
            level.LoadContent(Content, GraphicsDevice);

            if (isDebugging)
            {
                level.ActivateDeactivateDebugging();
            }
        }

        protected override void Update(GameTime gameTime)
        {
            KeyboardControl.Update();

            if (KeyboardControl.IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            if (KeyboardControl.IsKeyPressed(Keys.F1))
            {
                isDebugging = !isDebugging;
                level.ActivateDeactivateDebugging();
            }

            if (isDebugging)
            {
                if (KeyboardControl.IsKeyDown(Keys.A))
                {
                    level.TranslateCamera(-DebugCameraSpeed, 0);
                }
                if (KeyboardControl.IsKeyDown(Keys.D))
                {
                    level.TranslateCamera(DebugCameraSpeed, 0);
                }
                if (KeyboardControl.IsKeyDown(Keys.W))
                {
                    level.TranslateCamera(0, -DebugCameraSpeed);
                }
                if (KeyboardControl.IsKeyDown(Keys.S))
                {
                    level.TranslateCamera(0, DebugCameraSpeed);
                }
            }

            // A câmera começa a andar quando o player anda.
            if (KeyboardControl.IsKeyDown(Keys.Left) || KeyboardControl.IsKeyDown(Keys.Right))
            {
                level.IsStarted = true;
            }

            level.Update(gameTime);

            if (player.IsDead)
            {
                StartLevel();
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            level.Draw(spriteBatch);
            base.Draw(gameTime);
        }
    }
}
