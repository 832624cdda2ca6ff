// Stand-in for Android's Android.Hardware namespace, only the members the game calls. Readings come
// from AndroidDevice, which stands in for the accelerometer.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public enum SensorType
    {
        Accelerometer = 1
    }

    public enum SensorDelay
    {
        Ui = 2
    }

    public enum SensorStatus
    {
    }

    public class Sensor
    {
    }

    public class SensorEvent
    {
        /// <summary>
        /// The accelerometer's x, y and z in m/s².
        /// </summary>
        public IList<float> Values { get; }

        public SensorEvent(float[] values)
        {
            Values = values;
        }
    }

    public interface ISensorEventListener
    {
        void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    public class SensorManager
    {
        private readonly List<ISensorEventListener> listeners = new List<ISensorEventListener>();

        public Sensor GetDefaultSensor(SensorType type)
        {
            return new Sensor();
        }

        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rate)
        {
            listeners.Add(listener);
            return true;
        }

        public void UnregisterListener(ISensorEventListener listener)
        {
            listeners.Remove(listener);
        }

        internal void Report(SensorEvent e)
        {
            foreach (var listener in listeners.ToArray())
                listener.OnSensorChanged(e);
        }
    }
}
