/*
 * Runs one side-scrolling level on a Farseer physics world. It builds the floors, platforms and
 * parallax layers, scrolls a camera to the right once started, spawns bonus and life items on a
 * timer, keeps the player inside the view and passes player collisions to the player. Two cameras
 * share one position: debugCamera works in meters and drives every game rule, while camera holds
 * the same point scaled to pixels and supplies the drawing transform. LoadContent is expected
 * before Update or Draw, because it builds the map and parallax and keeps the ContentManager,
 * fonts and textures those methods use. Each Update ends by stepping the physics world.
 */
using System;
using System.Collections.Generic;

using FarseerPhysics.Dynamics;
using FarseerPhysics.DebugViews;
using FarseerPhysics;

using SytaVio.Camera;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace DorteNo
{
    class Level
    {
        /// <summary>
        /// Distance the logic camera moves right per Update call, in meters because debugCamera
        /// works in meters; at the default 64 pixels per meter that is 6.4 pixels. It is applied
        /// per call and not scaled by elapsed time, and CreateParallax divides it to get each
        /// layer's speed.
        /// </summary>
        private const float CameraSpeed = 0.1f;

        Random random;

        World world;

        Player player;

        // Mapa.
        private List<MapObject> mapObjects;
        // Parallaxes.
        protected List<Layer> tiledLayers;

        //Itens Bonus
        private List<Item> items;

        // Posição inicial dos objetos que se repetem.
        private float initialRepeatPos;

        // Número da fase.
        private int number;

        //Debug camera
        private SytaVio.Camera.Camera2D  debugCamera;
        /// <summary>
        /// Latch so the 20 bonuses are created once per qualifying second, not on every frame of
        /// that second; it is cleared as soon as the seconds value stops being a multiple of 3.
        /// </summary>
        private bool isCreatingBonuses;
        /// <summary>
        /// Same latch for the single life item spawned at second 45.
        /// </summary>
        private bool isCreatingLife;
        // Debug view.
        private DebugViewXNA debugView;

        /// <summary>
        /// Pixel-space camera whose position is copied from debugCamera times MeterInPx on each
        /// normal Update; its View is the transform used to draw the level.
        /// </summary>
        private SytaVio.Camera.Camera2D camera;
        private ContentManager content;
        /// <summary>
        /// View of debugCamera, used with a meter-based projection only for the physics debug
        /// overlay.
        /// </summary>
        private Matrix logicView;
        /// <summary>
        /// Pixel view of camera, passed to the SpriteBatch that draws map objects, items, player
        /// and walrus.
        /// </summary>
        private Matrix graphicView;

        // Mostrar o debug?
        private bool isDebugging;

        // Fontes de letras.
        private SpriteFont testFont;
        private SpriteFont hudFont;

        // Indica se o Player está na tela. Para criar os blocos de novo.
        private bool playerIsOutScreen;

        /// <summary>
        /// Pinned each normal frame to the lower-left of the logic view; while the player is eaten,
        /// the player is pinned to the walrus instead.
        /// </summary>
        private Walrus walrus;

        private Texture2D background;
        private Texture2D life;
        private Texture2D bonus;

        // Tempo que o jogador está na fase.
        private TimeSpan time;

        // Inicia o movimento da câmera caso o jogado tenha andado.
        private bool isStarted;

        public bool PlayerIsOutScreen
        {
            get { return playerIsOutScreen; }
        }

        /// <summary>
        /// Setting this true starts walrus updates, camera scrolling, item spawning and the clock;
        /// Update never sets it itself.
        /// </summary>
        public bool IsStarted
        {
            get { return isStarted; }
            set { isStarted = value; }
        }

        /// <summary>
        /// Play time, accumulated only while started and only on frames where the player is neither
        /// below the view nor eaten.
        /// </summary>
        public TimeSpan Time
        {
            get { return time; }
        }

        /// <summary>
        /// Builds both cameras and the walrus but no map objects; those come from LoadContent. Both
        /// cameras start at the origin with the same limits, debugCamera's divided by MeterInPx.
        /// </summary>
        public Level(int number, Player player, World world)
        {
            this.number = number;
            this.player = player;
            this.world = world;

            this.mapObjects = new List<MapObject>();
            this.items = new List<Item>();
            // Arguments are position, min X, max X, min Y, max Y, screen size, and min and max
            // zoom. With both Y limits at 0 the camera can only scroll horizontally, X never goes
            // below 0, and zoom defaults to 1 through the shorter constructor.
            this.camera = new SytaVio.Camera.Camera2D(Vector2.Zero,
                                                                   0f,
                                                                   float.MaxValue,
                                                                   0f,
                                                                   0f,
                                                                   Config.ScreenWidth,
                                                                   Config.ScreenHeight,
                                                                   0f,
                                                                   2f);

            this.graphicView = Matrix.Identity;

            // Screen size is converted to meters and truncated to int: a 1280-pixel width becomes
            // 20, and a width that is not a multiple of 64 loses its fraction.
            this.debugCamera = new SytaVio.Camera.Camera2D(Camera.CameraToWorld(camera.Position),
                                                                 Camera.CameraToWorld(camera.MinXPosition),
                                                                 Camera.CameraToWorld(camera.MaxXPosition),
                                                                 Camera.CameraToWorld(camera.MinYPosition),
                                                                 Camera.CameraToWorld(camera.MaxYPosition),
                                                                 (int)Camera.CameraToWorld(camera.ScreenWidth),
                                                                 (int)Camera.CameraToWorld(camera.ScreenHeight),
                                                                 0f,
                                                                 2f);


            this.time = TimeSpan.Zero;
            // The walrus starts at the view's top-left corner in meters; Update moves it to the
            // lower-left on each normal frame.
            this.walrus = new Walrus(world, debugCamera.Position - new Vector2(debugCamera.ScreenWidth / 2, debugCamera.ScreenHeight / 2));
            this.tiledLayers = new List<Layer>();
            this.debugView = new DebugViewXNA(world);
            this.logicView = Matrix.Identity;

            this.random = new Random();

            // Every broadphase pair in this world is routed to OnCollision for the level's
            // lifetime; nothing here unsubscribes it.
            world.ContactManager.OnBroadphaseCollision += OnCollision;
        }

        /// <summary>
        /// Carrega o conteúdo dos assets.
        /// </summary>
        /// <param name="content">O gerenciador de conteúdo.</param>
        /// <param name="graphicsDevice">O dispositivo de grafico.</param>
        public void LoadContent(ContentManager content, GraphicsDevice graphicsDevice)
        {
            // Kept for Update, which loads content for items spawned later in play.
            this.content = content;
            debugView.LoadContent(graphicsDevice, content);
            // Map objects and layers must exist before the loops below load their assets.
            CreateMapObjects();
            CreateParallax();
            
            walrus.LoadContent(content);
            // objetos que usam assets.
            foreach (Layer tiledLayer in tiledLayers)
            {
                tiledLayer.LoadContent(content);
            }

            foreach (MapObject mapObject in mapObjects)
            {
                mapObject.LoadContent(content);
            }

            foreach (Item item in this.items)
            {
                item.LoadContent(content);
            }

            // Draw and DrawHUD depend on these fonts and textures, so they need this method to
            // have run first.
            testFont = content.Load<SpriteFont>("font");
            hudFont = content.Load<SpriteFont>("hudfont");

            this.bonus = content.Load<Texture2D>("HUD/bonus");
            this.life = content.Load<Texture2D>("HUD/caramelo");

            this.background = content.Load<Texture2D>("Levels/background");
        }

        /// <summary>
        /// Atualiza o level.
        /// </summary>
        /// <param name="gameTime">O tempo do jogo.</param>
        public void Update(GameTime gameTime)
        {
            // Items to delete are gathered here and removed after the loop, because removing from
            // a List<T> while enumerating it throws.
            List<Item> toRemove = new List<Item>();
             // Update walrus.
            if (isStarted)
            {
                // The walrus animates only after the level has been started.
                walrus.Update(gameTime);
            }
            
             UpdateParallax(gameTime);

             // The death line is the bottom edge of the logic view, since Y grows downward; the
             // bottom is never clamped, so falling out ends here. Dying or being eaten skips the
             // scroll, clock, item updates and edge clamps for this frame, though the world still
             // steps.
             if (player.Position.Y >= debugCamera.Position.Y + (debugCamera.ScreenHeight / 2))
             {
                 player.Die();
             }
             else if (player.WasEaten)
             {
                 // Retira toda a velocidade acumulada.
                 player.Box.Body.ResetDynamics();
                 // Clearing velocity and mass data keeps accumulated momentum from pulling the
                 // player away from the spot it is pinned to next.
                 player.Box.Body.ResetMassData();

                 // Holds the player at a fixed offset into the walrus on every frame while eaten.
                 player.Position = new Vector2(walrus.Position.X + walrus.Width / 1.7f, walrus.Position.Y + walrus.Height / 3);
                 // The first eaten frame switches the walrus to Eat; on later frames the player
                 // dies once that animation has ended.
                 if (walrus.CurrentState == Walrus.State.Eat)
                 {
                     // Se o walrus nao terminou a animação sai, do contrario o player morri.
                     if (walrus.CurrentAnimation.IsEnded)
                     {
                         player.Die();
                     }
                 }
                 else
                 {
                     walrus.CurrentState = Walrus.State.Eat;
                 }
             }
             else
             {

                 // Inicia o movimento da camera
                 if (isStarted)
                 {
                     // Scrolling is per frame, so the scroll speed depends on frame rate.
                     debugCamera.Translate(CameraSpeed, 0);

                   
                     
                     // A cada 3 segundos cria items.
                     // Verifica se já está criando items para não criar outros 20 items
                     // durante o mesmo segundo.
                     if (time.Seconds != 0)
                     {
                         // time.Seconds is the seconds part (0 to 59), not total seconds, so this
                         // fires at seconds 3, 6, …, 57 of each minute. The non-zero check above
                         // skips second 0 of every minute.
                         if (time.Seconds % 3 == 0)
                         {
                             if (!isCreatingBonuses)
                             {
                                 // Each batch is 20 bonuses placed ahead of the view.
                                 CreateItems();
                                 isCreatingBonuses = true;
                             }
                         }
                         else
                         {
                             isCreatingBonuses = false;
                         }

                         // With the non-zero check, only second 45 of each minute passes, so one
                         // life spawns per minute. It comes together with a bonus batch, because
                         // 45 is also a multiple of 3.
                         if (time.Seconds % 45 == 0)
                         {
                             if (!isCreatingLife)
                             {

                                 // Spawned 1000 pixels (15.625 m) right of the view center, at the
                                 // view center's height.
                                 Life l = new Life(world, debugCamera.Position + (Vector2.UnitX * Camera.CameraToWorld(1000)));
                                 l.LoadContent(content);
                                 this.items.Add(l);
                                 isCreatingLife = true;
                             }
                         }
                         else
                         {
                             isCreatingLife = false;
                         }
                     }
                 }

                 // Atualiza as coordenadas da camera.

                 this.camera.Position = Camera.WorldToCamera(debugCamera.Position);

                 // Posiciona o walrus na posição da debugCamera.
                 walrus.Position = debugCamera.Position + new Vector2(-debugCamera.ScreenWidth / 2 + walrus.Width / 1.5f, debugCamera.ScreenHeight / 2 - walrus.Height /1.5f);




                 // The player moves before the clamps below, so they correct this frame's motion.
                 player.Update(gameTime);

                 // Coloca o player em uma posição dentro tela depois que saiu da tela.
                 // Faz com que o player não saia da tela.

                 // X axis.
                 // Player saiu pelo lado direito.
                 if (player.Position.X + player.Width / 2 >= debugCamera.Position.X + debugCamera.ScreenWidth / 2)
                 {
                     // The flag is only ever set, never cleared.
                     playerIsOutScreen = true;
                     // Places the player's right side exactly on the view's right edge and stops
                     // the run.
                     player.Position = new Vector2(debugCamera.Position.X + debugCamera.ScreenWidth / 2 - player.Width / 2,
                                                   player.Position.Y);

                     player.StopRun();
                 }
                 // Player saiu pelo lado esquerdo.
                 if (player.Position.X - player.Width / 2 <= debugCamera.Position.X - debugCamera.ScreenWidth / 2)
                 {
                     playerIsOutScreen = true;
                     // Mirror of the right-edge case. Because the camera keeps scrolling right,
                     // this edge pushes the player forward.
                     player.Position = new Vector2(debugCamera.Position.X - debugCamera.ScreenWidth / 2 + player.Width / 2,
                                                   player.Position.Y);

                     player.StopRun();
                 }

                 // Y axis.
                 // Player saiu pela parte de cima da tela.
                 if (player.Position.Y - player.Height / 2 <= debugCamera.Position.Y - debugCamera.ScreenHeight / 2)
                 {
                     playerIsOutScreen = true;
                     // The top edge only stops the jump; the bottom is left open because crossing
                     // it kills the player.
                     player.Position = new Vector2(player.Position.X,
                                                   debugCamera.Position.Y - debugCamera.ScreenHeight / 2 + player.Height / 2);

                     player.StopJump();
                 }

                 // Muda a posição dos objetos que se repetem para o lado direito.
                 CleanObjects();

                 foreach (MapObject mapObject in mapObjects)
                 {
                     mapObject.Update(gameTime);
                 }

                 // Atualiza todos os items.
                 foreach (Item item in items)
                 {
                     item.Update(gameTime);

                     // Marca o item para apagar da lista.
                     if (!item.Exists)
                     {
                         toRemove.Add(item);
                     }
                 }

                 // Apaga os items da lista que estão marcados.
                 foreach (Item item in toRemove)
                 {
                     // Both the physics body and the list entry are removed, so a deleted item no
                     // longer collides.
                     world.RemoveBody(item.Box.Body);
                     items.Remove(item);
                 }

                 toRemove.Clear();
                 if (isStarted)
                 {
                     // Uses real elapsed time, unlike the fixed per-frame scroll above.
                     time += gameTime.ElapsedGameTime;
                 }
             }

             // View is read before Update recomputes it, so logicView and graphicView hold the
             // matrices from the previous Update call and trail this frame's camera moves by one
             // frame.
             logicView = debugCamera.View;
             // Camera2D.Update also clamps the position to the limits given in the constructor.
             debugCamera.Update(gameTime);

             graphicView = camera.View;
             camera.Update(gameTime);

             


             // Atualiza o debug view.
             debugView.Update(gameTime);

             // Avança a simulação física pelo tempo decorrido.
             world.Step((float)gameTime.ElapsedGameTime.TotalMilliseconds * 0.001f);
        }

        /// <summary>
        /// Cria os items.
        /// </summary>
        public void CreateItems()
        {
            for (int i = 0; i < 20; i++)
            {
                // Positions are drawn in pixel space from the pixel camera, then divided into
                // meters. X falls in [camera X + 1024, camera X + 2048), because Random.Next
                // excludes its upper bound, and Y falls in [0, 600). Example: with camera X at
                // 3200, an item lands between 4224 and 5247 pixels, which is 66 to about 82 m.
                int x = random.Next((int)camera.Position.X + 1024, (int)camera.Position.X + 2048);
                int y = random.Next(0, 600);
                Bonus item = new Bonus(world, Camera.CameraToWorld(new Vector2(x, y)));
                // Loaded right away, because LoadContent's item loop has already run.
                item.LoadContent(content);
                this.items.Add(item);
            }
        }

        /// <summary>
        /// Cria os objetos que compões a fase.
        /// </summary>
        public void CreateMapObjects()
        {
            // O valor inicial de repetição.
            this.initialRepeatPos = Camera.CameraToWorld(6650 * 2);
            
            // Posição inicial dos objetos.
            for (int i = 0; i < 4; i++)
            {
                // initialRepeatPos is 13300 / 64 = 207.8125 m, the span after which the layout
                // repeats. This first run of four floors sits at 1100-pixel steps: X = 0, 1100,
                // 2200 and 3300 pixels, or 0 to 51.5625 m.
                this.mapObjects.Add(new Floor(world, new Vector2(i * Camera.CameraToWorld(550 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2)), initialRepeatPos));
            }

            // Six platforms 200 pixels apart, from X 4100 to 5100, rising 50, 100 and 200 pixels
            // above the floor height ScreenHeight / 2 and then falling back.
            Vector2 p1 = new Vector2(Camera.CameraToWorld(2050 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 50));
            Vector2 p2 = new Vector2(Camera.CameraToWorld(2150 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 100));
            Vector2 p3 = new Vector2(Camera.CameraToWorld(2250 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 200));
            Vector2 p4 = new Vector2(Camera.CameraToWorld(2350 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 200));
            Vector2 p5 = new Vector2(Camera.CameraToWorld(2450 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 100));
            Vector2 p6 = new Vector2(Camera.CameraToWorld(2550 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 50));

            // Posições das plataformas
            this.mapObjects.Add(new Platform(world, p1, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p2, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p3, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p4, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p5, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p6, initialRepeatPos));

            // The second floor run starts at 6000 pixels: 6000, 7100 and 8200.
            Vector2 floorPos = new Vector2(Camera.CameraToWorld(3000 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2));

            for (int i = 0; i < 3; i++)
            {
                this.mapObjects.Add(new Floor(world, floorPos + Vector2.UnitX * i * Camera.CameraToWorld(550 * 2), initialRepeatPos));
            }
            
            // The second platform group spans 9000 to 10000 pixels, alternating 50 and 150 above
            // the floor height.
            Vector2 p7  = new Vector2(Camera.CameraToWorld(4500 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 50));
            Vector2 p8  = new Vector2(Camera.CameraToWorld(4600 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 150));
            Vector2 p9  = new Vector2(Camera.CameraToWorld(4700 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 50));
            Vector2 p10 = new Vector2(Camera.CameraToWorld(4800 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 50));
            Vector2 p11 = new Vector2(Camera.CameraToWorld(4900 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 150));
            Vector2 p12 = new Vector2(Camera.CameraToWorld(5000 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2 - 50));

            // Posições das plataformas
            this.mapObjects.Add(new Platform(world, p7, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p8, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p9, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p10, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p11, initialRepeatPos));
            this.mapObjects.Add(new Platform(world, p12, initialRepeatPos));

            // Posições do chão
            floorPos = new Vector2(Camera.CameraToWorld(5000 * 2), Camera.CameraToWorld(Config.ScreenHeight / 2));
            // The last floor run sits at 10000, 11100 and 12200 pixels, so its first piece shares
            // X 10000 with p12.
            for (int i = 0; i < 3; i++)
            {
                this.mapObjects.Add(new Floor(world, floorPos + Vector2.UnitX * i * Camera.CameraToWorld(550 * 2), initialRepeatPos));
            }
        }

        /// <summary>
        /// Todos os objetos que entraram na tela depois que estão fora da tela. Troca suas posições e aumento o RepeatPosition.
        /// </summary>
        public void CleanObjects()
        {
            // An object counts as gone once its X is a full screen width left of the view center,
            // which is half a screen past the left edge. It is then moved to its RepeatPosition,
            // and that value grows by 207.8125 m, so each later recycle lands one layout span
            // further right.
            foreach (MapObject mapObject in mapObjects)
            {
                // Quando o objeto some, muda a sua posição.
                if (mapObject.Position.X < debugCamera.Position.X  - debugCamera.ScreenWidth)
                {
                    mapObject.Position = new Vector2(mapObject.RepeatPosition, mapObject.Position.Y);
                    mapObject.RepeatPosition += initialRepeatPos;
                }
            }

            foreach (Item item in items)
            {
                // Quando o objeto sai da tela, apaga ele.
                if (item.Position.X < this.debugCamera.Position.X - this.debugCamera.ScreenWidth)
                {
                    // Update removes, from both world and list, the items whose Exists is false.
                    item.Remove();
                }
            }
        }

        /// <summary>
        /// Cria o parallax.
        /// </summary>
        public void CreateParallax()
        {
            // Layer speeds are fractions of the camera speed: the front layer gets the full 0.1,
            // and the others get 1/3, 1/2 and 1/4 of it.
            Vector2 cameraSpeed = new Vector2(CameraSpeed, 0);

            // Posição inicial dos layers.
            Vector2 position = new Vector2(-500, 310);
            Layer frontLayer = new Layer(cameraSpeed / 1, position - Vector2.UnitY * 100, 0.1f);
            Layer middleLayer1 = new Layer(cameraSpeed / 3, position + Vector2.UnitY * 100, 0.3f);
            Layer middleLayer2 = new Layer(cameraSpeed / 2, position - Vector2.UnitY * 150, 0.2f);
            Layer backLayer = new Layer(cameraSpeed / 4, position, 0.4f);

            // Adiciona os objetos.
            backLayer.AddBackground("backLayer", number, 50, 1, 0f);
            middleLayer1.AddBackground("middleLayer1", number, 50, 1, 0f);
            middleLayer2.AddBackground("middleLayer2", number, 50, 1, 0f);
            frontLayer.AddBackground("frontLayer", number, 50, 1, 0f);

            // Adiciona cada layer na lista. O primeiro é o que vai estar por cima.
            tiledLayers.Add(frontLayer);
            // List order matters: DrawParallax picks layers by index, drawing 3, 1 and 2, and then
            // 0 on top.
            tiledLayers.Add(middleLayer1);
            tiledLayers.Add(middleLayer2);
            tiledLayers.Add(backLayer);
        }

        /// <summary>
        /// Desenha o level.
        /// </summary>
        /// <param name="spriteBatch">O lote de sprites.</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Drawn in screen space with no view matrix; multiplying the tint by 0.5 halves every
            // channel, alpha included.
            spriteBatch.Begin();
            spriteBatch.Draw(background, Vector2.Zero, new Color(88, 153, 217) * 0.5f);
            spriteBatch.End();

            // The parallax goes between the background and the level, so the level covers it.
            DrawParallax(spriteBatch);

            // Desenha a fase.
            spriteBatch.Begin(SpriteSortMode.Immediate,
                              BlendState.AlphaBlend,
                              null,
                              null,
                              null,
                              null,
                              this.graphicView);


            // Immediate mode draws in call order, so later calls cover earlier ones: map, then
            // items, then player, with the walrus on top.
            foreach (MapObject mapObject in mapObjects)
            {
                mapObject.Draw(spriteBatch);
            }

            foreach (Item item in items)
            {
                item.Draw(spriteBatch);
            }

            player.Draw(spriteBatch);
            walrus.Draw(spriteBatch);
            spriteBatch.End();

            // The HUD is drawn after the level in screen space, so it stays fixed while the view
            // scrolls.
            DrawHUD(spriteBatch);

            // The debug projection spans the screen in meters, with top 0 and bottom at the screen
            // height, so Y grows downward as in the game; logicView supplies the scroll.
            if (isDebugging)
            {
                // Desenha o debug.
                Matrix debugProjection = Matrix.CreateOrthographicOffCenter(0f,
                                                                 Camera.CameraToWorld(Config.ScreenWidth),
                                                                 Camera.CameraToWorld(Config.ScreenHeight),
                                                                 0f,
                                                                 0f,
                                                                 1f);

                debugView.RenderDebugData(ref debugProjection, ref logicView);
                
                spriteBatch.Begin();
                spriteBatch.DrawString(testFont, string.Format("Camera: ({0},{1})", debugCamera.Position.X, debugCamera.Position.Y), new Vector2(10f, 10f), Color.Black, 0f, Vector2.Zero, 2f, SpriteEffects.None, 1f);
                spriteBatch.DrawString(testFont, string.Format("Player: ({0},{1}) ", player.Position.X, player.Position.Y), new Vector2(10, 50), Color.Black, 0f, Vector2.Zero, 2f, SpriteEffects.None, 1f);
                spriteBatch.DrawString(testFont, string.Format("Lifes: {0} ", player.Lifes), new Vector2(10f, 100f), Color.Black, 0f, Vector2.Zero, 2f, SpriteEffects.None, 1f);

                spriteBatch.End();
            }
        }

        /// <summary>
        /// Atualiza o parallax.
        /// </summary>
        /// <param name="gameTime"></param>
        public void UpdateParallax(GameTime gameTime)
        {
            foreach (Layer tiledLayer in tiledLayers)
            {
                // Each layer gets the pixel camera's X as -|X| along with its Y. This runs before
                // Update copies this frame's position into camera, so it sees last frame's value.
                tiledLayer.Update(new Vector2(-Math.Abs(camera.Position.X), camera.Position.Y));

                // Passa a posição dos layers para frente sempre se a câmera passar.
                if (camera.Position.X > tiledLayer.Position.X + tiledLayer.Width)
                {
                    // Once the camera passes a layer's right end (position plus width), the layer
                    // jumps to the camera's X so it keeps covering the view.
                    tiledLayer.Position = new Vector2(camera.Position.X, tiledLayer.Position.Y);
                }
            }
        }

        /// <summary>
        /// Desenha o parallax.
        /// </summary>
        /// <param name="spriteBatch">O lote de sprites.</param>
        public void DrawParallax(SpriteBatch spriteBatch)
        {
            // Faz o tiling para os layers cobrirem toda a tela.
            spriteBatch.Begin(SpriteSortMode.Immediate,
                              BlendState.AlphaBlend,
                              SamplerState.PointWrap,
                              null,
                              null);

             // The back layer (index 3) is drawn first, then the middle ones, each covering the
             // previous. PointWrap sampling lets textures tile beyond their bounds.
             tiledLayers[3].Draw(spriteBatch, this.camera);
             tiledLayers[1].Draw(spriteBatch,  this.camera);
             tiledLayers[2].Draw(spriteBatch,  this.camera);

            spriteBatch.End();
            
            spriteBatch.Begin(SpriteSortMode.Immediate,
                              BlendState.AlphaBlend,
                              SamplerState.PointWrap,
                              null,
                              null);

            // Drawn last, in its own batch, so it covers the other three layers.
            tiledLayers[0].Draw(spriteBatch, this.camera);

            spriteBatch.End();
        }

        public void DrawHUD(SpriteBatch spriteBatch)
        {
            // Score, lives and bonus rows are stacked 55 pixels apart, starting from (50, 20).
            Vector2 pos = new Vector2(50, 20);
            Vector2 next = pos + (Vector2.UnitY * 55);
            Vector2 next2 = next + (Vector2.UnitY * 55);

            spriteBatch.Begin();

            // Desenha o score.
            spriteBatch.DrawString(this.hudFont, this.player.Score.ToString("0000000000"), pos, Color.White);

            // Desenha s vidas do player.
            spriteBatch.Draw(this.life, next, Color.White);
            // The count text starts right of the icon and a quarter of its height higher.
            spriteBatch.DrawString(this.hudFont, " x " + this.player.Lifes.ToString(), next + new Vector2(life.Width, -life.Height/4), Color.White);
       
            // Desenha os bonus coletados.
            spriteBatch.Draw(this.bonus, next2, Color.White);
            spriteBatch.DrawString(this.hudFont, " x " + this.player.Bonus.ToString(), next2 + new Vector2(bonus.Width, -bonus.Height/4), Color.White);
            
            // Desenha o tempo.
            string time = this.time.Minutes.ToString("00") + ":" + this.time.Seconds.ToString("00");
            // An origin at half the string width centers the clock on the screen's middle. Only
            // Minutes and Seconds are shown, so after an hour the display wraps back to 00:00.
            spriteBatch.DrawString(this.hudFont, time, new Vector2(Config.ScreenWidth/2, pos.Y), Color.White, 0f, new Vector2(this.hudFont.MeasureString(time).X/2 , 0), 1f, SpriteEffects.None, 1f);

            spriteBatch.End();
        }

        /// <summary>
        /// Ativa ou desativa o debugging.
        /// </summary>
        public void ActivateDeactivateDebugging()
        {
            isDebugging = !isDebugging;
        }

        /// <summary>
        /// Translada o debug camera.
        /// </summary>
        public void TranslateCamera(float x, float y)
        {
            // Only debugCamera moves here. camera follows on the next normal Update, and the
            // position limits are applied in debugCamera's Update.
            this.debugCamera.Translate(x, y);
        }

        /// <summary>
        /// Faz verificações quando ocorre uma colisão.
        /// </summary>
        /// <param name="fixture1"></param>
        /// <param name="fixture2"></param>
        public void OnCollision(ref FixtureProxy fixture1, ref FixtureProxy fixture2)
        {
            // Both fixtures need UserData. The player test is an exact type match, so a subclass
            // of Player would not pass, and IsSubclassOf excludes GameObject itself, so only
            // derived types count as the other object. Either order of the pair reaches
            // player.OnCollision.
            if (fixture1.Fixture.UserData != null && fixture2.Fixture.UserData != null)
            {
                if (fixture1.Fixture.UserData.GetType() == typeof(Player)
                    && fixture2.Fixture.UserData.GetType().IsSubclassOf(typeof(GameObject)))
                {
                    Player player = fixture1.Fixture.UserData as Player;
                    GameObject other = fixture2.Fixture.UserData as GameObject;

                    player.OnCollision(world, other); 
                }
                else if (fixture1.Fixture.UserData.GetType().IsSubclassOf(typeof(GameObject))
                    && fixture2.Fixture.UserData.GetType() == typeof(Player))
                {
                    Player player = fixture2.Fixture.UserData as Player;
                    GameObject other = fixture1.Fixture.UserData as GameObject;

                    player.OnCollision(world, other);
                }
            }
        }
    }
}
