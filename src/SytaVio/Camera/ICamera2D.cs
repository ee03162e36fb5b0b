using Microsoft.Xna.Framework;

namespace SytaVio.Camera
{
    /// <summary>
    /// Representa uma câmera 2d.
    /// </summary>
    interface ICamera2D : ICamera
    {
        /// <summary>
        /// Obtém ou atribui a posição.
        /// </summary>
        Vector2 Position { get; set; }

        /// <summary>
        /// Obtém ou atribui a rotação.
        /// </summary>
        float Rotation { get; set; }

        /// <summary>
        /// Obtém a posição minima no eixo X.
        /// </summary>
        float MinXPosition { get; }

        /// <summary>
        /// Obtém a posição máxima no eixo X.
        /// </summary>
        float MaxXPosition { get; }

        /// <summary>
        /// Obtém a posição minima no eixo Y.
        /// </summary>
        float MinYPosition { get; }

        /// <summary>
        /// Obtém a posição máxima no eixo Y.
        /// </summary>
        float MaxYPosition { get; }

        /// <summary>
        /// Translada a câmera.
        /// </summary>
        /// <param name="translationX">A translação em X.</param>
        /// <param name="translationY">A translação em Y.</param>
        void Translate(float translationX, float translationY);

        /// <summary>
        /// Rotaciona a câmera.
        /// </summary>
        /// <param name="rotation">A rotação.</param>
        void Rotate(float rotation);

        /// <summary>
        /// Dimunui ou aumenta o zoom.
        /// </summary>
        /// <param name="zoom">O zoom.</param>
        void ZoomInOut(float zoom);

        /// <summary>
        /// Verifica se um objeto está visivel na tela.
        /// </summary>
        /// <param name="position">A posição do objeto.</param>
        /// <param name="width">A largura do objeto.</param>
        /// <param name="height">A altura do objeto.</param>
        bool IsObjectVisible(Vector2 position, float width, float height);
    }
}
