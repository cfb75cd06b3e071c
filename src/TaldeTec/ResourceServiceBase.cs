/*
 * A kernel system service with no logic of its own: the constructor is empty and Setup only calls
 * the inherited Setup.
 */
namespace TaldeTec
{
    using FensaBex.Common;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class ResourceServiceBase : SystemServiceMonoBehavior
    {
        public ResourceServiceBase()
        {
        }

        public override void Setup()
        {
            base.Setup();
        }
    }
}
