// Stand-in for the fingers on the touch screen that EasyTouch reads (host commands of the EasyTouch stand-in): `pinch [PATH] DELTA` and `swipe PATH DX DY`, each played over a few frames.
using System.Globalization;
using StandIn;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    internal static class EasyTouchHostCommands
    {
        private const int Steps = 10;
        private const float FrameTime = 1f / 60f;

        /// <summary>
        /// `pinch PATH DELTA`: two fingers on the UI element at PATH move apart by DELTA pixels in all (negative: together),
        /// raising On_Pinch each frame and On_PinchEnd when they lift. Without PATH the fingers are over no UI element.
        /// </summary>
        [HostCommand("pinch")]
        private static string Pinch(string[] args)
        {
            float delta;
            if (args.Length < 1 || !float.TryParse(args[args.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out delta))
                return "usage: pinch [PATH] DELTA";

            GameObject target = null;
            // Without PATH the pinch is centred on the screen. With PATH the centre is the
            // object's world x and y read as pixels, which are screen pixels only on a
            // screen-space overlay canvas. EasyTouch itself reads real touch positions instead.
            Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
            if (args.Length > 1)
            {
                string path = string.Join(" ", args, 0, args.Length - 1);
                target = GameObject.Find(path);
                if (target == null)
                    return "no active object at " + path;
                center = new Vector2(target.transform.position.x, target.transform.position.y);
            }

            var touch = EasyTouch.instance;
            float distance = 200f;
            var first = new Finger { fingerIndex = 0, touchCount = 2, pickedUIElement = target };
            var second = new Finger { fingerIndex = 1, touchCount = 2, pickedUIElement = target };
            Place(first, second, center, distance, true);
            touch.SetFingers(new[] { first, second });

            var gesture = new Gesture { fingerIndex = -1, touchCount = 2, pickedUIElement = target, startPosition = center, position = center };
            try
            {
                // Each step is read with the frame time of the frame before it, the first one too.
                Player.Frame(FrameTime);
                // The fingers only spread or close along a horizontal line, in 10 equal steps of
                // delta/10 (pinch 50: from 200 to 250 px apart). No touch or twist events are
                // raised, unlike a real two-finger touch in EasyTouch.
                for (int i = 0; i < Steps; i++)
                {
                    distance += delta / Steps;
                    Place(first, second, center, distance, false);
                    gesture.deltaPinch = delta / Steps;
                    EasyTouch.RaisePinch(gesture);
                    Player.Frame(FrameTime);
                }
                gesture.deltaPinch = 0f;
                EasyTouch.RaisePinchEnd(gesture);
            }
            finally
            {
                touch.SetFingers(new Finger[0]);
            }
            Player.Frame(FrameTime);
            return string.Format(CultureInfo.InvariantCulture, "pinched {0} by {1} px", target != null ? target.name : "the screen", delta);
        }

        /// <summary>`swipe PATH DX DY`: one finger drags the QuickDrag object at PATH (or its nearest parent with one) by DX, DY.</summary>
        [HostCommand("swipe")]
        private static string Swipe(string[] args)
        {
            float dx, dy;
            if (args.Length < 3
                || !float.TryParse(args[args.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
                || !float.TryParse(args[args.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
                return "usage: swipe PATH DX DY";

            string path = string.Join(" ", args, 0, args.Length - 2);
            var target = GameObject.Find(path);
            if (target == null)
                return "no active object at " + path;
            var drag = target.GetComponentInParent<QuickDrag>();
            if (drag == null)
                return "no QuickDrag on " + path + " or its parents";
            if (!drag.isActiveAndEnabled)
                return "the QuickDrag on " + drag.name + " is disabled";

            var touch = EasyTouch.instance;
            var start = new Vector2(target.transform.position.x, target.transform.position.y);
            var step = new Vector2(dx / Steps, dy / Steps);
            var finger = new Finger { fingerIndex = 0, touchCount = 1, pickedUIElement = target, startPosition = start, position = start };
            var gesture = new Gesture { fingerIndex = 0, touchCount = 1, pickedUIElement = target, startPosition = start, position = start };
            touch.SetFingers(new[] { finger });
            try
            {
                // The drag calls QuickDrag directly rather than going through EasyTouch's touch
                // and drag events.
                drag.BeginDrag(gesture);
                for (int i = 0; i < Steps; i++)
                {
                    finger.position += step;
                    finger.deltaPosition = step;
                    gesture.position = finger.position;
                    gesture.deltaPosition = step;
                    drag.Drag(gesture);
                    Player.Frame(FrameTime);
                }
                gesture.deltaPosition = Vector2.zero;
                drag.EndDrag(gesture);
            }
            finally
            {
                touch.SetFingers(new Finger[0]);
            }
            Player.Frame(FrameTime);
            return string.Format(CultureInfo.InvariantCulture, "swiped {0} by ({1}, {2})", drag.name, dx, dy);
        }

        private static void Place(Finger first, Finger second, Vector2 center, float distance, bool isStart)
        {
            var half = new Vector2(distance / 2f, 0f);
            var oldFirst = first.position;
            var oldSecond = second.position;
            first.position = center - half;
            second.position = center + half;
            first.deltaPosition = isStart ? Vector2.zero : first.position - oldFirst;
            second.deltaPosition = isStart ? Vector2.zero : second.position - oldSecond;
            if (isStart)
            {
                first.startPosition = first.position;
                second.startPosition = second.position;
            }
        }
    }
}
