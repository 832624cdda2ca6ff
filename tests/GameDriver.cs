using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using meldeZo;
using Xunit;

// MonoGame allows one Game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace meldeZo.Tests
{
    /// <summary>
    /// Starts Activity1 as the launcher does and calls a script once a frame on the game's thread,
    /// until the script returns true or the game ends. The script sees the frame's number.
    /// </summary>
    class ScriptedActivity : Activity1
    {
        public int Frames;
        public bool Paused;
        public Game1 Game;
        private readonly Func<ScriptedActivity, int, bool> script;

        public ScriptedActivity(Func<ScriptedActivity, int, bool> script)
        {
            this.script = script;
        }

        public static ScriptedActivity Run(Func<ScriptedActivity, int, bool> script, int maxFrames = 3000)
        {
            var activity = new ScriptedActivity((a, frame) => script(a, frame) || frame >= maxFrames);
            activity.PerformCreate(null);
            return activity;
        }

        protected override void OnResume()
        {
            base.OnResume();
            Game = (Game1)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Game.Components.Add(new Script(this));
        }

        protected override void OnPause()
        {
            base.OnPause();
            Paused = true;
        }

        public T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public ScreenBase Screen
        {
            get { return Field<ScreenBase>(Game, "screenbase"); }
        }

        /// <summary>
        /// A touch at a point of the 2560x1440 design, in window pixels as a finger gives it.
        /// </summary>
        public void Touch(TouchLocationState state, float x, float y)
        {
            typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, null,
                new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null)
                .Invoke(null, new object[] { 7, state, new Vector2(x * Game.GraphicsDevice.Viewport.Width / Config.TargetWidth,
                    y * Game.GraphicsDevice.Viewport.Height / Config.TargetHeight) });
        }

        public void Key(Keys key, bool down)
        {
            var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (down) keys.Add(key);
            else keys.Remove(key);
        }

        class Script : GameComponent
        {
            private readonly ScriptedActivity activity;

            public Script(ScriptedActivity activity) : base(activity.Game)
            {
                this.activity = activity;
            }

            public override void Update(GameTime gameTime)
            {
                if (activity.script(activity, ++activity.Frames))
                    Game.Exit();
            }
        }
    }
}

namespace meldeZo.Tests
{
    /// <summary>
    /// A Game1 run for one frame, so that the graphics device exists and Art is loaded. It is not
    /// disposed: disposing a DesktopGL game crashes the next one in the same process (in SDL's GL
    /// context deletion).
    /// </summary>
    public class LoadedGame
    {
        public readonly Game1 Game = new Game1();

        public LoadedGame()
        {
            Game.RunOneFrame();
        }

        public Microsoft.Xna.Framework.Graphics.GraphicsDevice Device
        {
            get { return Game.GraphicsDevice; }
        }
    }
}
