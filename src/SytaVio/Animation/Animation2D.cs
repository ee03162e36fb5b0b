using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SytaVio.Animation
{
    /// <summary>
    /// Representa uma animação 2d sobre uma sprite sheet de quadros iguais em uma linha.
    /// </summary>
    class Animation2D
    {
        // Nome do asset da sprite sheet.
        private string assetName;
        private Texture2D texture;

        private bool isLooping;
        private int frameCount;
        private int framesPerSecond;

        // Quadro atual e o tempo passado nele.
        private int currentFrame;
        private float frameTime;

        private bool isPlaying;
        private bool isEnded;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="assetName">O nome do asset.</param>
        /// <param name="isLooping">Se a animação se repete.</param>
        /// <param name="frameCount">O número de quadros.</param>
        /// <param name="framesPerSecond">Os quadros por segundo.</param>
        /// <exception cref="AnimationException">Número de quadros ou quadros por segundo menores que 1.</exception>
        public Animation2D(string assetName, bool isLooping, int frameCount, int framesPerSecond)
        {
            if (frameCount < 1 || framesPerSecond < 1)
            {
                throw new AnimationException("Frame count and frames per second should be at least 1.");
            }

            this.assetName = assetName;
            this.isLooping = isLooping;
            this.frameCount = frameCount;
            this.framesPerSecond = framesPerSecond;
        }

        /// <summary>
        /// Obtém se a animação terminou.
        /// </summary>
        public bool IsEnded
        {
            get { return isEnded; }
        }

        /// <summary>
        /// Carrega a sprite sheet.
        /// </summary>
        /// <param name="content">O gerenciador de conteúdo.</param>
        public void LoadContent(ContentManager content)
        {
            this.texture = content.Load<Texture2D>(assetName);
        }

        /// <summary>
        /// Inicia a animação a partir do primeiro quadro.
        /// </summary>
        public void Play()
        {
            this.currentFrame = 0;
            this.frameTime = 0;
            this.isPlaying = true;
            this.isEnded = false;
        }

        /// <summary>
        /// Atualiza a animação.
        /// </summary>
        /// <param name="gameTime">Informações de tempo do jogo.</param>
        public void Update(GameTime gameTime)
        {
            if (!isPlaying)
            {
                return;
            }

            frameTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            while (isPlaying && frameTime >= 1f / framesPerSecond)
            {
                frameTime -= 1f / framesPerSecond;

                if (currentFrame < frameCount - 1)
                {
                    currentFrame++;
                }
                else if (isLooping)
                {
                    currentFrame = 0;
                }
                else
                {
                    // Para no último quadro.
                    isPlaying = false;
                    isEnded = true;
                }
            }
        }

        /// <summary>
        /// Desenha o quadro atual centrado na posição.
        /// </summary>
        /// <param name="spriteBatch">O lote de sprites.</param>
        /// <param name="position">A posição do centro, em pixels.</param>
        /// <param name="size">O tamanho, em pixels.</param>
        /// <param name="effects">O espelhamento.</param>
        public void Draw(SpriteBatch spriteBatch, Vector2 position, Vector2 size, SpriteEffects effects)
        {
            int frameWidth = texture.Width / frameCount;
            Rectangle source = new Rectangle(currentFrame * frameWidth, 0, frameWidth, texture.Height);

            spriteBatch.Draw(texture,
                             position,
                             source,
                             Color.White,
                             0f,
                             new Vector2(frameWidth, texture.Height) / 2,
                             size / new Vector2(frameWidth, texture.Height),
                             effects,
                             0f);
        }
    }
}
