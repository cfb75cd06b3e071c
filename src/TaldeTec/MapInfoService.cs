/*
 * Fetches map records from a REST backend through the injected RestService, yielding null when the
 * response reports failure. GetMapInfos filters by the main area id from SettingService, while
 * GetMapInfo looks up one map by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Abp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class MapInfoService:SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
        }

        public async Task<List<MapDto>> GetMapInfos()
        {
            var dictionary = new Dictionary<string, string>();
            // The area id is read from the setting on each call and sent as a query parameter.
            dictionary.Add("mapAreaId", SettingService.Instance.MainAreaId.ToString());
            AbpRestResult<List<MapDto>> req =
                await this.RestService.Get<List<MapDto>>("/services/app/map/GetAll", dictionary);
            if (req.Success)
            {
                return req.Result;
            }

            // Callers get null, not an exception, on failure, so they must check before use.
            return null;
        }
        
        public async Task<MapDto> GetMapInfo(int id)
        {
            AbpRestResult<MapDto> req =
                await this.RestService.Get<MapDto>(string.Format("/services/app/map/GetMapById?id={0}", id), null);
            if (req.Success)
            {
                return req.Result;
            }

            return null;
        }
    }
}
