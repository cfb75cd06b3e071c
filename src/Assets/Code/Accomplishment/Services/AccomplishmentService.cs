/*
 * Listens for common-task events and reports each matching task to the server as a user play
 * record. It also offers REST queries for accomplishments, level names, the user's level data and
 * the next level that can be unlocked. Setup must run first: it stores the static Instance and
 * subscribes TriggerPlay to TriggerCommonTaskEvent. TriggerPlay maps the task to a UserPlayType
 * and awaits ChangeUserPlayRecord, which posts the enum's integer as a query parameter. Each Get
 * method passes its endpoint path to the injected RestService and returns the response's Result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Assets.Code.Accomplishment.Dto;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;
using TaldeTec;

namespace Assets.Code.Accomplishment.Services
{
    public class AccomplishmentService : SystemService
    {
        /// <summary>
        /// Filled by the container's injection; every REST call in this class goes through it.
        /// </summary>
        [Inject]
        public RestService RestService { get; set; }
        /// <summary>
        /// Assigned only in Setup, so it is null until this service has been set up.
        /// </summary>
        public static AccomplishmentService Instance;
        public bool RefreshLevel = true;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // From here on, each published TriggerCommonTaskEvent runs TriggerPlay.
            this.OnEvent<TriggerCommonTaskEvent>().Subscribe(TriggerPlay);
        }

        private async void TriggerPlay(TriggerCommonTaskEvent evt)
        {
            var t = evt.CommonTask;
            // Tasks without a case here send nothing, and Place is recorded as Comment.
            switch (t)
            {
                case CommonTask.ArPhoto:
                    await ChangeUserPlayRecord(UserPlayType.Photo);
                    break;
                case CommonTask.Share:
                    await ChangeUserPlayRecord(UserPlayType.Share);
                    break;
                case CommonTask.Place:
                    await ChangeUserPlayRecord(UserPlayType.Comment);
                    break;
                case CommonTask.GetCoupon:
                    await ChangeUserPlayRecord(UserPlayType.Coupon);
                    break;
            }
        }

        /// <summary>
        /// 获取成就列表
        /// </summary>
        public async Task<List<AccomplishmentDto>> GetAccomplishments()
        {
            List<AccomplishmentDto> result = null;
            var r = await RestService.Get<List<AccomplishmentDto>>("/services/app/Accomplishment/GetAccomplishments", null);
            // The list comes straight from the response's Result.
            result = r.Result;
            return result;
        }

        /// <summary>
        /// 获取所有关卡名称
        /// </summary>
        public async Task<List< LevelNameDto>> GetAllLevelNames()
        {
            List<LevelNameDto> result = null;
            var r = await RestService.Get<List<LevelNameDto>>("/services/app/Level/GetLevelNames", null);
            result = r.Result;
            return result;
        }

        /// <summary>
        /// 获取用户的所有关卡
        /// </summary>
        public async Task<List<PlayLevelDto>> GetUserLevelDatas()
        {
            List<PlayLevelDto> result = null;
            var r = await RestService.Get<List<PlayLevelDto>>("/services/app/Level/GetUserLevelData", null);
            result = r.Result;
            return result;
        }

        /// <summary>
        /// 返回可以激活的下一关
        /// </summary>
        /// <returns>返回一个关卡名称</returns>
        public async Task<LevelNameDto> GetUserPlayLevelUp()
        {
            LevelNameDto result = null;
            var r = await RestService.Get<LevelNameDto>("/services/app/Level/GetUserPlayLevelUp", null);
            result = r.Result;
            return result;
        }

        public enum UserPlayType
        {
            /// <summary>
            /// 评论
            /// </summary>
            Comment = 0,
            /// <summary>
            /// 拍照
            /// </summary>
            Photo = 1,
            /// <summary>
            /// 分享
            /// </summary>
            Share = 2,
            /// <summary>
            /// 获取优惠券
            /// </summary>
            Coupon = 3
        }
        private async Task<bool> ChangeUserPlayRecord(UserPlayType type)
        {
            bool result = false;
            // The enum's integer is what the server receives, e.g. Share gives userPlayType=2.
            int i = (int)type;
            var r = await RestService.Post<Task>("/services/app/Accomplishment/ChangeUserPlayRecord?userPlayType=" + i, null);
            // Only the response's Success flag is returned, and TriggerPlay does not read it.
            result = r.Success;
            return result;
        }
        private async void ShowAccomplishment(ClickAccomplishment evt)
        {
        }
    }
}
