// Stand-in for the phone itself, the desktop way. Once a frame, on the game's thread, it resumes the
// activity on the first frame, hands the left mouse button to TouchPanel as a touch (DesktopGL feeds
// it none, and its AddEvent is internal) and reports the arrow keys as the accelerometer's tilt.
using System;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Hardware;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Android.App
{
    internal class AndroidDevice : GameComponent
    {
        /// <summary>
        /// The tilt in m/s² that a held arrow key reports.
        /// </summary>
        private const float Tilt = 4f;

        private static readonly MethodInfo addTouchEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        private readonly Activity activity;
        private readonly Action resume;
        private bool resumed;
        private bool touching;

        public AndroidDevice(Game game, Activity activity, Action resume) : base(game)
        {
            this.activity = activity;
            this.resume = resume;
        }

        public override void Update(GameTime gameTime)
        {
            if (!resumed)
            {
                resumed = true;
                resume();
            }

            MouseState mouse = Mouse.GetState();
            bool pressed = mouse.LeftButton == ButtonState.Pressed;
            if (pressed || touching)
            {
                TouchLocationState state = !pressed ? TouchLocationState.Released
                    : touching ? TouchLocationState.Moved : TouchLocationState.Pressed;
                addTouchEvent.Invoke(null, new object[] { 1, state, new Vector2(mouse.X, mouse.Y) });
                touching = pressed;
            }

            // The game runs in landscape: Values[1] moves the muncher along x, Values[0] along y.
            KeyboardState keys = Keyboard.GetState();
            float[] values = new float[3];
            if (keys.IsKeyDown(Keys.Right)) values[1] += Tilt;
            if (keys.IsKeyDown(Keys.Left)) values[1] -= Tilt;
            if (keys.IsKeyDown(Keys.Down)) values[0] += Tilt;
            if (keys.IsKeyDown(Keys.Up)) values[0] -= Tilt;
            ((SensorManager)activity.GetSystemService(Context.SensorService)).Report(new SensorEvent(values));
        }
    }
}
