/*
 * Forwards two kernel events to REST posts. A common-task event has its enum cast to an int and
 * sent as the type query parameter, and a login event posts a login-award request. Failed
 * responses are dropped without any signal.
 */
using System.Threading.Tasks;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class GradeTaskService : SystemService
    {
        [Inject] public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Both handlers are subscribed here, so events published before Setup runs reach
            // neither of them.
            OnEvent<TriggerCommonTaskEvent>().Subscribe(TriggerCommonTask);
            OnEvent<LoginEvent>().Subscribe(Login);
        }

        private async void TriggerCommonTask(TriggerCommonTaskEvent evt)
        {
            int commonTask = (int)evt.CommonTask;
            await TriggerCommonTask(commonTask);
        }
        
        private async Task<int> TriggerCommonTask(int type)
        {
            var r = await RestService.Post<int>($"/services/app/GoldTaskWork/TriggerCommonTask?type={type}");
            if (!r.Success)
            {
                // A failed request yields 0, which callers cannot tell apart from a successful
                // result of 0.
                return 0;
            }
            return r.Result;
        }

        public async void Login(LoginEvent evt)
        {
            var r = await RestService.Post<int>("/services/app/GoldTaskWork/LoginAward");
            if (!r.Success)
            {
                return;
            }
        }
    }
}
