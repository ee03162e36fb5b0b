using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System;

namespace SytaVio.Camera
{
    /// <summary>
    /// Representa uma câmera.
    /// </summary>
    abstract class Camera : ICamera
    {
        /// <summary>
        /// Metros em pixel.
        /// </summary>
        public static float MeterInPx = 64f;

        // Width e height da tela.
        protected int screenWidth;
        protected int screenHeight;

        // Zoom.
        protected float zoom;
        protected float minZoom;
        protected float maxZoom;

        // View matrix.
        protected Matrix view;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="screenWidth">A largura da tela.</param>
        /// <param name="screenHeight">A altura da tela.</param>
        /// <param name="minZoom">O zoom mínimo.</param>
        /// <param name="maxZoom">O zoom máximo.</param>
        /// <param name="zoom">O valor do zoom.</param>
        /// <exception cref="ArgumentException">Width e height menores que zero.</exception>
        public Camera(int screenWidth, int screenHeight, float minZoom, float maxZoom, float zoom)
        {
            // Only negative sizes are rejected; a zero width or height passes and gives a
            // ScreenCenter of zero on that axis.
            if (screenWidth < 0 || screenHeight < 0)
            {
                throw new ArgumentException("Screen width and height should be positive.");
            }

            // The zoom values are stored as given, with no check that minZoom <= zoom <= maxZoom;
            // the zoom is only brought into range on the next Update.
            this.screenWidth = screenWidth;
            this.screenHeight = screenHeight;
            this.minZoom = minZoom;
            this.maxZoom = maxZoom;
            this.zoom = zoom;

            this.view = Matrix.Identity;
        }

        /// <summary>
        /// Obtém o centro da tela.
        /// </summary>
        public Vector2 ScreenCenter
        {
            // Half the screen in pixels, with float division, so odd sizes keep the half pixel:
            // 1280x720 gives (640, 360).
            get { return new Vector2(screenWidth, screenHeight) / 2; }
        }

        /// <summary>
        /// Obtém ou atribui o valor do zoom.
        /// </summary>
        public float Zoom
        {
            get { return zoom; }
            // No clamping happens here; a value out of [minZoom, maxZoom] stays until Update runs.
            set { zoom = value; }
        }

        /// <summary>
        /// Obtém ou atribui o zoom mínimo.
        /// </summary>
        public float MinZoom
        {
            get { return minZoom; }
            set { minZoom = value; }
        }

        /// <summary>
        /// Obtém a largura da tela.
        /// </summary>
        public float ScreenWidth
        {
            get { return screenWidth; }
        }

        /// <summary>
        /// Obtém a altura da tela.
        /// </summary>
        public float ScreenHeight
        {
            get { return screenHeight; }
        }

        /// <summary>
        /// Obtém ou atribui o zoom máximo.
        /// </summary>
        public float MaxZoom
        {
            get { return maxZoom; }
            set { maxZoom = value; }
        }

        /// <summary>
        /// Obtém a view matrix.
        /// </summary>
        public Matrix View
        {
            get { return view; }
        }

        /// <summary>
        /// Atualiza a câmera.
        /// </summary>
        /// <param name="gameTime">Informações de tempo do jogo.</param>
        public virtual void Update(GameTime gameTime)
        {
            // Clamps once per Update, so changes to Zoom, MinZoom or MaxZoom between updates take
            // effect only here. If minZoom > maxZoom, the result follows MathHelper.Clamp, which
            // checks the maximum first.
            zoom = MathHelper.Clamp(zoom, minZoom, maxZoom);
        }

        /// <summary>
        /// Reseta o zoom da câmera para 1.
        /// </summary>
        public virtual void ResetZoom()
        {
            // Sets 1 without regard to minZoom and maxZoom; Update clamps it if 1 is out of range.
            zoom = 1;
        }

        /// <summary>
        /// Reseta a rotação da câmera.
        /// </summary>
        public abstract void ResetRotation();

        /// <summary>
        /// Converte o valor em metros em pixels.
        /// </summary>
        /// <param name="value">O valor.</param>
        public static Vector2 WorldToCamera(Vector2 value)
        {
            // Metres to pixels at MeterInPx pixels per metre: (2, 3) m gives (128, 192) px with
            // the default of 64.
            return value * MeterInPx;
        }

        /// <summary>
        /// Converte o valor em metros em pixels.
        /// </summary>
        /// <param name="value">O valor.</param>
        public static float WorldToCamera(float value)
        {
            return value * MeterInPx;
        }

        /// <summary>
        /// Converte o valor em metros em pixels.
        /// </summary>
        /// <param name="value">O valor.</param>
        public static float WorldToCamera(int value)
        {
            // The int is promoted to float before the multiplication, so there is no integer
            // overflow: 10 gives 640f.
            return value * MeterInPx;
        }


        /// <summary>
        /// Converte o valor em pixels em metros.
        /// </summary>
        /// <param name="value">O valor.</param>
        public static Vector2 CameraToWorld(Vector2 value)
        {
            // Pixels to metres; MeterInPx is a public static field, and setting it to zero gives
            // infinities or NaN here.
            return value / MeterInPx;
        }

        /// <summary>
        /// Converte o valor em pixels em metros.
        /// </summary>
        /// <param name="value">O valor.</param>
        public static float CameraToWorld(float value)
        {
            return value / MeterInPx;
        }

        /// <summary>
        /// Converte o valor em pixels em metros.
        /// </summary>
        /// <param name="value">O valor.</param>
        public static float CameraToWorld(int value)
        {
            // Float division because MeterInPx is a float, so 100 px gives 1.5625 m, not a
            // truncated 1.
            return value / MeterInPx;
        }
    }
}
