/*
 * Registers the application's shared services with the IoC container when the loader runs.
 * CommonLoaderBase is an empty SystemLoader tagged with the ServiceMessage attribute. CommonLoader
 * overrides Load, calls the base first, then creates and registers eleven service instances in a
 * fixed order.
 */
using FensaBex.Common;
using FensaBex.Common.CustomAttribute;

using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

using System;

using DG.Tweening;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    [ServiceMessage(MessageType.Service)]
    public class CommonLoaderBase : SystemLoader
    {
        public CommonLoaderBase()
        {
        }
        public override void Load()
        {

        } 
    }
    public class CommonLoader : CommonLoaderBase
    {
        public CommonLoader()
        {
        }
        public override void Load()
        {
            base.Load();
            // SettingService has PersistenceService injected and calls Load on it in its Setup, so
            // both services must be registered here.
            Container.RegisterService(new PersistenceService());
            Container.RegisterService(new SettingService());
            Container.RegisterService(new LBSService());
            Container.RegisterService(new LoadToARSceneService());
            Container.RegisterService(new GuiService());
            Container.RegisterService(new CommonService());
            Container.RegisterService(new HubService());
            Container.RegisterService(new RouteService());
            Container.RegisterService(new MapAreaService());
            Container.RegisterService(new ServeService());
            Container.RegisterService(new RouteCommentService());
        }
    }
}
