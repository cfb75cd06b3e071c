namespace TaldeTec
{
    /// <summary>
    /// The phone permissions the app asks about. The engine stand-in has no permission prompt:
    /// the camera is granted unless HasCameraAccess is set to false (as when the user refused).
    /// </summary>
    public class PhoneAccess
    {
        private static PhoneAccess _instance;

        public static PhoneAccess Instance
        {
            get { return _instance ?? (_instance = new PhoneAccess()); }
        }

        public bool HasCameraAccess { get; set; } = true;
    }
}
