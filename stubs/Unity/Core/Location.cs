// Stand-in for UnityEngine.LocationService / Compass / Gyroscope (Unity engine): device sensors whose readings come from host commands (gps, compass).
using System;

namespace UnityEngine
{
    public class LocationService
    {
        LocationServiceStatus m_Status = LocationServiceStatus.Stopped;
        LocationInfo m_Device;      // where the device is (gps command)
        bool m_HasFix;
        LocationInfo m_LastData;

        public bool isEnabledByUser { get { return true; } }

        public LocationServiceStatus status { get { return m_Status; } }

        // The last place seen while the service ran (zeros before the first fix).
        public LocationInfo lastData { get { return m_LastData; } }

        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            m_Status = LocationServiceStatus.Running;
            if (m_HasFix) m_LastData = m_Device;
        }

        public void Stop()
        {
            m_Status = LocationServiceStatus.Stopped;
        }

        // The device is now at this place (host command gps).
        internal void SetDevice(double latitude, double longitude)
        {
            m_Device = new LocationInfo
            {
                latitude = (float)latitude,
                longitude = (float)longitude,
                timestamp = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds
            };
            m_HasFix = true;
            if (m_Status == LocationServiceStatus.Running) m_LastData = m_Device;
        }
    }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
        public double timestamp { get; internal set; }
    }

    public enum LocationServiceStatus
    {
        Stopped = 0,
        Initializing = 1,
        Running = 2,
        Failed = 3
    }

    public class Compass
    {
        float m_Heading;

        public bool enabled { get; set; }
        public float magneticHeading { get { return enabled ? m_Heading : 0f; } }

        // The device now points this way (host command compass).
        internal void SetHeading(float degrees)
        {
            m_Heading = ((degrees % 360f) + 360f) % 360f;
        }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }

        // The device lies still: no rotation.
        public Quaternion attitude { get { return Quaternion.identity; } }
    }
}
