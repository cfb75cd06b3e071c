// The app's start: what the Unity scenes TaldeTecKernelScene, Startup, CheckForUpdates and Main hold, built in code and
// registered with the engine's scene loading, then the first scene loaded as the player does.
using System.IO;
using System.Linq;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FensaBex.TaldeTec
{
    public static class AppStart
    {
        public const string KernelScene = "TaldeTecKernelScene";

        /// <summary>
        /// Registers the scenes and loads Startup; its scene root loads the kernel scene (Scene.DefaultKernelScene),
        /// and from there the app's own flow goes on: StartupGui -> CheckForUpdates -> Main -> UIStarter.
        /// The frames are run by the caller (StandIn.Player).
        /// </summary>
        public static void Run()
        {
            StandIn.Scenes.Register(KernelScene, BuildKernelScene);
            StandIn.Scenes.Register("Startup", BuildStartup);
            StandIn.Scenes.Register("CheckForUpdates", BuildCheckForUpdates);
            StandIn.Scenes.Register("Main", BuildMain);
            SceneManager.LoadScene("Startup");
        }

        /// <summary>
        /// The kernel with every system loader of the app, the scene loaders and the service components under it.
        /// Built inactive and then switched on, so that Awake runs once everything is in place, as when a scene loads.
        /// </summary>
        private static void BuildKernelScene()
        {
            var kernel = new GameObject("uFrameKernel");
            kernel.SetActive(false);
            kernel.AddComponent<uFrameKernel>();

            var loaders = Child(kernel, "SystemLoaders");
            var types = typeof(AppStart).Assembly.GetTypes();
            // Every concrete loader; a generated ...LoaderBase with a subclass is there through the subclass.
            foreach (var type in types.Where(t => typeof(SystemLoader).IsAssignableFrom(t) && !t.IsAbstract && !types.Any(o => o.BaseType == t)).OrderBy(t => t.Name))
                loaders.AddComponent(type);

            var sceneLoaders = Child(kernel, "SceneLoaders");
            sceneLoaders.AddComponent<StartupLoader>();
            sceneLoaders.AddComponent<CheckForUpdatesLoader>();
            sceneLoaders.AddComponent<MainLoader>();

            var services = Child(kernel, "Services");
            services.AddComponent<InitService>();
            services.AddComponent<ResourceService>();
            services.AddComponent<RestService>();
            services.AddComponent<AssetCacheService>();
            services.AddComponent<ImageCacheService>();
            services.AddComponent<MapService>();
            services.AddComponent<DebugService>();
            services.AddComponent<OneLoginService>();
            // TimerService.Instance looks its object up by this name.
            Child(kernel, "TimerService").AddComponent<TimerService>();

            kernel.SetActive(true);
            // The timers' object that TimerService makes in Awake lives as long as the service, which the kernel keeps.
            Object.DontDestroyOnLoad(GameObject.Find("TimerCpts"));
        }

        /// <summary>The splash: the scene root and StartupGui with its logo.</summary>
        private static void BuildStartup()
        {
            new GameObject("Startup").AddComponent<Startup>();
            var canvas = NewCanvas(null);
            View("Startup/StartupGui", canvas.transform);
            NewEventSystem();
        }

        /// <summary>The loading screen, the network check with its error dialog, and the bundle download.</summary>
        private static void BuildCheckForUpdates()
        {
            new GameObject("CheckForUpdates").AddComponent<CheckForUpdates>();
            var canvas = NewCanvas(null);
            View("CheckForUpdates/LoadingGui", canvas.transform);
            var netError = View("CheckForUpdates/NetErrorGui", canvas.transform);
            new GameObject("CheckNetwork").AddComponent<CheckNetwork>().NetErrorGui = netError.GetComponent<NetErrorGui>();
            new GameObject("InitAssetBundles").AddComponent<InitAssetBundles>();
            NewEventSystem();
        }

        /// <summary>
        /// The main scene: cameras, the canvas with GuiManager and its four layers, UIStarter (which opens LoginGui or
        /// MainGui), Vuforia (the AR camera and its image targets), the AR explore root, the word filter, the vibration helper, the event system and the root for extra canvases. Toast, TipManager and AudioManager make
        /// their own objects on first use.
        /// </summary>
        private static void BuildMain()
        {
            new GameObject("Main").AddComponent<Main>();

            var cameras = new GameObject("CameraHelper");
            cameras.SetActive(false);
            var helper = cameras.AddComponent<CameraHelper>();
            helper.ArCamera = Child(cameras, "ARCamera").AddComponent<Camera>();
            helper.ArCamera.gameObject.AddComponent<Vuforia.VuforiaBehaviour>().enabled = false;
            helper.UiCamera = Child(cameras, "UICamera").AddComponent<Camera>();
            helper.UiCamera.orthographic = true;
            helper.UiCamera.orthographicSize = ScreenUtils.CAMERA_SIZE_H;
            helper.UiCamera.depth = 1;
            helper.EffectCamera = Child(cameras, "EffectCamera").AddComponent<Camera>();
            helper.LoginEffectCamera = Child(cameras, "LoginEffectCamera").AddComponent<Camera>();
            helper.LoginEffectCamera.gameObject.SetActive(false);
            cameras.SetActive(true);

            var canvas = NewCanvas(helper.UiCamera);
            var gui = Child(canvas, "GuiManager");
            Stretch(gui);
            foreach (var layer in new[] { "Main", "Normal", "Overlay", "PanelUpper" })
                Stretch(Child(gui, layer));
            gui.AddComponent<GuiManager>();

            new GameObject("UIStarter").AddComponent<UIStarter>();
            new GameObject("VuforiaInit").AddComponent<VuforiaInit>();
            View("Main/ImageTargets", null);
            new GameObject("ExploreEventRoot");
            new GameObject("FilterHelp").AddComponent<FilterHelp>();
            new GameObject("ShakeHelp").AddComponent<ShakeHelp>();
            NewEventSystem();
            new GameObject("_MainRoot");
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        private static void Stretch(GameObject go)
        {
            var rect = (RectTransform)go.transform;
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            rect.anchoredPosition = Vector2.zero;
            rect.sizeDelta = Vector2.zero;
        }

        /// <summary>The screen canvas, scaled from the 750 x 1334 design size like the app's screens.</summary>
        private static GameObject NewCanvas(Camera camera)
        {
            var go = new GameObject("Canvas");
            var canvas = go.AddComponent<Canvas>();
            canvas.renderMode = camera == null ? RenderMode.ScreenSpaceOverlay : RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = camera;
            var scaler = go.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            scaler.referenceResolution = new Vector2(ScreenUtils.BASE_W, ScreenUtils.BASE_H);
            go.AddComponent<GraphicRaycaster>();
            return go;
        }

        private static void NewEventSystem()
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
        }

        /// <summary>A copy of the scene part kept as a view file, src/Assets/Scenes/NAME.prefab, under parent.</summary>
        private static GameObject View(string name, Transform parent)
        {
            var template = StandIn.Prefabs.Load(File.ReadAllText(Path.Combine(Application.dataPath, "Scenes", name + ".prefab")));
            var go = Object.Instantiate(template, parent, false);
            go.name = template.name;
            return go;
        }
    }
}
