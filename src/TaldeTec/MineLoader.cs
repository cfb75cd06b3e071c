// =====================================================
// uFrame Generated Loader Class (Do not change)
// =====================================================
namespace TaldeTec
{
    using Assets.Code.Mine.Services;
    using uFrame.Kernel;


    public class MineLoader : MineLoaderBase
    {        
        public override void Load()
        {
            // Base Load runs first, so all ten view model managers and controllers are registered
            // before these five services.
            base.Load();
            // Each service is built with new and handed to the container, not resolved from it.
            Container.RegisterService(new UserInfoService());
            Container.RegisterService(new GradeService());
            Container.RegisterService(new UserSignService());
            Container.RegisterService(new GradeExchangeItemService());
            Container.RegisterService(new GradeTaskService());
        }
    }
}
