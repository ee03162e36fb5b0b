using System;


namespace SytaVio.Animation
{
    /// <summary>
    /// Representa uma exceção que pode ocorrer quando estiver trabalhando com Animation.
    /// </summary>
    class AnimationException : Exception
    {
        /// <summary>
        /// Construtor da classe AnimationException que aceita uma message.
        /// </summary>
        /// <param name="message"></param>
        public AnimationException(string message)
            : base(message)
        {
        }
    }
}
