/*
 * Registers the activity share and invite services in the container after the base loader has set
 * up the activity view models and controllers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

namespace TaldeTec
{    
    public class ActivityLoader : ActivityLoaderBase
    {
        public override void Load()
        {
            base.Load();

            Container.RegisterService(new ActivityShareService());
            
            Container.RegisterService(new ActivityInviteService());
        }
    }
}
