using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace meldeZo
{
    static class Config
    {
        public static GameState state = GameState.MainMenu;
        #region scale
        public const int TargetWidth = 2560;
        public const int TargetHeight = 1440;

        public static float XScale = 1f;
        public static float YScale = 1f;

        public static void RecalculateScale(float width, float height)
        {
            // Scale relative to a 2560x1440 design, so 1280x720 gives 0.5 on each axis.
            XScale = width / TargetWidth;
            YScale = height / TargetHeight;
        }
        #endregion

        #region Levels
        public static int Level = 1;
        #endregion

        #region random digits
        static readonly RNGCryptoServiceProvider _generator = new RNGCryptoServiceProvider();

        public static int BetterRandom(int minimumValue, int maximumValue)
        {
            // A single byte gives only 256 outcomes, so large ranges are not fully covered.
            byte[] randomNumber = new byte[1];

            _generator.GetBytes(randomNumber);
            double asciiValueOfRandomCharacter = Convert.ToDouble(randomNumber[0]);

            // We are using Math.Max, and substracting 0.00000000001, 
            // to ensure "multiplier" will always be between 0.0 and .99999999999
            // Otherwise, it's possible for it to be "1", which causes problems in our rounding.
            double multiplier = Math.Max(0, (asciiValueOfRandomCharacter / 255d) - 0.00000000001d);

            // We need to add one to the range, to allow for the rounding done with Math.Floor
            int range = maximumValue - minimumValue + 1;

            // Example: min 0 and max 5 give range 6; a byte of 128 gives about 0.502*6, which
            // floors to 3.
            double randomValueInRange = Math.Floor(multiplier * range);

            return (int)(minimumValue + randomValueInRange);
        } 
        #endregion
    }
}
