using Microsoft.Xna.Framework.Input;

namespace SytaVio.Control
{
    /// <summary>
    /// Representa a entrada do teclado: guarda o estado deste frame e o do frame anterior.
    /// </summary>
    static class KeyboardControl
    {
        // Estados do teclado.
        private static KeyboardState currentState;
        private static KeyboardState previousState;

        /// <summary>
        /// Lê o estado atual do teclado. Deve ser chamado uma vez por frame.
        /// </summary>
        public static void Update()
        {
            Update(Keyboard.GetState());
        }

        /// <summary>
        /// Guarda o estado dado como o estado atual.
        /// </summary>
        /// <param name="state">O estado do teclado.</param>
        public static void Update(KeyboardState state)
        {
            previousState = currentState;
            currentState = state;
        }

        /// <summary>
        /// Verifica se a tecla está pressionada.
        /// </summary>
        /// <param name="key">A tecla.</param>
        public static bool IsKeyDown(Keys key)
        {
            return currentState.IsKeyDown(key);
        }

        /// <summary>
        /// Verifica se a tecla foi pressionada neste frame e estava solta no anterior.
        /// </summary>
        /// <param name="key">A tecla.</param>
        public static bool IsKeyPressed(Keys key)
        {
            return currentState.IsKeyDown(key) && previousState.IsKeyUp(key);
        }
    }
}
