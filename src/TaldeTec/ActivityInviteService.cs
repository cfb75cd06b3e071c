/*
 * Wraps the invite activity's REST endpoints through the injected RestService. The list getters
 * return the response's Result on success and null otherwise, so callers must check for null. The
 * completion check returns false on failure, which makes a failed request look the same as not
 * complete. The set call returns the raw response instead.
 */
using uFrame.IOC;
using uFrame.Kernel;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using  TaldeTec;

namespace  TaldeTec
{
    public class ActivityInviteService : SystemService
    {
        public ActivityInviteService()
        {

        }

      
        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
        }




        public async Task<List<ActivityInviteDto>> GetActivityInvites()
        {
            var response = await RestService.Get<List<ActivityInviteDto>>("/services/app/ActivityInvite/GetActivityInvites");
            if (response.Success)
            {
                UnityEngine.Debug.Log("GetActivityInvites");
                return response.Result;
            }

            // A failed request yields null, not an empty list.
            return null;
        }




        public async Task<List<ActivityInviteCompleteDto>> GetActivityInvateCompletes()
        {
            var response = await RestService.Get<List<ActivityInviteCompleteDto>>("/services/app/ActivityInvite/GetActivityInviteCompletes");
            if (response.Success)
            {
                UnityEngine.Debug.Log("GetActivityInviteCompletes");
                return response.Result;
            }

            return null;
        }

        /// <summary>
        /// Returns the whole response rather than its Result, so the caller decides what to do when
        /// Success is false.
        /// </summary>
        public async Task<AbpRestResult<ActivityInviteCompleteDto>> SetActivityInviteComplete()
        {
            var response = await RestService.Post<ActivityInviteCompleteDto>("/services/app/ActivityInvite/SetActivityInviteComplete");
            return response;
        }



        public async Task<bool> GetActivityInviteIsComplete()
        {
            var response = await RestService.Get<bool>("/services/app/ActivityInvite/GetActivityInviteIsComplete");
            if (response.Success)
            {
                return response.Result;
            }
            return false;
        }
    }
}
