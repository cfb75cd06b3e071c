// Stand-in for a person looking at and touching the UI (no Unity counterpart): the host commands screen, click, type and drag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StandIn
{
    /// <summary>The object the host's finger is on (set from press until the frame after release).</summary>
    internal static class UiPointer
    {
        internal static GameObject Over;
    }

    public static class UiCommands
    {
        const float Step = 1f / 60f;

        // ---- finding objects ----

        static string PathOf(Transform t)
        {
            var parts = new List<string>();
            for (; t != null; t = t.parent) parts.Add(t.name);
            parts.Reverse();
            return string.Join("/", parts);
        }

        /// <summary>Every active object, roots in scene order, each followed by its subtree.</summary>
        static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
                if (t.parent == null) Collect(t, list);
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            if (!t.gameObject.activeInHierarchy) return;
            list.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), list);
        }

        /// <summary>The active object at PATH (from its root), or else the only one whose path ends with PATH (a name alone works when unique; PATH#N picks the N-th).</summary>
        static GameObject Resolve(string path, out string error)
        {
            error = null;
            path = (path ?? "").Trim().Trim('/');
            if (path.Length == 0) { error = "no path given"; return null; }
            var all = ActiveObjects();
            foreach (var go in all)
                if (PathOf(go.transform) == path) return go;
            // PATH#N: the Nth (from 1) of the objects that PATH names, for clones of one name.
            int hash = path.LastIndexOf('#'), nth = 0;
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
            var matches = all.Where(go => PathOf(go.transform) == path || PathOf(go.transform).EndsWith("/" + path, StringComparison.Ordinal)).ToList();
            if (nth > 0 && nth <= matches.Count) return matches[nth - 1];
            if (matches.Count == 1) return matches[0];
            if (matches.Count == 0)
            {
                error = "no active object at " + path;
                return null;
            }
            error = path + " is ambiguous: " + string.Join(", ", matches.Take(6).Select(go => PathOf(go.transform)))
                + (matches.Count > 6 ? ", ..." : "");
            return null;
        }

        // ---- screen ----

        static string Quote(string s)
        {
            s = s ?? "";
            s = s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n");
            if (s.Length > 160) s = s.Substring(0, 157) + "...";
            return "\"" + s + "\"";
        }

        static string Named(UnityEngine.Object o) { return o.name.Length > 0 ? o.name : "(unnamed)"; }

        static string Num(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

        /// <summary>What the object shows or offers, or "" when nothing worth a line.</summary>
        static string Describe(GameObject go, HashSet<Text> inputLabels)
        {
            var parts = new List<string>();
            foreach (var c in go.GetComponents<Component>())
            {
                var b = c as Behaviour;
                if (b != null && !b.enabled) continue;
                switch (c)
                {
                    case InputField input:
                        {
                            var s = "input " + Quote(input.inputType == InputField.InputType.Password ? new string('*', input.text.Length) : input.text);
                            if (input.text.Length == 0 && input.placeholder is Text ph && ph.enabled) s += " placeholder " + Quote(ph.text);
                            if (!input.IsInteractable() || input.readOnly) s += " (disabled)";
                            parts.Add(s);
                            break;
                        }
                    case Text text:
                        if (!inputLabels.Contains(text) && text.text.Trim().Length > 0) parts.Add(Quote(text.text));
                        break;
                    case Toggle toggle:
                        parts.Add("toggle " + (toggle.isOn ? "on" : "off") + (toggle.IsInteractable() ? "" : " (disabled)"));
                        break;
                    case Button button:
                        parts.Add("button" + (button.IsInteractable() ? "" : " (disabled)"));
                        break;
                    case Slider slider:
                        parts.Add("slider " + Num(slider.value) + (slider.minValue != 0f || slider.maxValue != 1f ? " of " + Num(slider.minValue) + ".." + Num(slider.maxValue) : ""));
                        break;
                    case ScrollRect scroll:
                        parts.Add("scroll" + (scroll.horizontal ? " x " + Num(scroll.horizontalNormalizedPosition) : "")
                            + (scroll.vertical ? " y " + Num(scroll.verticalNormalizedPosition) : ""));
                        break;
                    case Image image:
                        if (image.overrideSprite != null)
                            parts.Add("image " + Named(image.overrideSprite)
                                + (image.type == Image.Type.Filled && image.fillAmount < 1f ? " fill " + Num(image.fillAmount) : "")
                                + (image.material != image.defaultMaterial ? " material " + Named(image.material) : ""));
                        break;
                    case RawImage raw:
                        if (raw.texture != null) parts.Add("image " + Named(raw.texture));
                        break;
                    case CanvasGroup group:
                        if (group.alpha <= 0f) parts.Add("(transparent)");
                        if (!group.interactable) parts.Add("(group not interactable)");
                        if (!group.blocksRaycasts) parts.Add("(group passes touches)");
                        break;
                }
            }
            // Other click receivers (EventTrigger listeners, the app's own IPointerClickHandler views).
            bool standard = go.GetComponent<Button>() != null || go.GetComponent<Toggle>() != null || go.GetComponent<InputField>() != null;
            if (!standard && ExecuteEvents.CanHandleEvent<IPointerClickHandler>(go)) parts.Add("[click]");
            if (parts.Count > 0 && !ReceivesTouches(go) && (standard || parts.Contains("[click]"))) parts.Add("(touch off)");
            // Hidden by a zero scale, as some screens hide parts while keeping them active.
            if (go.transform.localScale == Vector3.zero) parts.Add("(scale 0)");
            // Drawn larger or smaller, as a picker's chosen row.
            else if (parts.Count > 0 && go.transform.localScale != Vector3.one) parts.Add("(scale " + Num(go.transform.localScale.x) + ")");
            return string.Join(" ", parts);
        }

        // screen [PATH]: the active UI (objects showing text, input, toggles, buttons, images, sliders, scroll views, or taking
        // clicks), one line per object: its path indented by depth, then what it shows. Objects with nothing to show appear
        // only as the parents of ones that do.
        [HostCommand("screen")]
        static string ScreenCommand(string[] args)
        {
            Canvas.UpdateRootCanvases();
            List<GameObject> roots;
            if (args.Length > 0)
            {
                var go = Resolve(string.Join(" ", args), out var error);
                if (go == null) return "screen: " + error;
                roots = new List<GameObject> { go };
            }
            else
            {
                roots = ActiveObjects().Where(g => g.transform.parent == null).ToList();
            }

            var inputLabels = new HashSet<Text>();
            foreach (var input in UnityEngine.Object.FindObjectsOfType<InputField>())
            {
                if (input.textComponent != null) inputLabels.Add(input.textComponent);
                if (input.placeholder is Text ph) inputLabels.Add(ph);
            }

            var sb = new StringBuilder();
            foreach (var root in roots)
            {
                var lines = new List<string>();
                Print(root.transform, 0, inputLabels, lines);
                foreach (var line in lines) sb.AppendLine(line);
            }
            if (sb.Length == 0) return "(no UI shown)";
            return sb.ToString().TrimEnd('\n', '\r');
        }

        /// <summary>Adds the object's line and its children's; returns false (adding nothing) when the subtree shows nothing.</summary>
        static bool Print(Transform t, int depth, HashSet<Text> inputLabels, List<string> lines)
        {
            if (!t.gameObject.activeInHierarchy) return false;
            string what = Describe(t.gameObject, inputLabels);
            int at = lines.Count;
            bool any = false;
            for (int i = 0; i < t.childCount; i++)
                any |= Print(t.GetChild(i), depth + 1, inputLabels, lines);
            if (what.Length == 0 && !any) return false;
            lines.Insert(at, new string(' ', depth * 2) + PathOf(t) + (what.Length > 0 ? "  " + what : ""));
            return true;
        }

        // ---- pointer ----

        /// <summary>
        /// Whether a touch on the object reaches it: no CanvasGroup above stops raycasts, and its own graphic is a raycast
        /// target (an object without a graphic of its own: one of its children's is). An object without any graphic, as a
        /// plain view file may leave it, counts as touchable.
        /// </summary>
        static bool ReceivesTouches(GameObject go)
        {
            if (!CanvasGroup.AllowsRaycasts(go.transform)) return false;
            var graphics = go.GetComponents<Graphic>().Where(g => g.enabled).ToList();
            if (graphics.Count == 0) graphics = go.GetComponentsInChildren<Graphic>(false).Where(g => g.enabled).ToList();
            return graphics.Count == 0 || graphics.Any(g => g.raycastTarget);
        }

        /// <summary>The screen point at the middle of the object's rect (under a screen-space canvas world units are pixels).</summary>
        static Vector2 ScreenPoint(GameObject go)
        {
            var rt = go.transform as RectTransform;
            // an object in the 3D world (no canvas above it): where the camera above it, or the main one, shows it
            var camera = go.GetComponentInParent<Canvas>() == null ? go.GetComponentInParent<Camera>() ?? Camera.main : null;
            if (camera != null) return camera.WorldToScreenPoint(go.transform.position);
            if (rt == null) return new Vector2(go.transform.position.x, go.transform.position.y);
            var corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            var mid = (corners[0] + corners[2]) * 0.5f;
            return new Vector2(mid.x, mid.y);
        }

        /// <summary>Runs frames until the queued finger states are used up.</summary>
        static void RunQueued()
        {
            do Player.Frame(Step); while (Pointer.Pending > 0);
        }

        /// <summary>A finger press as the event system sends it: enter, deselect if needed, down (to the object or the nearest
        /// parent that takes it), and a potential drag for the nearest drag receiver.</summary>
        static void Press(GameObject go, PointerEventData ev)
        {
            UiPointer.Over = go;
            for (var t = go.transform; t != null; t = t.parent) ExecuteEvents.Execute(t.gameObject, ev, ExecuteEvents.pointerEnterHandler);
            ev.pointerEnter = go;
            var es = EventSystem.current;
            if (es != null && ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject)
                es.SetSelectedGameObject(null, ev);
            ev.eligibleForClick = true;
            ev.delta = Vector2.zero;
            ev.dragging = false;
            ev.pressPosition = ev.position;
            ev.pointerPressRaycast = ev.pointerCurrentRaycast;
            var press = ExecuteEvents.ExecuteHierarchy(go, ev, ExecuteEvents.pointerDownHandler);
            if (press == null) press = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            ev.pointerPress = press;
            ev.rawPointerPress = go;
            ev.clickTime = Time.unscaledTime;
            ev.clickCount = 1;
            ev.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (ev.pointerDrag != null) ExecuteEvents.Execute(ev.pointerDrag, ev, ExecuteEvents.initializePotentialDrag);
        }

        /// <summary>The finger moves to p: the first move begins the drag (a press on another object than the dragged one
        /// is no longer a click), every move drags.</summary>
        static void Move(PointerEventData ev, Vector2 p)
        {
            ev.delta = p - ev.position;
            ev.position = p;
            if (ev.pointerDrag == null) return;
            if (!ev.dragging)
            {
                ExecuteEvents.Execute(ev.pointerDrag, ev, ExecuteEvents.beginDragHandler);
                ev.dragging = true;
                if (ev.pointerPress != ev.pointerDrag)
                {
                    ExecuteEvents.Execute(ev.pointerPress, ev, ExecuteEvents.pointerUpHandler);
                    ev.eligibleForClick = false;
                    ev.pointerPress = null;
                    ev.rawPointerPress = null;
                }
            }
            ExecuteEvents.Execute(ev.pointerDrag, ev, ExecuteEvents.dragHandler);
        }

        /// <summary>The finger lifts: up to the pressed object, a drag ends (drop, end drag), then the click goes to the
        /// pressed object if the finger is still on it and it is the nearest click receiver there; then the finger leaves.
        /// Returns the object that took the click, or null.</summary>
        static GameObject Release(GameObject go, PointerEventData ev)
        {
            ev.delta = Vector2.zero;
            ExecuteEvents.Execute(ev.pointerPress, ev, ExecuteEvents.pointerUpHandler);
            bool stillOver = go != null && go.activeInHierarchy && (!ev.dragging || RectTransformUtility.RectangleContainsScreenPoint(go.transform as RectTransform, ev.position, null));
            var clickHandler = stillOver ? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go) : null;
            if (ev.pointerDrag != null && ev.dragging)
            {
                if (stillOver) ExecuteEvents.ExecuteHierarchy(go, ev, ExecuteEvents.dropHandler);
                ExecuteEvents.Execute(ev.pointerDrag, ev, ExecuteEvents.endDragHandler);
            }
            GameObject clicked = null;
            if (clickHandler != null && ev.pointerPress == clickHandler && ev.eligibleForClick)
            {
                ExecuteEvents.Execute(ev.pointerPress, ev, ExecuteEvents.pointerClickHandler);
                clicked = clickHandler;
            }
            ev.eligibleForClick = false;
            ev.pointerPress = null;
            ev.rawPointerPress = null;
            ev.pointerDrag = null;
            ev.dragging = false;
            for (var t = go != null ? go.transform : null; t != null; t = t.parent)
                ExecuteEvents.Execute(t.gameObject, ev, ExecuteEvents.pointerExitHandler);
            ev.pointerEnter = null;
            return clicked;
        }

        static PointerEventData NewPointer(GameObject go, Vector2 p)
        {
            var ev = new PointerEventData(EventSystem.current)
            {
                pointerId = 0,
                position = p,
                button = PointerEventData.InputButton.Left
            };
            var raycaster = go.GetComponentInParent<BaseRaycaster>();
            ev.pointerCurrentRaycast = new RaycastResult
            {
                gameObject = go,
                module = raycaster,
                screenPosition = p,
                worldPosition = go.transform.position
            };
            return ev;
        }

        /// <summary>Resolves and checks a target for the pointer commands.</summary>
        static GameObject Target(string command, string path, out string error)
        {
            var go = Resolve(path, out error);
            if (go == null) { error = command + ": " + error; return null; }
            if (!ReceivesTouches(go))
            {
                error = command + ": " + PathOf(go.transform) + " doesn't take touches (raycastTarget or CanvasGroup.blocksRaycasts is off)";
                return null;
            }
            return go;
        }

        /// <summary>A tap over two frames (press, then release); returns the object that took the click.</summary>
        static GameObject Tap(GameObject go)
        {
            Canvas.UpdateRootCanvases();
            var p = ScreenPoint(go);
            var ev = NewPointer(go, p);
            GameObject clicked = null;
            try
            {
                Pointer.Enqueue(p);
                Player.Post(() => Press(go, ev));
                RunQueued();
                Pointer.Enqueue();
                Player.Post(() => clicked = Release(go, ev));
                RunQueued();
            }
            finally
            {
                UiPointer.Over = null;
            }
            return clicked;
        }

        // click PATH: tap the object: pointer down/up/click as the event system sends them, over two frames.
        [HostCommand("click")]
        static string Click(string[] args)
        {
            if (args.Length < 1) return "usage: click PATH";
            var go = Target("click", string.Join(" ", args), out var error);
            if (go == null) return error;
            string path = PathOf(go.transform);
            var clicked = Tap(go);
            if (clicked == null) return "click " + path + ": nothing took the click";
            var what = ClickReceiver(clicked);
            return "click " + path + (clicked == go ? "" : " -> " + PathOf(clicked.transform)) + (what.Length > 0 ? " (" + what + ")" : "");
        }

        static string ClickReceiver(GameObject go)
        {
            var sel = go.GetComponent<Selectable>();
            if (sel != null && (sel is Button || sel is Toggle || sel is InputField))
                return sel.GetType().Name + (sel.IsInteractable() ? "" : ", not interactable")
                    + (sel is Toggle toggle ? ", " + (toggle.isOn ? "on" : "off") : "");
            var handler = go.GetComponents<Component>().FirstOrDefault(c => c is IPointerClickHandler);
            return handler != null ? handler.GetType().Name : "";
        }

        // type PATH TEXT: tap the input field, replace its text character by character (each through onValidateInput or the
        // built-in validation and the character limit, each firing onValueChanged), then press the keyboard's Done
        // (touchScreenKeyboard.status Done, onEndEdit).
        [HostCommand("type")]
        static string TypeCommand(string[] args)
        {
            if (args.Length < 1) return "usage: type PATH TEXT";
            var go = Resolve(args[0], out var error);
            if (go == null) return "type: " + error;
            var input = go.GetComponent<InputField>() ?? go.GetComponentInChildren<InputField>() ?? go.GetComponentInParent<InputField>();
            if (input == null) return "type: no InputField at " + PathOf(go.transform);
            string text = string.Join(" ", args.Skip(1));
            string path = PathOf(input.transform);
            if (!input.IsActive() || !input.IsInteractable() || input.readOnly) return "type: " + path + " is not editable";

            if (ReceivesTouches(input.gameObject)) Tap(input.gameObject);
            if (!input.isFocused) input.ActivateInputField();
            int dropped = 0;
            // each keystroke is its own step: a throwing listener is logged and the typing goes on, as in a frame
            Keystroke(() => input.ClearByKeyboard());
            foreach (char c in text)
                Keystroke(() => { if (!input.TypeCharacter(c)) dropped++; });
            Player.Frame(Step);
            Keystroke(() => input.SubmitFromKeyboard());
            Player.Frame(Step);
            return "type " + path + ": " + Quote(input.text) + (dropped > 0 ? " (" + dropped + " character(s) not taken)" : "");
        }

        static void Keystroke(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // drag PATH DX DY [STEPS] [flick]: press on the object, move the finger by (DX, DY) screen pixels in STEPS frames (default 5),
        // release: begin drag / drag / end drag to the nearest drag receiver (a ScrollRect moves its content). With flick the
        // finger leaves the screen while it makes its last step, as in a throw.
        [HostCommand("drag")]
        static string Drag(string[] args)
        {
            bool flick = args.Length > 3 && args[args.Length - 1] == "flick";
            if (flick) args = args.Take(args.Length - 1).ToArray();
            if (args.Length < 3) return "usage: drag PATH DX DY [STEPS] [flick]";
            float dx, dy;
            int steps = 5;
            try
            {
                dx = HostCommands.ParseFloat(args[1]);
                dy = HostCommands.ParseFloat(args[2]);
                if (args.Length > 3) steps = Math.Max(1, int.Parse(args[3], CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                return "usage: drag PATH DX DY [STEPS]";
            }
            var go = Target("drag", args[0], out var error);
            if (go == null) return error;
            string path = PathOf(go.transform);

            Canvas.UpdateRootCanvases();
            var start = ScreenPoint(go);
            var ev = NewPointer(go, start);
            GameObject dragged = null, clicked = null;
            try
            {
                Pointer.Enqueue(start);
                Player.Post(() => { Press(go, ev); dragged = ev.pointerDrag; });
                RunQueued();
                for (int i = 1; i <= (flick ? steps - 1 : steps); i++)
                {
                    var p = start + new Vector2(dx, dy) * ((float)i / steps);
                    Pointer.Enqueue(p);
                    Player.Post(() => Move(ev, p));
                    RunQueued();
                }
                var end = start + new Vector2(dx, dy);
                if (flick) Pointer.EnqueueLift(end);
                else Pointer.Enqueue();
                Player.Post(() => { if (flick) Move(ev, end); clicked = Release(go, ev); });
                RunQueued();
            }
            finally
            {
                UiPointer.Over = null;
            }

            var sb = new StringBuilder("drag " + path + " by " + Num(dx) + "," + Num(dy));
            if (dragged == null) sb.Append(": nothing took the drag");
            else
            {
                if (dragged != go) sb.Append(" -> " + PathOf(dragged.transform));
                var scroll = dragged.GetComponentInParent<ScrollRect>();
                if (scroll != null)
                    sb.Append(" (scroll" + (scroll.horizontal ? " x " + Num(scroll.horizontalNormalizedPosition) : "")
                        + (scroll.vertical ? " y " + Num(scroll.verticalNormalizedPosition) : "") + ")");
                var slider = dragged.GetComponent<Slider>();
                if (slider != null) sb.Append(" (slider " + Num(slider.value) + ")");
            }
            if (clicked != null) sb.Append("; click went to " + PathOf(clicked.transform));
            return sb.ToString();
        }
    }
}
