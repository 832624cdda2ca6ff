/*
 * Checks MonoFireFly on its own: collisions, movement by angle, wrapping at the layer's edges,
 * resizing, frame animation and the screen's drawing order. Plain sprites sit on a 2560x1440 layer
 * with no device or texture, since none of these paths draws. The animation and Screen checks take
 * the graphics device and Art from the shared LoadedGame.
 */
using MonoFireFly;
using Xunit;

namespace meldeZo.Tests
{
    public class MonoFireFlyTests : IClassFixture<LoadedGame>
    {
        private readonly LoadedGame loaded;
        /// <summary>
        /// Only the frame is read, by the sprites' wrapping; the null device and texture go unused.
        /// </summary>
        private readonly Layer world = new Layer(null, null, new XRectangle(0, 0, 2560, 1440));

        public MonoFireFlyTests(LoadedGame loaded)
        {
            this.loaded = loaded;
        }

        private Sprite At(int x, int y, int size = 100)
        {
            return new Sprite(null, null, new XSize(size, size), world) { LOCATION = new XPoint(x, y) };
        }

        [Fact]
        public void CircularSpritesCollideByDistanceOthersByRectangles()
        {
            // Centres 80 apart on each axis: the squares overlap, the circles (radius 50) do not.
            var a = At(500, 500);
            var b = At(580, 580);
            Assert.True(a.CheckCollision(b));
            a.CIRCULAR = true;
            // √(80² + 80²) ≈ 113 is not under 50 + 50, and only the caller's CIRCULAR flag picks
            // the circle test.
            Assert.False(a.CheckCollision(b));
            Assert.True(a.CheckCollision(At(560, 560)));
            // Neither sprite is circular, so rectangles are compared: 450–550 against 551–651 on x
            // do not overlap.
            Assert.False(At(500, 500).CheckCollision(At(601, 500)));
        }

        [Fact]
        public void MovesAlongAnAngleCounterClockwiseFromTheRight()
        {
            var s = At(500, 500);
            s.MoveInDirection(100, 90);
            Assert.Equal(new XPoint(500, 400), s.LOCATION);
            s.MoveInDirection(100, 0);
            Assert.Equal(new XPoint(600, 400), s.LOCATION);
            s.Rotate(90);
            s.Rotate(135);
            s.MoveInDirection(100);
            // ANGLE is now 90 + 135 = 225. Cos gives −70.7 on x and the negated sine +70.7 on y,
            // taking (600, 400) to about (529.3, 470.7), which LOCATION reports as (529, 471).
            Assert.Equal(new XPoint(529, 471), s.LOCATION);
        }

        [Fact]
        public void LeavingTheLayerComesBackInOnTheOppositeSide()
        {
            var s = At(2550, 10);
            s.Move(20, -20);
            // (2570, −10) is past Right 2560 and above Top 0, so it wraps to (10, 1430); then 10 −
            // 30 = −20 wraps to 2540.
            Assert.Equal(new XPoint(10, 1430), s.LOCATION);
            s.MoveInDirection(30, 180);
            Assert.Equal(new XPoint(2540, 1430), s.LOCATION);
        }

        [Fact]
        public void ResizingChangesTheSizeThatCollisionsUse()
        {
            var note = At(500, 500, 1024);
            note.CIRCULAR = true;
            note.Resize(0.5F);
            Assert.Equal(512, note.SIZE.Width);
            // Radii 256 + 1 exceed the distance of 200; after Resize(64, 64), radii 32 + 1 do not.
            Assert.True(note.CheckCollision(At(700, 500, 2)));
            note.Resize(64, 64);
            Assert.Equal(32, note.HALFWIDTH);
            Assert.False(note.CheckCollision(At(700, 500, 2)));
        }

        [Fact]
        public void AnimationPlaysTheRowsColumnsAndAOnceRowReturnsToRowZero()
        {
            var muncher = new AnimatedSprite(loaded.Device, Art.Muncher, world, 2, 4, 2.0, true);
            Assert.Equal(Art.Muncher.Width / 4, muncher.SIZE.Width);
            muncher.Animate(1.6);
            // At 2 fps each frame lasts 0.5 s, so 1.6 s gives three steps with 0.1 s left over.
            Assert.Equal(3, muncher.currentFrame);
            muncher.SetCurrentRow(1);
            muncher.Animate(1.0);
            Assert.Equal(new[] { 1, 2 }, new[] { muncher.currentRow, muncher.currentFrame });
            muncher.Animate(1.0);
            // SetCurrentRow cleared the leftover time, so two steps gave frame 2. Two more steps
            // reach 4 = columns, so the frame wraps to 0 and playRowOnce sends the row back to 0.
            Assert.Equal(new[] { 0, 0 }, new[] { muncher.currentRow, muncher.currentFrame });

            var vortex = new AnimatedSprite(loaded.Device, Art.Vortex, world, 1, 5, 8);
            vortex.Animate(0.75);
            // 0.75 s at 8 fps is six steps, which wrap once over five columns.
            Assert.Equal(1, vortex.currentFrame);
        }

        [Fact]
        public void ScreenDrawsByOrderThenAsAddedAndRemovesAll()
        {
            var screen = new Screen(loaded.Device);
            var back = new Layer(null, null, new XRectangle(0, 0, 10, 10));
            var text = new Text(null, world, null, new XPoint(), Microsoft.Xna.Framework.Color.Gold, "a");
            var muncher = At(1, 1);
            var note = At(2, 2);
            var rock = At(3, 3);
            screen.AddSprite(muncher, new XPoint(101, 119), 0, 25);
            screen.AddObject(text, 1);
            screen.AddLayer(back, -1);
            screen.AddSprite(note, new XPoint(5, 5));
            screen.AddSprite(rock, new XPoint(6, 6), 30);
            // The layer at z −1 comes first, then the two z 0 sprites as added, then z 1, then z
            // 25.
            Assert.Equal(new object[] { back, note, rock, text, muncher }, screen.Ordered());
            Assert.Equal(new XPoint(101, 119), muncher.LOCATION);
            Assert.Equal(30, rock.ANGLE);

            screen.Children.Remove(note);
            screen.RemoveObject(text);
            // Removing note from Children alone is enough, because Ordered drops it from the draw
            // list.
            Assert.Equal(new object[] { back, rock, muncher }, screen.Ordered());

            screen.RemoveAllObjects();
            Assert.Empty(screen.Ordered());
            Assert.Empty(screen.Children);
        }
    }
}
