/*
 * Checks the menu's first frames. At frame 2 the state is MainMenu with the theme playing, and a
 * tap at design point (300, 560) over frames 3 and 4 opens Instructions by frame 6. Back, held
 * from frame 6, returns to the menu, after which the script releases it and ends the run, so
 * OnPause must have run.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace meldeZo.Tests
{
    public class MenuTests
    {
        [Fact]
        public void TouchOnInstructionsOpensThemAndBackReturnsToTheMenu()
        {
            GameState first = GameState.Gameplay, touched = GameState.MainMenu;
            bool theme = false;
            var run = ScriptedActivity.Run((a, frame) =>
            {
                if (frame == 2) { first = Config.state; theme = MediaPlayer.State == MediaState.Playing; }
                if (frame == 3) a.Touch(TouchLocationState.Pressed, 300, 560);
                if (frame == 4) a.Touch(TouchLocationState.Released, 300, 560);
                if (frame == 6) { touched = Config.state; a.Key(Keys.Back, true); }
                if (Config.state == GameState.MainMenu && frame > 6) { a.Key(Keys.Back, false); return true; }
                return false;
            }, 200);
            Assert.Equal(GameState.MainMenu, first);
            Assert.True(theme);
            Assert.Equal(GameState.Instructions, touched);
            Assert.True(run.Frames < 200);
            Assert.True(run.Paused);
        }
    }
}
