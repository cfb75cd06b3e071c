/*
 * Runs the base loader's registration of managers and controllers first, then registers a
 * PersonalInfoService and the VersionService from Assets.Code.UserCenter.Services as container
 * services.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.IOC;
using Assets.Code.UserCenter.Services;

namespace TaldeTec
{
    public class UserCenterLoader : UserCenterLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new PersonalInfoService());
            Container.RegisterService(new Assets.Code.UserCenter.Services.VersionService());
        }
    }
}
