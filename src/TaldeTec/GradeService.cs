/*
 * Wraps the server's grade endpoints and a nickname permission check as async calls over the
 * injected RestService. Each method awaits a single GET or POST and returns its Result when
 * Success is true. When Success is false, it returns a fallback value instead. Depending on the
 * method, that fallback is null, an empty list, zero, false or a new DTO. Setup publishes the
 * instance through the static Instance field, so static callers depend on Setup having run first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Assets.Code.Mine.Dto;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class GradeService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public static GradeService Instance;

        public override void Setup()
        {
            base.Setup();
            // Assigned after base setup, so any caller that reads Instance before Setup runs gets
            // null.
            Instance = this;
        }

        /// <summary>
        /// 获取用户积分信息
        /// </summary>
        public async Task<List<UserGoldDto>> GetUserGrade()
        {
            AbpRestResult<List<UserGoldDto>> result =
                await RestService.Get<List<UserGoldDto>>("/services/app/Grade/GetUserGrade");
            // Unlike the list-returning methods here, failure yields null, so callers must check
            // before iterating.
            if (!result.Success)
                return null;
            return result.Result;
        }

        /// <summary>
        /// 获取积分任务
        /// </summary>
        public async Task<List<GradeTaskDto>> GetGradeTask()
        {
            AbpRestResult<List<GradeTaskDto>> result =
                await RestService.Get<List<GradeTaskDto>>("/services/app/Grade/GetGradeTasks");
            if (!result.Success)
                return new List<GradeTaskDto>();
            return result.Result;
        }

        /// <summary>
        /// 完成积分任务
        /// </summary>
        /// <returns>返回积分更新的值</returns>
        public async Task<int> GradeTaskComplete(int id)
        {
            AbpRestResult<int> result =
              await RestService.Post<int>("/services/app/Grade/GradeTaskComplete?gradeTaskId=" + id);
            // A zero returned on failure cannot be told apart from a server result of zero.
            if (!result.Success)
                return 0;
            return result.Result;
        }

        /// <summary>
        /// 完成积分任务
        /// </summary>
        /// <returns>返回积分更新的值</returns>
        public async Task<int> SetGradeTaskValue(int gradeTaskId, int value)
        {
            // Posts to the same GradeTaskComplete endpoint as GradeTaskComplete, but adds a value
            // argument; for example, id 3 and value 5 give ?gradeTaskId=3&value=5.
            AbpRestResult<int> result =
              await RestService.Post<int>("/services/app/Grade/GradeTaskComplete?gradeTaskId=" + gradeTaskId + "&value=" + value);
            if (!result.Success)
                return 0;
            return result.Result;
        }

        /// <summary>
        /// 领取积分奖励
        /// </summary>
        /// <returns>返回积分更新的值</returns>
        public async Task<int> GetGradeTaskAward(int gradeTaskId)
        {
            // Claiming the award goes through a GET rather than a POST, and failure is again
            // mapped to 0.
            AbpRestResult<int> result =
              await RestService.Get<int>("/services/app/Grade/GetGradeTaskAward?gradeTaskId=" + gradeTaskId);
            if (!result.Success)
                return 0;
            return result.Result;
        }

        /// <summary>
        /// 获取积分系统变更记录
        /// </summary>
        public async Task<List<GradeRecordDto>> GetGradeRecords()
        {
            AbpRestResult<List<GradeRecordDto>> result =
                await RestService.Get<List<GradeRecordDto>>("/services/app/Grade/GetGradeRecord");
            if (!result.Success)
                return new List<GradeRecordDto>();
            return result.Result;
        }


        /// <summary>
        /// 获取修改用户信息的积分信息
        /// </summary>
        public async Task<ChangeUserInfoGradeDto> GetChangeUserInfoGrade()
        {
            AbpRestResult<ChangeUserInfoGradeDto> result =
                await RestService.Get<ChangeUserInfoGradeDto>("/services/app/Grade/GetUserInfoGrade");
            // Failure gives a default-constructed DTO rather than null, so its fields hold their
            // default values.
            if (!result.Success)
                return new ChangeUserInfoGradeDto();
            return result.Result;
        }

        /// <summary>
        /// 获取是否可以进行昵称修改
        /// </summary>
        public async Task<bool> GetIsCanChangeNickname()
        {
            // Queries the PersonalInfo service rather than Grade, and a failed call reads as not
            // allowed.
            AbpRestResult<bool> result =
                await RestService.Get<bool>("/services/app/PersonalInfo/GetIsCanChangeNickname");
            if (!result.Success)
                return false;
            return result.Result;
        }
    }
}
