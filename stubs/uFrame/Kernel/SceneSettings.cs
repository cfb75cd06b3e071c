// Stand-in for uFrame.Kernel.SceneSettings<T> (uFrame MVVM): the settings object a scene of type T can be given when it is loaded.
namespace uFrame.Kernel
{
    public class SceneSettings<T> where T : Scene
    {
    }
}
