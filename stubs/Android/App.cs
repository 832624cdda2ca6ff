// Stand-in for Android's Android.App namespace, only the members the game calls: the activity's
// lifecycle runs around DesktopGL's blocking Game.Run, and dialogs are asked on the console.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        /// <summary>
        /// What the host calls to start the activity, as Android does when it launches the app.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        /// <summary>
        /// The game exists once its view is set: the stand-in hooks into it here. The activity is
        /// resumed on the game's first frame and paused when the game ends.
        /// </summary>
        public void SetContentView(View view)
        {
            var game = RunningGame;
            game.Components.Add(new AndroidDevice(game, this, OnResume));
            game.Exiting += (sender, args) => OnPause();
        }

        public void Finish()
        {
            RunningGame.Exit();
        }

        /// <summary>
        /// MonoGame keeps the running game in its internal static Game.Instance.
        /// </summary>
        private static Game RunningGame
        {
            get { return (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }
    }

    public class Application
    {
        public static Context Context { get; } = new Context();
    }

    public abstract class Dialog
    {
        public abstract void Show();
    }

    public class AlertDialog : Dialog
    {
        private string title, message;
        private List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons;

        /// <summary>
        /// Writes the dialog to the console and reads the pressed button's text from standard
        /// input; no input dismisses it.
        /// </summary>
        public override void Show()
        {
            Console.WriteLine("[dialog] " + title + " " + message);
            foreach (var button in buttons)
                Console.WriteLine("[dialog] button: " + button.Key);
            string answer = Console.ReadLine()?.Trim();
            foreach (var button in buttons)
            {
                if (string.Equals(button.Key, answer, StringComparison.OrdinalIgnoreCase))
                {
                    button.Value(this, new DialogClickEventArgs());
                    return;
                }
            }
        }

        public class Builder
        {
            private AlertDialog dialog = new AlertDialog { buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>() };

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialog.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.message = message;
                return this;
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(text, handler);
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(text, handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(text, handler);
            }

            private Builder AddButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
                return this;
            }

            public AlertDialog Create()
            {
                return dialog;
            }
        }
    }
}
