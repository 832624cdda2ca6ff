/*
 * Drives whole levels through the running game: Play starts a level from the menu and hands each
 * frame's step the muncher and, while the notes move, the composer. The test tilts the muncher
 * once through the activity's sensor callback and fails level 1 by putting the second note on it.
 * It then wins the restarted level with the first note and expects level 2 in the Gameplay state.
 */
using Android.Hardware;
using Microsoft.Xna.Framework.Input.Touch;
using MonoFireFly;
using Xunit;

namespace meldeZo.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Plays the current level through the game: touches Play, keeps the muncher away from where
        /// the notes appear until they move, then hands the step the composer and the muncher.
        /// </summary>
        internal static ScriptedActivity Play(System.Func<ScriptedActivity, Composer, AnimatedSprite, bool> step, int maxFrames)
        {
            return ScriptedActivity.Run((a, frame) =>
            {
                if (frame == 2) a.Touch(TouchLocationState.Pressed, 300, 860);
                if (frame == 3) a.Touch(TouchLocationState.Released, 300, 860);
                var screen = a.Screen as ScreenGame;
                if (screen == null) return step(a, null, null);
                // Both are private fields of the game screen, read again each frame, so the new
                // composer of a restarted level is picked up.
                var composer = a.Field<Composer>(screen, "composer");
                var muncher = a.Field<AnimatedSprite>(screen, "muncher");
                // Moving means no notes are still waiting to be added, some are left, and the
                // first has started to move.
                bool moving = composer.Notes2Add == 0 && composer.NotesLeft > 0 && composer.notes[0].timetomove;
                if (!moving) muncher.LOCATION = new XPoint(2200, 1200);
                return step(a, moving ? composer : null, muncher);
            }, maxFrames);
        }

        [Fact]
        public void NotesOutOfOrderFailTheLevelAndInOrderWinIt()
        {
            Config.Level = 1;
            XPoint before = new XPoint(), after = new XPoint();
            int angle = 0, levelAfterFail = 0;
            Composer failed = null;
            var run = Play((a, composer, muncher) =>
            {
                if (composer == null) return Config.Level == 2;
                if (failed == null && before.X == 0)
                {
                    // The tilt reaches the muncher through Activity1 and Game1 as the sensor sends it.
                    before = muncher.LOCATION;
                    a.OnSensorChanged(new SensorEvent(new float[] { -4, 4, 0 }));
                }
                else if (failed == null && after.X == 0)
                {
                    after = muncher.LOCATION;
                    angle = muncher.ANGLE;
                    failed = composer;
                    composer.notes[1].LOCATION = muncher.LOCATION;
                }
                else if (composer != failed)
                {
                    // A composer other than the failed one means the level was restarted, and the
                    // level at that point must still be 1.
                    levelAfterFail = Config.Level;
                    composer.notes[0].LOCATION = muncher.LOCATION;
                }
                return false;
            }, 2400);
            // Values[1] = 4 moved x by +4 and Values[0] = −4 moved y by −4, which is right and up
            // on a screen whose y grows downward, so the muncher faces 45 degrees.
            Assert.Equal(new XPoint(before.X + 4, before.Y - 4), after);
            Assert.Equal(45, angle);
            Assert.Equal(1, levelAfterFail);
            Assert.Equal(2, Config.Level);
            Assert.Equal(GameState.Gameplay, Config.state);
            Assert.True(run.Frames < 2400);
        }
    }
}
