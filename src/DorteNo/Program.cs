using System;

namespace DorteNo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            using (DorteNoGame game = new DorteNoGame())
            {
                game.Run();
            }
        }
    }
}
