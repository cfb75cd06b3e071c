/*
 * Wraps award-related REST calls and turns the award list into store entries with downloaded icon
 * textures. GetGradeStore gets the award list through GetAwardInfo, then loads each award's hint
 * and show icons through the injected ImageCacheService before building one AwardStore per award.
 * The hint methods add, delete or query a per-award hint flag, and AwardHintMessage fetches a text
 * message; every call returns the Result of its RestService response.
 */
using UnityEngine;
using TaldeTec;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine.UI;


namespace Assets.Code.Grade.Services
{
    public class AwardServices : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService;

        public async Task<List<AwardStore>> GetGradeStore()
        {

            var list = await GetAwardInfo();
            var awardStoreList = new List<AwardStore>();
            // Awards are handled one at a time, and both icon loads are awaited in turn, so the
            // returned list keeps the server's order; 3 awards mean 6 texture loads one after
            // another.
            foreach (var award in list)
            {
                Texture2D hintResult = await ImageCacheService.LoadTexture2DFromServer(award.hintIconSrc);
                var showIconsrc = award.showIconSrc;


                Texture2D showResult = await ImageCacheService.LoadTexture2DFromServer(showIconsrc);

                // CanUseAwardId is given the same award id as AwardId.
                var awardStore = new AwardStore
                {
                    AwardId = award.awardId,

                    HintSrc = hintResult,
                    ShowIconSrc = showResult,
                    SubText=award.subText,

                    Price=award.price,
                   
                    CanUseAwardId = award.awardId
        };

                awardStoreList.Add(awardStore);
            }

            return awardStoreList;
        }

    
        public async Task<List<AwardDto>> GetAwardInfo()
        {
            var result = await RestService.Get<List<AwardDto>>("/award/AwardInfo");
            return result.Result;
        }

        public async Task<List<AwardParameterDto>> GetAwardParameters(int awardId)
        {
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas.Add("awardId" , awardId.ToString());
            // Uses the same path as GetAwardInfo, with awardId added as a key in the datas
            // dictionary.
            var result = await RestService.Get<List<AwardParameterDto>>("/award/AwardInfo",datas);
            return result.Result;
        }

        public async Task<bool> AddAwardHint( int awardId)
        {

            // The award id goes as its decimal string in the Put call rather than as query data.
            var result = await RestService.Put<bool>("/award/UserAwardHint/Add", awardId.ToString());
            return result.Result;

        }

        public async Task<bool> DeleteAwardHint(int awardId)
        {

            var result = await RestService.Put<bool>("/award/UserAwardHint/Delete", awardId.ToString());
            return result.Result;

        }

        public async Task<bool> GetAwardHintStatus(int awardId) {


            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas.Add("awardId", awardId.ToString());

            var result = await RestService.Get<bool>("/award/UserAwardHint", datas);
            return result.Result;

        }

        public async Task<string> AwardHintMessage()
        {

            string awardHintMessage;
            var result = await RestService.Get<string>("/Message/AwardMessage");


            awardHintMessage = result.Result;

            return awardHintMessage;
        }
    }

}
