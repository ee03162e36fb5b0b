/*
 * Holds global settings as public static fields that any code can read or change at run time. They
 * cover the meter-to-pixel scale, screen size and centre, player and level counts, menu transition
 * times and colours, and content folder paths.
 */
using Microsoft.Xna.Framework;

namespace DorteNo
{
    public static class Config
    {
        public static Rectangle SafeArea;

        // Meters-to-pixels conversion constant
        public static float MeterInPx = 64;

        // Screen properties
        public static int ScreenWidth = 1280;
        public static int ScreenHeight = 720;
        /// <summary>
        /// Computed once during static initialisation from the two fields above, which are set
        /// first because static initialisers run in textual order: (1280, 720) / 2 = (640, 360).
        /// Changing ScreenWidth or ScreenHeight later does not update it.
        /// </summary>
        public static Vector2 ScreenCenter = new Vector2(ScreenWidth, ScreenHeight) / 2f;

        // Game properties
        public static int PlayerNumber = 4;
        public static int LevelNumber = 4;

        // User Interface properties
        public static float TransitionOnTime = 0.5f;
        public static float TransitionOffTime = 0.5f;
        public static Color MenuEntryColor = Color.White;
        public static Color MenuEntrySelectedColor = new Color(51, 0, 102);
        public static Color TitleColor = new Color(51, 0, 102);
        public static Color TextColor = Color.White;


        // Content folders
        public static string BackgroundsSpritesPath = @"Sprites\Backgrounds\";

        public static string ThemesPath = @"Songs/";

        public static string CharactersSoundsPath = @"Sounds\Characters\";
        public static string LevelsSoundsPath = @"Sounds\Levels\";
        public static string MapObjectsSoundsPath = @"Sounds\MapObjects\";
        public static string ItemsSoundsPath = @"Sounds\Items\";
        public static string ScreenManagerSoundsPath = @"Sounds\ScreenManager\";

        public static string GameFontsPath = @"Fonts/Game/";
        public static string UserInterfaceFontsPath = @"Fonts/UserInterface/";
    }
}
