using Microsoft.Xna.Framework;

namespace SytaVio.Camera
{
    /// <summary>
    /// Representa uma câmera.
    /// </summary>
    interface ICamera
    {
        /// <summary>
        /// Obtém o centro da tela.
        /// </summary>
        Vector2 ScreenCenter { get; }

        /// <summary>
        /// Obtém ou atribui o valor do zoom.
        /// </summary>
        float Zoom { get; set; }

        /// <summary>
        /// Obtém ou atribui o zoom mínimo.
        /// </summary>
        float MinZoom { get; set; }

        /// <summary>
        /// Obtém ou atribui o zoom máximo.
        /// </summary>
        float MaxZoom { get; set; }

        /// <summary>
        /// Obtém a largura da tela.
        /// </summary>
        float ScreenWidth { get; }

        /// <summary>
        /// Obtém a altura da tela.
        /// </summary>
        float ScreenHeight { get; }

        /// <summary>
        /// Obtém a view matrix.
        /// </summary>
        Matrix View { get; }

        /// <summary>
        /// Atualiza a câmera.
        /// </summary>
        /// <param name="gameTime">Informações de tempo do jogo.</param>
        void Update(GameTime gameTime);

        /// <summary>
        /// Reseta o zoom da câmera para 1.
        /// </summary>
        void ResetZoom();

        /// <summary>
        /// Reseta a rotação da câmera.
        /// </summary>
        void ResetRotation();
    }
}
