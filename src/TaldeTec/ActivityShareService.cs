/*
 * Wraps the share activity's REST endpoints through the injected RestService, following the same
 * pattern as the invite service. Both list getters log a message and return Result on success, or
 * null when the request fails. The completion check returns false on failure, so a failure reads
 * the same as not complete.
 */
using uFrame.IOC;
using uFrame.Kernel;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniRx;
using  TaldeTec;

namespace  TaldeTec
{
    public class ActivityShareService : SystemService
    {


        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
        }



        public async Task<List<ActivityShareDto>> GetActivityShares()
        {
            var response = await RestService.Get<List<ActivityShareDto>>("/services/app/ActivityShare/GetActivityShares");
            if (response.Success)
            {
                UnityEngine.Debug.Log("GetActivityShares");
                return response.Result;
            }

            return null;
        }



        public async Task<List<ActivityShareCompleteDto>> GetActivityShareCompletes()
        {
            var response = await RestService.Get<List<ActivityShareCompleteDto>>("/services/app/ActivityShare/GetActivityShareCompletes");
            if (response.Success)
            {
                UnityEngine.Debug.Log("GetActivityShareCompletes");
                return response.Result;
            }

            // Null, not an empty list, is what callers see on failure.
            return null;
        }

        /// <summary>
        /// Hands back the raw response, leaving the Success check and error handling to the caller.
        /// </summary>
        public async Task<AbpRestResult<ActivityShareCompleteDto>> SetActivityShareComplete()
        {
            var response = await RestService.Post<ActivityShareCompleteDto>("/services/app/ActivityShare/SetActivityShareComplete");
            return response;
        }






        /// <summary>
        /// Unlike the list getters, this never returns null: any unsuccessful response becomes
        /// false.
        /// </summary>
        public async Task<bool> GetActivityShareIsComplete()
        {
            var response = await RestService.Get<bool>("/services/app/ActivityShare/GetActivityShareIsComplete");
            if (response.Success)
            {
                UnityEngine.Debug.Log("GetActivityShareIsComplete");
                return response.Result;
            }
            return false;
        }
    }
}
