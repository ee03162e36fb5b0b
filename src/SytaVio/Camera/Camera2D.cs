using Microsoft.Xna.Framework;

namespace SytaVio.Camera
{
    /// <summary>
    /// Representa uma câmera 2d.
    /// </summary>
    class Camera2D : Camera, ICamera2D
    {
        // Posicões maximas e minimas da camera.
        protected Vector2 initialPosition;
        /// <summary>
        /// Stored in pixels or metres, depending on how the instance is used; this class has no
        /// units of its own.
        /// </summary>
        protected Vector2 position;
        protected Vector2 previousPosition;
        protected float rotation;
        protected float maxXPosition;
        protected float maxYPosition;
        protected float minXPosition;
        protected float minYPosition;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="position">A posição inicial.</param>
        /// <param name="rotation">A rotação inicial.</param>
        /// <param name="minXPosition">A posição minima no eixo X.</param>
        /// <param name="maxXPosition">A posição máxima no eixo X.</param>
        /// <param name="minYPosition">A posição minima no eixo Y.</param>
        /// <param name="maxYPosition">A posição máxima no eixo Y.</param>
        /// <param name="screenWidth">A largura da tela.</param>
        /// <param name="screenHeight">A altura da tela.</param>
        /// <param name="minZoom">O zoom mínimo.</param>
        /// <param name="maxZoom">O zoom máximo.</param>
        /// <param name="zoom">O zoom incial.</param>
        public Camera2D(Vector2 position, float rotation, float minXPosition, float maxXPosition, float minYPosition, float maxYPosition, int screenWidth, int screenHeight, float minZoom, float maxZoom, float zoom)
            : base(screenWidth, screenHeight, minZoom, maxZoom, zoom)
        {
            // An equal min and max is allowed and fixes the camera on that axis, as with Level's Y
            // range of 0 to 0.
            if (minXPosition > maxXPosition || minYPosition > maxYPosition)
            {
                throw new CameraException("Min positions should be less than max positions.");
            }

            this.initialPosition = position;
            this.position = position;
            this.rotation = rotation;
            this.minXPosition = minXPosition;
            this.maxXPosition = maxXPosition;
            this.minYPosition = minYPosition;
            this.maxYPosition = maxYPosition;
            // Starting with previousPosition equal to position means that the first frame sees no
            // movement.
            this.previousPosition = position;
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="position">A posição inicial.</param>
        /// <param name="minXPosition">A posição minima no eixo X.</param>
        /// <param name="maxXPosition">A posição máxima no eixo X.</param>
        /// <param name="minYPosition">A posição minima no eixo Y.</param>
        /// <param name="maxYPosition">A posição máxima no eixo Y.</param>
        /// <param name="screenWidth">A largura da tela.</param>
        /// <param name="screenHeight">A altura da tela.</param>
        /// <param name="minZoom">O zoom mínimo.</param>
        /// <param name="maxZoom">O zoom máximo.</param>
        public Camera2D(Vector2 position, float minXPosition, float maxXPosition, float minYPosition, float maxYPosition, int screenWidth, int screenHeight, float minZoom, float maxZoom)
            : this(position, 0, minXPosition, maxXPosition, minYPosition, maxYPosition, screenWidth, screenHeight, minZoom, maxZoom, 1)
        {
        }

        /// <summary>
        /// Obtém ou atribui a posição.
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set
            {
                // Each set shifts the old value into previousPosition, even when the value is
                // unchanged.
                this.previousPosition = position;
                this.position = value;
            }
        }

        /// <summary>
        /// Obtém ou atribui a rotação.
        /// </summary>
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Obtém a posição minima no eixo X.
        /// </summary>
        public float MinXPosition
        {
            get { return minXPosition; }
        }

        /// <summary>
        /// Obtém a posição máxima no eixo X.
        /// </summary>
        public float MaxXPosition
        {
            get { return maxXPosition; }
        }

        /// <summary>
        /// Obtém a posição minima no eixo Y.
        /// </summary>
        public float MinYPosition
        {
            get { return minYPosition; }
        }

        /// <summary>
        /// Obtém a posição máxima no eixo Y.
        /// </summary>
        public float MaxYPosition
        {
            get { return maxYPosition; }
        }

        /// <summary>
        /// Atualiza a câmera.
        /// </summary>
        /// <param name="gameTime">Informações de tempo do jogo.</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Garante que a câmera não saia dos limites.
            position = new Vector2(MathHelper.Clamp(position.X, minXPosition, maxXPosition),
                    MathHelper.Clamp(position.Y, minYPosition, maxYPosition));

            // The view's X offset is initial + (initial - position), which is the mirror of the
            // position around its start. With initial 0 and position 5, the translation is -5, so
            // the world moves left as the camera moves right. Y uses the position as it is.
            Vector2 translation = new Vector2(this.initialPosition.X + (initialPosition.X - position.X), position.Y);
            // The order is translation, then rotation, then scale, then centring. Centring comes
            // last, so rotation and zoom act about the screen's centre. The Z scale of 0
            // flattens depth.
            view = Matrix.CreateTranslation(new Vector3(translation, 0)) *
                   Matrix.CreateRotationZ(rotation) *
                   Matrix.CreateScale(new Vector3(zoom, zoom, 0)) *
                   Matrix.CreateTranslation(new Vector3(ScreenCenter, 0));
        }

        /// <summary>
        /// Translada a câmera.
        /// </summary>
        /// <param name="translationX">A translação em X.</param>
        /// <param name="translationY">A translação em Y.</param>
        public void Translate(float translationX, float translationY)
        {
            previousPosition = position;
            // No clamping here; Update enforces the limits.
            position += new Vector2(translationX, translationY);
        }

        /// <summary>
        /// Rotaciona a câmera.
        /// </summary>
        /// <param name="rotation">A rotação.</param>
        public void Rotate(float rotation)
        {
            this.rotation += rotation;
        }

        /// <summary>
        /// Dimunui ou aumenta o zoom.
        /// </summary>
        /// <param name="zoom">O zoom.</param>
        public void ZoomInOut(float zoom)
        {
            // Unlike Update, this clamps at once, so the zoom never leaves the range through this
            // method.
            if (this.zoom + zoom > maxZoom)
            {
                this.zoom = maxZoom;
            }
            else if (this.zoom + zoom < minZoom)
            {
                this.zoom = minZoom;
            }
            else
            {
                this.zoom += zoom;
            }
        }

        /// <summary>
        /// Verifica se um objeto está visivel na tela.
        /// </summary>
        /// <param name="position">A posição do objeto.</param>
        /// <param name="width">A largura do objeto.</param>
        /// <param name="height">A altura do objeto.</param>
        public bool IsObjectVisible(Vector2 position, float width, float height)
        {
            // Strict comparisons: an object that only touches an edge counts as not visible.
            // Position is the object's centre.
            bool   isInRangeX = position.X + width/2 > this.position.X - screenWidth/2 && position.X - width/2 < this.position.X + screenWidth/2;
            bool isInRangeY = position.Y + height/2 > this.position.Y - screenHeight/2 && position.Y - height/2 < this.position.Y + screenHeight/2;
            
            if (isInRangeX)
            {
                return isInRangeY;
            }
            return false;
        }
        
        /// <summary>
        /// Reseta a rotação da câmera.
        /// </summary>
        public override void ResetRotation()
        {
            this.rotation = 0;
        }
    }
}
