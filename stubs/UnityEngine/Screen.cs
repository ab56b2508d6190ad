// Stand-in for the Unity engine: the screen size, a setting since there is no screen.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Screen
    {
        private static int widthValue = FromEnvironment("XQ_SCREEN_WIDTH", 1920);
        private static int heightValue = FromEnvironment("XQ_SCREEN_HEIGHT", 1080);

        public static int width
        {
            get { return widthValue; }
            // Unity's Screen.width and Screen.height have no setters (the size changes through
            // Screen.SetResolution); this stub lets code assign them directly.
            set { widthValue = value; }
        }

        public static int height
        {
            get { return heightValue; }
            set { heightValue = value; }
        }

        private static int FromEnvironment(string variable, int fallback)
        {
            int value;
            string text = Environment.GetEnvironmentVariable(variable);
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value > 0)
            {
                return value;
            }
            return fallback;
        }
    }
}
