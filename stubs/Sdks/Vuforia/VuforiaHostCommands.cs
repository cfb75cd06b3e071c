// Stand-in for what a person does to Vuforia's camera (host commands of the Vuforia stand-in): `track TARGET` holds an image target in front of the device camera, `untrack TARGET` takes it away.
using System.Linq;
using StandIn;

namespace Vuforia
{
    internal static class VuforiaHostCommands
    {
        [HostCommand("track")]
        private static string Track(string[] args)
        {
            return Show(args, true);
        }

        [HostCommand("untrack")]
        private static string Untrack(string[] args)
        {
            return Show(args, false);
        }

        private static string Show(string[] args, bool inView)
        {
            if (args.Length < 1)
                return inView ? "usage: track TARGET" : "usage: untrack TARGET";
            // Any name is put in view, even one no enabled target has, and it matches regardless
            // of case; a real camera sees only printed images.
            string name = string.Join(" ", args);
            VuforiaARController.Instance.SetInView(name, inView);

            string known = string.Join(", ", TrackableBehaviour.Enabled.Select(t => t.TrackableName).Distinct());
            bool exists = TrackableBehaviour.Enabled.Any(t => string.Equals(t.TrackableName, name, System.StringComparison.OrdinalIgnoreCase));
            var arCamera = UnityEngine.Object.FindObjectOfType<VuforiaBehaviour>();
            bool running = CameraDevice.Instance.IsRunning && arCamera != null && arCamera.isActiveAndEnabled;
            string state = inView ? "image target " + name + " is in front of the camera" : "image target " + name + " taken away from the camera";
            if (!running)
                state += " (the AR camera is off: nothing is tracked until it runs)";
            else if (!exists)
                state += " (no enabled image target has that name; enabled: " + (known.Length > 0 ? known : "none") + ")";
            return state;
        }
    }
}
