// Stand-in for Android's Android.Content namespace, only the members the game calls. Starting an
// activity writes the intent's action and address to standard output.
using System;
using Android.Hardware;

namespace Android.Content
{
    public class Context
    {
        public const string SensorService = "sensor";

        private SensorManager sensorManager;

        public object GetSystemService(string name)
        {
            if (name == SensorService)
                return sensorManager ??= new SensorManager();
            return null;
        }

        public void StartActivity(Intent intent)
        {
            Console.WriteLine("[intent] " + intent.Action + " " + intent.Data);
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public string Action { get; }
        public Android.Net.Uri Data { get; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            // Flags are dropped and the same intent is returned; Android's AddFlags adds them to
            // the intent's flags.
            return this;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        Landscape = 0
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenLayout = 0x100
    }
}
