/*
 * Checks game rules in Composer, RockController and Config.BetterRandom against a shared
 * loaded-game fixture and one 2560x1440 world layer. Each test builds its own controllers from the
 * fixture's Device. Probe makes a circular 10x10 sprite to collide with. DealtSong makes a
 * composer whose whole melody is on screen, at minimum note size, in a fixed row. Collision
 * results are checked as plain integer codes.
 */
using System.Linq;
using MonoFireFly;
using Xunit;

namespace meldeZo.Tests
{
    public class RuleTests : IClassFixture<LoadedGame>
    {
        private readonly LoadedGame loaded;
        private readonly Layer world = new Layer(null, null, new XRectangle(0, 0, 2560, 1440));

        public RuleTests(LoadedGame loaded)
        {
            this.loaded = loaded;
            // xUnit creates a new instance for every test, so this static is reset to level 1
            // before each test runs.
            Config.Level = 1;
        }

        private Sprite Probe(XPoint at)
        {
            return new Sprite(null, null, new XSize(10, 10), world) { CIRCULAR = true, LOCATION = at };
        }

        private Composer DealtSong(int level)
        {
            var composer = new Composer(new Screen(loaded.Device), loaded.Device, world);
            composer.ChooseSong(level);
            // Every pending note is shown first, so notes holds the whole melody before it is
            // resized and placed.
            while (composer.Notes2Add > 0)
                composer.ShowNextNote();
            for (int i = 0; i < composer.NotesLeft; i++)
            {
                composer.notes[i].Resize(composer.NOTEMINSIZE, composer.NOTEMINSIZE);
                // Notes sit along y 300 at x 200, 600, 1000 and so on, each 400 apart from the
                // next.
                composer.notes[i].LOCATION = new XPoint(200 + 400 * i, 300);
            }
            return composer;
        }

        [Fact]
        public void ComposerCountsANoteInOrderAndFailsOneOutOfOrder()
        {
            var composer = DealtSong(1);
            // A probe at (2000, 1000), far from every note, must report 0.
            Assert.Equal(0, composer.CheckCollision(Probe(new XPoint(2000, 1000))));
            var second = composer.notes[1];
            // Touching the second note first gives code 2 and takes that note out of the list.
            Assert.Equal(2, composer.CheckCollision(Probe(second.LOCATION)));
            Assert.DoesNotContain(second, composer.notes);

            composer = DealtSong(1);
            Assert.Equal(1, composer.CheckCollision(Probe(composer.notes[0].LOCATION)));
            // The first hit removed notes[0], so this probe lands on the next note. Level 1 deals
            // three notes, so one is left after two in-order hits.
            Assert.Equal(1, composer.CheckCollision(Probe(composer.notes[0].LOCATION)));
            Assert.Equal(1, composer.NotesLeft);
        }

        [Theory]
        [InlineData(1, "0 1 2", "0 1 0")]
        [InlineData(2, "1 4 0 2", "0 1 2 0")]
        [InlineData(3, "2 6 4 2", "0 1 0 1")]
        [InlineData(4, "1 3 5 2 4", "0 2 1 1 0")]
        [InlineData(5, "3 5 3 6 4 2", "1 0 2 2 1 0")]
        public void ComposerDealsTheLevelsMelodyInOrder(int level, string heights, string lengths)
        {
            var composer = DealtSong(level);
            // Heights and lengths are joined with spaces and compared with the level's expected
            // strings.
            Assert.Equal(heights, string.Join(" ", composer.notes.Select(n => n.NOTEHEIGHT)));
            Assert.Equal(lengths, string.Join(" ", composer.notes.Select(n => n.NOTELENGTH)));
        }

        [Fact]
        public void RockControllerAddsTheChosenElementAwayFromThePoint()
        {
            var screen = new Screen(loaded.Device);
            var rocks = new RockController(screen, loaded.Device, world);
            rocks.AddElement(ElementType.Asteroid, new XPoint(1280, 720));
            rocks.AddElement(ElementType.Vortex, new XPoint(1280, 720));
            Assert.Equal(new[] { 1, 1 }, new[] { rocks.rocks.Count, rocks.vortexes.Count });
            for (int i = 0; i < 40; i++)
                rocks.AddElement(ElementType.Random, new XPoint(1280, 720));
            // With 40 random picks, both lists are expected to grow past one element.
            Assert.Equal(42, rocks.rocks.Count + rocks.vortexes.Count);
            Assert.True(rocks.rocks.Count > 1 && rocks.vortexes.Count > 1);
            Assert.Equal(42, screen.Children.Count);
            // Every added sprite must be at least 200 away from x 1280, the point given to
            // AddElement.
            Assert.All(screen.Children, s => Assert.True(System.Math.Abs(s.LOCATION.X - 1280) >= 200));
        }

        [Fact]
        public void AnywhereButKeepsInsideTheWindowAndOutOfTheBand()
        {
            var rocks = new RockController(null, null, world);
            var window = new XRectangle(100, 100, 800, 600);
            for (int i = 0; i < 300; i++)
            {
                // The window spans 100..900 by 100..700, and the point (500, 400) is excluded by
                // 100. That gives a band of 400..600 in x and 300..500 in y, with results kept 50
                // inside the window edges.
                XPoint p = rocks.AnywhereBut(window, new XPoint(500, 400), 100);
                Assert.InRange(p.X, 150, 850);
                Assert.InRange(p.Y, 150, 650);
                Assert.False(p.X > 400 && p.X < 600);
                Assert.False(p.Y > 300 && p.Y < 500);
            }
        }

        [Fact]
        public void RandomRotationSpeedIsNeverZeroAndWithinThePower()
        {
            var rocks = new RockController(null, null, world);
            var speeds = Enumerable.Range(0, 300).Select(i => rocks.RandomRotationSpeed(2)).Distinct().OrderBy(s => s);
            // Over 300 draws with power 2, exactly the values -2, -1, 1 and 2 must appear.
            Assert.Equal(new[] { -2, -1, 1, 2 }, speeds);
        }

        [Fact]
        public void RockHitBouncesVortexHitFlingsAndRockWins()
        {
            var rocks = new RockController(new Screen(loaded.Device), loaded.Device, world);
            rocks.AddElement(ElementType.Asteroid, new XPoint());
            rocks.AddElement(ElementType.Vortex, new XPoint());
            rocks.rocks[0].LOCATION = new XPoint(500, 500);
            rocks.vortexes[0].LOCATION = new XPoint(1500, 500);
            // The probe midway between the rock and the vortex touches neither and reports 0.
            Assert.Equal(0, rocks.CheckCollision(Probe(new XPoint(1000, 500))));
            Assert.Equal(1, rocks.CheckCollision(Probe(new XPoint(500, 500))));
            Assert.Equal(2, rocks.CheckCollision(Probe(new XPoint(1500, 500))));
            rocks.vortexes[0].LOCATION = new XPoint(500, 500);
            // With both sprites at (500, 500), the rock code 1 is returned rather than the vortex
            // code 2.
            Assert.Equal(1, rocks.CheckCollision(Probe(new XPoint(500, 500))));
        }

        [Fact]
        public void BetterRandomStaysInItsRangeAndReachesBothEnds()
        {
            // Both bounds are inclusive: 3000 draws over -3..2 must produce all six values.
            var values = Enumerable.Range(0, 3000).Select(i => Config.BetterRandom(-3, 2)).Distinct().OrderBy(v => v);
            Assert.Equal(new[] { -3, -2, -1, 0, 1, 2 }, values);
        }
    }
}
