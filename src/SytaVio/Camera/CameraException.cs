using System;


namespace SytaVio.Camera
{
    /// <summary>
    /// Representa uma exceção que pode ocorrer quando estiver trabalhando com Camera.
    /// </summary>
    class CameraException : Exception
    {
        /// <summary>
        /// Construtor da classe CameraException que aceita uma message.
        /// </summary>
        /// <param name="message"></param>
        public CameraException(string message)
            : base(message)
        {
        }
    }
}
