/*
 * Hosts the game on Android and feeds it accelerometer readings. On creation it resets the game
 * state to the main menu, builds a Game1, subscribes its AcceleratorChanged handler, shows the
 * game's view and starts the loop. Sensor readings reach OnSensorChanged and are passed on under a
 * lock to whatever handlers are subscribed. The listener is registered in OnResume and removed in
 * OnPause, so readings arrive only while the activity is in the foreground.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Microsoft.Xna.Framework;
using Android.Hardware;

namespace meldeZo
{
    [Activity(
        Label = "meldeZo",
        MainLauncher = true,
        Icon = "@drawable/icon",
        Theme = "@style/Theme.Splash",
        AlwaysRetainTaskState = true,
        LaunchMode = LaunchMode.SingleInstance,
        ScreenOrientation = ScreenOrientation.Landscape,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenLayout)]
    public class Activity1 : AndroidGameActivity, ISensorEventListener
    {
        private SensorManager _sensorManager;
        private static readonly object _syncLock = new object();
        public EventHandler eventAcceleratorChanged;

        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
        {

        }
        public void OnSensorChanged(SensorEvent e)
        {
            lock (_syncLock)
            {
                if (this.eventAcceleratorChanged != null)
                {
                    // The SensorEvent itself is passed as the sender, so a handler must cast the
                    // sender back to SensorEvent to read its values; the EventArgs carries
                    // nothing.
                    this.eventAcceleratorChanged(e, new EventArgs());
                }
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Config.state = GameState.MainMenu;
            var game = new Game1();
            this._sensorManager = (SensorManager)GetSystemService(Context.SensorService);
            this.eventAcceleratorChanged += new EventHandler(game.AcceleratorChanged);

            SetContentView((View)game.Services.GetService(typeof(View)));

            game.Run();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // UI rate is a slow sensor delay, enough for steering.
            this._sensorManager.RegisterListener(this, this._sensorManager.GetDefaultSensor(SensorType.Accelerometer), SensorDelay.Ui);
        }

        protected override void OnPause()
        {
            base.OnPause();
            this._sensorManager.UnregisterListener(this);
        }
    }
}
