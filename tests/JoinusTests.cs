/*
 * Plays level 5 to a win by putting the first moving note on the muncher each frame. Then, on the
 * Joinus screen, it records the level in that screen's first frame and holds a finger on the link.
 * The game must end in the Win state with the level back at 1, and the held link must write
 * exactly one intent line to the captured console.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace meldeZo.Tests
{
    public class JoinusTests
    {
        [Fact]
        public void WinningLevelFiveShowsJoinusAndHoldingItsLinkOpensTheAddressOnce()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            Config.Level = 5;
            int levelOnJoinus = 0, framesOnJoinus = 0;
            try
            {
                LevelTests.Play((a, composer, muncher) =>
                {
                    // Play passes a composer only in frames when the notes move, so nothing is
                    // placed before then.
                    if (composer != null)
                        composer.notes[0].LOCATION = muncher.LOCATION;
                    if (!(a.Screen is ScreenJoinus)) return false;
                    // A frame after the screen shows, the finger lands on the link and stays for ten frames.
                    if (framesOnJoinus++ == 0) levelOnJoinus = Config.Level;
                    else a.Touch(framesOnJoinus == 2 ? TouchLocationState.Pressed : TouchLocationState.Moved, 2200, 1200);
                    return framesOnJoinus == 12;
                }, 3000);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal(GameState.Win, Config.state);
            Assert.Equal(1, levelOnJoinus);
            Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("[intent]"));
            Assert.Contains("[intent] android.intent.action.VIEW https://www.facebook.com/groups/000000000000000/", output.ToString());
        }
    }
}
