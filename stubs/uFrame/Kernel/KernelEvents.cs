// Stand-in for the uFrame kernel's own events and scene commands (uFrame MVVM): KernelLoadedEvent, LoadSceneCommand, UnloadSceneCommand, SceneAwakeEvent.
namespace uFrame.Kernel
{
    /// <summary>Published once, when the kernel has loaded every loader and set up every service.</summary>
    public class KernelLoadedEvent
    {
        public uFrameKernel Kernel { get; set; }
    }

    /// <summary>Asks the scene management service to load a Unity scene additively; its uFrame scene's loader runs when it awakes.</summary>
    public class LoadSceneCommand
    {
        public string SceneName { get; set; }
        public object Settings { get; set; }
    }

    /// <summary>Asks the scene management service to run a scene's unload step and remove the scene.</summary>
    public class UnloadSceneCommand
    {
        public string SceneName { get; set; }
    }

    /// <summary>Published by a uFrame scene root once the kernel is loaded, so its scene loader can run.</summary>
    public class SceneAwakeEvent
    {
        public Scene Scene { get; set; }
    }
}
