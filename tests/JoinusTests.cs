using System;
using System.IO;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace meldeZo.Tests
{
    public class JoinusTests
    {
        [Fact]
        public void WinningLevelFiveShowsJoinusAndItsLinkOpensTheAddress()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            Config.Level = 5;
            int levelOnJoinus = 0;
            try
            {
                LevelTests.Play((a, composer, muncher) =>
                {
                    if (composer != null)
                        composer.notes[0].LOCATION = muncher.LOCATION;
                    if (a.Screen is ScreenJoinus && levelOnJoinus == 0)
                    {
                        levelOnJoinus = Config.Level;
                        a.Touch(TouchLocationState.Pressed, 2200, 1200);
                    }
                    return output.ToString().Contains("[intent]");
                }, 3000);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal(GameState.Win, Config.state);
            Assert.Equal(1, levelOnJoinus);
            Assert.Contains("[intent] android.intent.action.VIEW https://www.facebook.com/groups/000000000000000/", output.ToString());
        }
    }
}
