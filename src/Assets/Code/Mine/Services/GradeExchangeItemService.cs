/*
 * Fetches every grade exchange item from the server through the injected RestService and returns
 * them to callers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace Assets.Code.Mine.Services
{
    public class GradeExchangeItemService: SystemService
    {
        [Inject] public RestService RestService { get; set; }

        public async Task<IEnumerable<ExchangeItemDto>> GetAllGradeItems()
        {

            AbpRestResult<IEnumerable<ExchangeItemDto>> result =
                await
                    RestService.Get<IEnumerable<ExchangeItemDto>>(
                        "/services/app/GradeExchangeItem/GetAllGradeItems");
            // A failed call yields an empty list rather than null, so callers can enumerate
            // without a null check.
            if (!result.Success)
                return new List<ExchangeItemDto>();
            return result.Result;
        }
    }
}
