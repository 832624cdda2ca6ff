/*
 * Presses Back at frame 2 and answers the resulting exit dialog with "Yes" from redirected
 * standard input. The dialog's text must reach the captured console, the run must end before its
 * 600-frame cap, and the game's exit must have paused the activity.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace meldeZo.Tests
{
    public class ExitTests
    {
        [Fact]
        public void BackOnTheMenuAsksToExitAndYesEndsTheGame()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            Console.SetIn(new StringReader("Yes\n"));
            ScriptedActivity run;
            try
            {
                run = ScriptedActivity.Run((a, frame) =>
                {
                    if (frame == 2) a.Key(Keys.Back, true);
                    return false;
                }, 600);
                // Keyboard's key list is static, so Back would otherwise stay held into the next
                // test's game.
                run.Key(Keys.Back, false);
            }
            finally
            {
                Console.SetOut(console);
                Console.SetIn(new StringReader(""));
            }
            Assert.Contains("Exit game?", output.ToString());
            Assert.True(run.Frames < 600);
            Assert.True(run.Paused);
        }
    }
}
