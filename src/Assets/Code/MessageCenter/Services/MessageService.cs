/*
 * Sends message-related REST requests and publishes events when the server accepts them, so other
 * parts of the game learn that the message list or a read state changed. Setup stores the instance
 * in a static field and subscribes ArriveRoute to UserEnterRouteEvent, so route entries only
 * trigger requests once Setup has run. Each public entry point awaits a private helper that calls
 * the injected RestService with Put or Get and returns that response's Result. The entry point
 * then publishes ChangeMessage or ReadMessage. UserService and RestService must be injected before
 * any event or call arrives.
 */
using TaldeTec;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using System.Threading.Tasks;
using UniRx;

namespace Assets.Code.MessageCenter.Services
{
    /// <summary>
    /// 消息服务
    /// </summary>
    public class
        MessageService : SystemService
    {
        [Inject]
        public UserService UserService;
        [Inject]
        public RestService RestService { get; set; }


        public static MessageService Instance;

        public override void Setup()
        {
            base.Setup();
            // The field holds the most recently set-up instance and stays null until Setup runs.
            Instance = this;
            this.OnEvent<UserEnterRouteEvent>().Subscribe(ArriveRoute);
        }

        public override void Loaded()
        {
            base.Loaded();
        }


        void ArriveRoute(UserEnterRouteEvent evt)
        {
            if (!UserService.IsLogin())
            {
                return;
            }

            // A LeaveId of -1 is skipped, so no signet request is sent for it.
            if (evt.LeaveId == -1) return;

            Debug.Log("开始添加印章消息----");
            SignetMessage(evt.LeaveId);
        }

        async void SignetMessage(int leaveId)
        {
            // ChangeMessage is published only when the server's Result is true; a false result
            // raises no event.
            if (await AddSignetMessage(leaveId))
            {
                Debug.Log("添加印章提醒信息成功");
                Publish(new ChangeMessage()); // 添加了消息
            }
        }

        /// <summary>
        /// 路线提醒信息
        /// </summary>
        public async void PathMessage(int placeId)
        {
            if (await IsPathMessage(placeId))
            {
                Debug.Log("添加了路线提醒信息");
                Publish(new ChangeMessage()); // 添加了消息
            }
        }

        public async void ReadMessage(string id)
        {
            if (await UpdateReadState(id))
            {
                Publish(new ReadMessage()); //改变信件为已读状态
            }
        }

        /// <summary>
        /// 获取奖励提示信件
        /// </summary>
        public async void AwardMessage()
        {
            // ChangeMessage is published after the request completes, whatever string the request
            // returned.
            await AwardHintMessage();
            Publish(new ChangeMessage()); // 添加了消息
        }


        async Task<bool> AddSignetMessage(int leaveId)
        {
            // The id goes to the server as its decimal string; for example, leaveId 12 is sent as
            // "12".
            var reuslt = await RestService.Put<bool>("/account/SignetInfo", leaveId.ToString());

            return reuslt.Result;
        }

        /// <summary>
        /// 路线是否是后台推荐的路线
        /// </summary>
        async Task<bool> IsPathMessage(int placeId)
        {
            var reuslt = await RestService.Put<bool>("/PathMessage", placeId.ToString());

            return reuslt.Result;
        }

        /// <summary>
        /// 获取奖励提示信息
        /// </summary>
        async Task<string> AwardHintMessage()
        {
            var reuslt = await RestService.Get<string>("/Message/AwardMessage", null);

            return reuslt.Result;
        }

        /// <summary>
        /// ReadMessage awaits this and publishes only on true, but callers can also await it
        /// directly to get the server's answer.
        /// </summary>
        public async Task<bool> UpdateReadState(string id)
        {
            var result = await RestService.Put<bool>("/message/read", id);

            return result.Result;
        }
    }
}
