/*
 * Reads and changes the user's grade through the injected RestService; each method awaits one
 * request and returns its Result.
 */
using UnityEngine;
using System.Threading.Tasks;
using TaldeTec;
using System.Collections.Generic;
using System;
using uFrame.Kernel;
using uFrame.IOC;

namespace Assets.Code.Grade.Services
{
    public class GradeRecordServices : SystemService {

        [Inject]
        public RestService RestService { get; set; }

        public async Task<bool> ChangeUserGrade(int grade,int placeId) {

            // Both values go as string query data on a Get request, and the bool Result is
            // returned as it comes.
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas.Add("grade", grade.ToString());
            datas.Add("placeId", placeId.ToString());

            var result = await RestService.Get<bool>("/account/UserGrade/place", datas);

            return result.Result;
        }

        public async Task<int> GetUserGrade() {

            var result = await RestService.Get<int>("/account/UserGrade");
            return result.Result;
        }

        /// <summary>
        /// Calls a UsedGrade endpoint, separate from the one GetUserGrade reads.
        /// </summary>
        public async Task<int> GetUsedGrade()
        {
            var result = await RestService.Get<int>("/account/UserGrade/UsedGrade");
            return result.Result;
        }

    }
}
