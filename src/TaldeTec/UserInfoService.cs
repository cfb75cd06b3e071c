/*
 * Fetches the current user's personal info with a REST GET and exposes the service through a
 * static Instance. A failed request returns an empty DTO instead of an error.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class UserInfoService : SystemService
    {
        [Inject] public RestService RestService { get; set; }
        
        public static UserInfoService Instance;

        public override void Setup()
        {
            base.Setup();
            // Instance stays null until Setup runs, and any later Setup call replaces it.
            Instance = this;

        }

        public async Task<PersonalInfoOutputDto> GetPersonalInfoOutput()
        {
            var r = await RestService.Get<PersonalInfoOutputDto>("/services/app/PersonalInfo/GetPersonalInfo");
            if (!r.Success)
            {
                return new PersonalInfoOutputDto();
            }

            // Reached only when Success is true.
            return r.Result;
        }
    }
}
